/*
 * Holds one resolution pair and the running totals of cancelled and completed ink area printed at
 * it. PrintAreaStatistic_Serialize keeps an array of these objects and uses the X and Y
 * resolutions together as the key when it adds areas.
 */
namespace Pelvilia.Pcs.DataType.JobElement
{
    public class PrintAreaParam
    {
        /// <summary>
        /// 本次作业的分辨率;
        /// </summary>
        public int XResolution
        {
            get
            {
                return _xResolution;
            }
            set
            {
                _xResolution = value;
            }
        }
        private int _xResolution;

        /// <summary>
        /// XResolution and YResolution must both match for Area_Add to reuse an entry. For example,
        /// 720x600 and 720x1200 are kept as separate entries.
        /// </summary>
        public int YResolution
        {
            get
            {
                return _yResolution;
            }
            set
            {
                _yResolution = value;
            }
        }
        private int _yResolution;


        /// <summary>
        /// Area_Add adds to this value rather than replacing it, so the value is a running total.
        /// </summary>
        public double Area_Cancel
        {
            get
            {
                return _area_Cancel;
            }
            set
            {
                _area_Cancel = value;
            }
        }
        private double _area_Cancel;


        /// <summary>
        /// This is a running total, summed the same way as Area_Cancel.
        /// </summary>
        public double Area_Complete
        {
            get
            {
                return _area_Complete;
            }
            set
            {
                _area_Complete = value;
            }
        }
        private double _area_Complete;
    }
}
