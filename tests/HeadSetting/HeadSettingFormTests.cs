/*
 * Drives the head parameter form end to end. Each test saves a head-settings file with one enabled
 * module, opens the form, types values into the module's boxes and clicks Set. It then reads the
 * values back from the board through the config wrappers. A freshly constructed
 * HeadSettingParam_Serialize is saved in a finally block, so later tests start from it whatever
 * the assertions did. The voltage test also builds a second form to check that it loads what the
 * board now holds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.HeadSetting;
using Xunit;

namespace Pelvilia.Tests.HeadSetting
{
    /// <summary>
    /// The head parameter form as the Maintain menu opens it, over the native stand-ins.
    /// </summary>
    public class HeadSettingFormTests
    {
        /// <summary>
        /// Walks the control tree depth first, yielding each child before its own descendants. This
        /// lets OfType and Single below search every nested control of the form, not only its
        /// direct children.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        [Fact]
        public void AVoltageEditedAndSetIsWhatTheBoardReadsBack()
        {
            // The stored head settings enable the voltage tab, with one module of one head (id 1).
            HeadSettingParam_Serialize param = HeadSettingParam_Serialize.Instance_Create();
            param.VoltageParam.Enable = true;
            param.VoltageParam.ModuleParamList = new[] { new ModuleParameter_Voltage() };
            // The form is created only after this save, so it is built from these settings.
            param.Save();
            try
            {
                SetVoltageThroughTheForm();
            }
            finally
            {
                // Saving a new default instance overwrites the file written above, so a failing
                // assertion does not leave the enabled module behind for the next test.
                new HeadSettingParam_Serialize().Save();
            }
        }

        [Fact]
        public void ATemperatureSetWithTheButtonBelowTheModulesIsWhatTheBoardReadsBack()
        {
            // One module of one head (id 0), as a new temperature module has it.
            HeadSettingParam_Serialize param = HeadSettingParam_Serialize.Instance_Create();
            param.TemperatureParam.Enable = true;
            param.TemperatureParam.ModuleParamList = new[] { new ModuleParameter_Temperature() };
            param.Save();
            try
            {
                using (var form = new HeadSettingForm())
                {
                    form.Show();
                    Application.DoEvents();

                    SettingControl_Temperature temperature = All(form).OfType<SettingControl_Temperature>().Single();
                    // The first target box of the only head; the board must return this 45.5 at
                    // index 0 below.
                    temperature.ModuleControlList.Single().HeadControlList.Single().TargetControlList[0].Text = "45.5";

                    string setText = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set);
                    // The Set button is found by its localized text, and its grandparent must be
                    // the panel itself, which keeps it apart from any button of the same text
                    // inside a module.
                    Button set = All(temperature).OfType<Button>().Single(b => b.Text == setText && b.Parent.Parent == temperature);
                    // Compares the tops and bottoms of the containers, so the check is about
                    // layout, not the buttons' own bounds.
                    Assert.True(set.Parent.Top >= temperature.ModuleControlList[0].Parent.Bottom, "Set is not below the modules");
                    set.PerformClick();
                }

                float[] onBoard;
                // Head id 0 matches the new module above, and a false result fails the test before
                // the array is indexed.
                Assert.True(Command_NormalDLL.TemperatureTarget_Get(0, out onBoard));
                Assert.Equal(45.5f, onBoard[0]);
            }
            finally
            {
                new HeadSettingParam_Serialize().Save();
            }
        }

        /// <summary>
        /// Split out of the test so that the test's finally restores the settings whichever step
        /// here throws.
        /// </summary>
        private static void SetVoltageThroughTheForm()
        {
            using (var form = new HeadSettingForm())
            {
                form.Show();
                Application.DoEvents();

                SettingControl_Voltage voltage = All(form).OfType<SettingControl_Voltage>().Single();
                HeadControl_Voltage head = voltage.ModuleControlList.Single().HeadControlList.Single();
                head.TargetControlList[0].Text = "23.5";
                head.OffsetControlList[0].Text = "-1.5";

                string setText = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set);
                All(voltage).OfType<Button>().Single(b => b.Text == setText).PerformClick();
            }

            // Head id 1 is the one the saved voltage module's head has, and Single checks that
            // exactly one base-voltage pair came back.
            SVoltage_VS_Offset[] onBoard = GlobalConfigDLL.AutoVoltage_HeadBaseVoltage_Get(1);
            Assert.Single(onBoard);
            Assert.Equal(23.5f, onBoard[0].baseVoltage);
            Assert.Equal(-1.5f, onBoard[0].offset);

            // A new form shows what the board holds.
            using (var form = new HeadSettingForm())
            {
                // This second form is never shown, so the boxes must already hold the board's
                // values once it is constructed.
                HeadControl_Voltage head = All(form).OfType<HeadControl_Voltage>().Single();
                Assert.Equal("23.5", head.TargetControlList[0].Text);
                Assert.Equal("-1.5", head.OffsetControlList[0].Text);
            }
        }
    }
}
