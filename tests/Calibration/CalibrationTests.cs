using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Calibration;
using Pelvilia.Pcs.UI.Calibration.Horizontal;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.Calibration
{
    /// <summary>
    /// Head calibration as the main program opens it (Maintain > head calibration): the left
    /// column of CalibrationControl swaps the panel in the centre, each panel stores through the
    /// config wrappers and prints its pattern through the print queue, over the native stand-ins.
    /// </summary>
    public class CalibrationTests
    {
        /// <summary> Clicks a left-column button and gives the panel of type T it put in the centre. </summary>
        private static T OpenPanel<T>(CalibrationForm form, Func<CalibrationControl, Button> button) where T : Control
        {
            button(form.CalibrationControl).PerformClick();
            Application.DoEvents();
            T panel = UiPump.Find<T>(form.CalibrationControl.CenterControl);
            Assert.NotNull(panel);
            return panel;
        }

        /// <summary>
        /// Starts the print queue as the main window does, once per run, and counts the prints the
        /// board starts and ends.
        /// </summary>
        private sealed class PrintWatch : IDisposable
        {
            public int Started;
            public int Ended;
            private readonly CM_Callback _callback;

            public PrintWatch()
            {
                try
                {
                    PrintQueueManager.Instance.StartThread();
                }
                catch (ThreadStateException)
                {
                    // Already running for this test run.
                }
                _callback = (p, id, buffer, length) =>
                {
                    if (id == EMessageIdType.Print_Start) Interlocked.Increment(ref Started);
                    if (id == EMessageIdType.Print_End) Interlocked.Increment(ref Ended);
                    return true;
                };
                MsgProcessor.Instance.Event_Message += _callback;
            }

            public void Dispose()
            {
                MsgProcessor.Instance.Event_Message -= _callback;
            }
        }

        [Fact]
        public void AStepCorrectionAppliedIsWhatTheConfigReadsBackAndPrintsTheStepPattern()
        {
            using (var pump = new UiPump())
            using (var watch = new PrintWatch())
            using (var form = new CalibrationForm())
            {
                form.Show();
                var step = OpenPanel<CalibrationControl_Step>(form, c => c.ButtonStep).CalibrationControl_Step_Normal;
                Assert.False(step.UseNozzleFeatherMode.Checked);

                // The stored step record of the selected pass count: 100 nozzles and 5 tenths, 10050 pulses.
                int key = DataProcessCommonDLL.StepHeadNozzle_Get(GlobalConfigDLL.CaliConfig_Step_ColorNozzleCount(), (int)step.PassNum_ComboBox.SelectedItem, 0);
                var record = new SSingleStepParam { headNozzle = key, pulse = 10050 * key / 100, correctDetailNozzle = 5 * key / 100 };
                Assert.True(GlobalConfigDLL.CaliInfo_Step_StepParam_Set(ref record));

                // The user measures 1.5 nozzles more and applies it: the record keeps its nozzle
                // count and takes the pulses of the corrected step, the tenths folded in.
                step.CorrectStep_Control.Value = 1.5m;
                step.CalibrationApplyPrintButtonControl.Button_Apply.PerformClick();
                var stored = new SSingleStepParam();
                Assert.True(GlobalConfigDLL.CaliInfo_Step_StepParam_Get(key, ref stored));
                double expected = record.pulse / (record.headNozzle + record.correctDetailNozzle / 10.0 + 1.5) * record.headNozzle;
                Assert.Equal(key, stored.headNozzle);
                Assert.Equal(0, stored.correctDetailNozzle);
                Assert.InRange(stored.pulse, (int)expected - 1, (int)expected + 1);
                Assert.Equal(0m, step.CorrectStep_Control.Value);
                Assert.Equal((int)(stored.pulse / ((double)stored.headNozzle / GlobalConfigDLL.CartInfo_HeadResolution_Y_Get())), (int)step.PulsePerInch_Control.Value);

                // Print sends the step of the selected pass count and prints the pattern.
                step.CalibrationApplyPrintButtonControl.Button_Print.PerformClick();
                var normal = new SStepConfig_Normal();
                Assert.True(GlobalConfigDLL.CaliConfig_Step_Normal_Get(ref normal));
                Assert.Equal(key, normal.headNozzleOfStep);
                Assert.True(UiPump.WaitFor(() => watch.Ended > 0 && PrintQueueManager.Instance.PrintQueueThreadStatus == CustomThreadStatus.Stop, 20000));
                Assert.Empty(pump.MessageBoxTexts);
            }
        }

        [Fact]
        public void AHorizontalValueIsAddedToTheStoredValueOfItsOwnUnitOnly()
        {
            using (var pump = new UiPump())
            using (var form = new CalibrationForm())
            {
                form.Show();
                var horizontal = OpenPanel<CalibrationControl_Horizontal>(form, c => c.ButtonHorizontal);
                var panel = horizontal.UniDirControl_Left2Right;
                List<NumericUpDown> boxes = panel.ValueControlList.Where(b => b.Enabled).ToList();
                Assert.True(boxes.Count >= 2, "units: " + boxes.Count);

                SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                var key = new SHorizonCaliInfo_Key { xResolution = param.xResolution, speed = GlobalConfigDLL.SpeedValue_Selected_Get(param.speedMode), waveformMode = param.waveformMode };
                Func<int, SHorizonCaliInfo_Unit> read = unitId =>
                {
                    var unit = new SHorizonCaliInfo_Unit { unitId = unitId };
                    GlobalConfigDLL.CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref key, ref unit);
                    return unit;
                };
                int[] unitIds = boxes.Select(b => ((HorizonData_Unit)b.Tag).UnitId).ToArray();
                SHorizonCaliInfo_Unit[] before = unitIds.Select(read).ToArray();

                // Only the first unit gets a value; the others are left at 0.
                boxes[0].Value = 7;
                panel.CalibrationApplyPrintButtonControl.Button_Apply.PerformClick();

                SHorizonCaliInfo_Unit[] after = unitIds.Select(read).ToArray();
                Assert.Equal(before[0].left2Right + 7, after[0].left2Right);
                Assert.Equal(before[0].right2Left, after[0].right2Left);
                for (int i = 1; i < unitIds.Length; i++)
                {
                    Assert.Equal(before[i].left2Right, after[i].left2Right);
                }
                // The labels show the stored values again and the boxes start from 0.
                Assert.True(UiPump.WaitFor(() => boxes.All(b => b.Value == 0)));
                Control label = panel.LabelControlList[panel.ValueControlList.IndexOf(boxes[0])];
                Assert.Contains(" " + after[0].left2Right + " +", label.Text);

                // Another speed in the setting panel above is another set of values: the labels
                // show what is stored under it, not the value just applied.
                EPrintSpeedMode other = param.speedMode == EPrintSpeedMode.High ? EPrintSpeedMode.Low : EPrintSpeedMode.High;
                Assert.True(GlobalConfigDLL.SpeedValue_Selected_Set(other, key.speed + 100));
                ComboBox speed = horizontal.HorizontalSettingControl.Speed_Control;
                speed.SelectedItem = speed.Items.Cast<Value_vs_DisplayName>().Single(i => (EPrintSpeedMode)i.Value == other);
                GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                Assert.Equal(other, param.speedMode);
                key.speed = key.speed + 100;
                Assert.True(UiPump.WaitFor(() => label.Text.Contains(" " + read(unitIds[0]).left2Right + " +")), label.Text);
                Assert.NotEqual(after[0].left2Right, read(unitIds[0]).left2Right);
                Assert.Empty(pump.MessageBoxTexts);
            }
        }

        [Fact]
        public void CheckNozzlePrintsItsPatternThroughThePrintQueue()
        {
            using (var pump = new UiPump())
            using (var watch = new PrintWatch())
            using (var form = new CalibrationForm())
            {
                form.Show();
                Assert.True(UiPump.WaitFor(() => PrintQueueManager.Instance.PrintQueueThreadStatus == CustomThreadStatus.Stop, 20000));
                var checkNozzle = OpenPanel<CalibrationControl_CheckNozzle>(form, c => c.ButtonCheckNozzle);

                checkNozzle.Button_Print.PerformClick();

                Assert.True(UiPump.WaitFor(() => watch.Started > 0 && watch.Ended > 0 && PrintQueueManager.Instance.PrintQueueThreadStatus == CustomThreadStatus.Stop, 20000),
                    "started " + watch.Started + ", ended " + watch.Ended);
                Assert.Empty(pump.MessageBoxTexts);
            }
        }

        [Fact]
        public void AbandonedNozzlesAreKeptForTheUnitChosenAndSelectAllTakesOrGivesBackEveryNozzle()
        {
            using (var pump = new UiPump())
            using (var form = new CalibrationForm())
            {
                form.Show();
                var abandon = OpenPanel<CalibrationControl_NozzleAbandon>(form, c => c.Button_NozzleAbandon);
                // The setting tab, as the user opens it.
                abandon.CustomTabControl.SelectedIndex = 1;
                Application.DoEvents();
                var setting = abandon.SettingControl_NozzleAbandon;
                var nozzles = setting.SettingControl_NozzleAbandon_UnitId;
                Assert.False(nozzles.Enabled);
                Assert.True(setting.UnitId_Control.Items.Count >= 2);
                int first = (int)((Value_vs_DisplayName)setting.UnitId_Control.Items[0]).Value;
                int second = (int)((Value_vs_DisplayName)setting.UnitId_Control.Items[1]).Value;
                Assert.True(GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Set(first, new[] { 0 }, false));
                Assert.True(GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Set(second, new int[0], false));

                // The second unit: its boxes show its own list, a tick adds that nozzle to it only.
                setting.UnitId_Control.SelectedIndex = 1;
                Assert.True(UiPump.WaitFor(() => nozzles.Enabled));
                Assert.DoesNotContain(nozzles.CheckBoxList, b => b.Checked);
                nozzles.CheckBoxList[2].Checked = true;
                Assert.Equal(new[] { 2 }, GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(second));
                Assert.Equal(new[] { 0 }, GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(first));

                // Select all abandons every nozzle of the unit, unticking it gives them all back.
                int[] all = Enumerable.Range(0, nozzles.CheckBoxList.Count).ToArray();
                nozzles.SelectAll_CheckBox.Checked = true;
                Assert.Equal(all, GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(second).OrderBy(i => i));
                Assert.True(nozzles.CheckBoxList.All(b => b.Checked));
                nozzles.SelectAll_CheckBox.Checked = false;
                Assert.Empty(GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(second) ?? new int[0]);

                // Back to the first unit: its own list shows again.
                setting.UnitId_Control.SelectedIndex = 0;
                Assert.True(UiPump.WaitFor(() => nozzles.CheckBoxList[0].Checked && !nozzles.CheckBoxList[2].Checked));
                Assert.Equal(new[] { 0 }, GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(first));
                Assert.Empty(pump.MessageBoxTexts);
            }
        }
    }
}
