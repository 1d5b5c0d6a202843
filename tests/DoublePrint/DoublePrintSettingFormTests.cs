/*
 * Tests that Apply on DoublePrintSettingForm adds the nudged and typed offsets to the shared
 * DoublePrintConfig_Serialize values, shows the new total and resets the nudge.
 */
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Config.Global;
using Pelvilia.Pcs.UI.DoublePrint;
using Xunit;

namespace Pelvilia.Tests.DoublePrint
{
    public class DoublePrintSettingFormTests
    {
        [Fact]
        public void AnAppliedOffsetIsAddedToTheConfigAndTheNudgeIsCleared()
        {
            DoublePrintConfig_Serialize config = DoublePrintConfig_Serialize.Instance;
            // The config is a shared singleton, so expectations are relative to the values it held
            // before.
            float right = config.Right;
            float horizontal = config.Horizontal;

            using (var form = new DoublePrintSettingForm())
            {
                form.Show();
                // Lets the shown form handle its pending messages before the controls are used.
                Application.DoEvents();
                DoublePrintConfigControl control = form.DoublePrintConfigControl;

                // One click on + at the x 10 scale and one at x 1 nudge the right offset by 11;
                // the horizontal one is typed.
                control.UnitScale_10.Checked = true;
                control.Right_Add.PerformClick();
                control.UnitScale_1.Checked = true;
                control.Right_Add.PerformClick();
                control.Horizontal_Control.Value = 0.25m;
                control.Button_Apply.PerformClick();

                Assert.Equal(right + 11f, config.Right);
                Assert.Equal(horizontal + 0.25f, config.Horizontal);
                // The total label shows the float total's default ToString.
                Assert.Equal((right + 11f).ToString(), control.Right_ALL.Text);
                Assert.Equal(0m, control.Right_Control.Value);

                // Applied again with nothing nudged, the totals stay.
                control.Button_Apply.PerformClick();
                // Applying adds only the current nudge, which is now 0, so nothing is added twice.
                Assert.Equal(right + 11f, config.Right);
            }
        }
    }
}
