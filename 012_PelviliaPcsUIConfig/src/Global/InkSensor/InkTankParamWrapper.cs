/*
 * Holds one SInkTankParam for the ink sensor list and shows its colour code when converted to
 * text.
 */
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.Global.InkSensor
{
    public class InkTankParamWrapper
    {
        public SInkTankParam InkTankParam;

        public override string ToString()
        {
            return this.InkTankParam.colorCode.ToString();
        }
    }
}
