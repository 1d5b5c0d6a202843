/*
 * Wraps one MnDataCurveParam, created on first read so the getter never returns null; assigning
 * null makes the next read build a fresh instance with an empty list.
 */
namespace Pelvilia.Pcs.UI.VelreVia
{
    public class MnDataCurveParam_ALL
    {
        private MnDataCurveParam _mnDataCurveParam;
        public MnDataCurveParam MnDataCurveParam
        {
            get
            {
                if (_mnDataCurveParam == null)
                {
                    _mnDataCurveParam = new MnDataCurveParam();
                }
                return _mnDataCurveParam;
            }
            set
            {
                _mnDataCurveParam = value;
            }
        }
    }
}
