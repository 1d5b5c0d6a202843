/*
 * Tests that drive the started assist-tools window from the test side. The class fixture starts
 * the program once and shares its ProgramRun with every test of the class, and the constructor
 * checks that the start gave a window and no error. Each test clicks a button or menu item, waits
 * for the form or message box text that follows, and then compares what the panels, the board
 * calls and the settings give back. A test that changes a setting reads it first and writes it
 * back in a finally block, so the tests that run after it start from the same values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.InitializeNative;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.UI.Common.Tools;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Pcs.UI.Config.PWC.Tools;
using Pelvilia.Pcs.UI.Main.Tools;
using Pelvilia.Tests.Main;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.AssistTools
{
    /// <summary> The assist tools program started as its Program starts it, once for these tests. </summary>
    public sealed class AssistToolsRun : IDisposable
    {
        /// <summary>
        /// The one program run that xUnit's class fixture shares with all tests of the class; it
        /// ends when the fixture is disposed.
        /// </summary>
        internal readonly ProgramRun Run = new ProgramRun("AT.Pcs.AssistTools.exe");

        public void Dispose()
        {
            Run.Dispose();
        }
    }

    public class AssistToolsTests : IClassFixture<AssistToolsRun>
    {
        private readonly ProgramRun _run;

        public AssistToolsTests(AssistToolsRun program)
        {
            _run = program.Run;
            // Every test of the class fails here when the start reported an error or reached no
            // window.
            Assert.Null(_run.Error);
            Assert.NotNull(_run.Window);
        }

        private AssistToolControl Tools
        {
            // The cast fails when the window is not the main form, so each test using Tools then
            // fails.
            get { return ((AT.Pcs.AssistTools.MainForm)_run.Window).AssistToolControl; }
        }

        [Fact]
        public void TheStartReachesTheWindowWithTheButtonsItsConfigOffers()
        {
            Assert.IsType<AT.Pcs.AssistTools.MainForm>(_run.Window);
            AssistToolControl tools = Tools;
            // Both config panels and the button grid must sit in the tool control, and the control
            // must sit in the main window.
            Assert.True(_run.Call(() => tools.FindForm() == _run.Window && tools.PrinterTypeConfigControl.Parent == tools
                && AssistToolControl.PrinterStatusControl.Parent == tools && tools.ButtonControl.Parent == tools));

            // The buttons in the order the grid holds them; the optional ones follow a file's
            // presence and the global config. For example, with no ink channel configs that button
            // is left out, and the five fixed buttons after it keep their order.
            var expected = new List<Button> { tools.Button_MotorSetting };
            if (File.Exists(StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1)) expected.Add(tools.Button_MeasureHeight_Style_1);
            if (GlobalConfigDLL.PWCConfigTool_ShowUI()) expected.Add(tools.Button_CleanConfig);
            if (GlobalConfigDLL.InkChannelConfig_ConfigCount_Get() > 0) expected.Add(tools.Button_InkChannelConfig);
            expected.AddRange(new[] { tools.Button_SpitSetting, tools.Button_NetworkConfig, tools.Button_SpitSlotConfig, tools.Button_GeneralSensor, tools.Button_InkTankSensor });
            if (GlobalConfigDLL.VelreVia_ShowUI()) expected.Add(tools.Button_VelreViaform);
            expected.Add(tools.Button_OtherConfig);
            if (GlobalConfigDLL.DPConfig_IsOnePass_Get()) expected.Add(tools.Button_OnePassConfig);

            // Assert.Equal on two lists compares the order as well, so a button in the wrong place
            // fails.
            Assert.Equal(expected, _run.Call(() => tools.ButtonControl.Controls.Cast<Control>().ToList()));
            // Each expected button must be visible and lie wholly inside the grid, judged by its
            // right and bottom edges.
            Assert.True(_run.Call(() => expected.All(b => b.Visible && b.Bounds.Right <= tools.ButtonControl.Width && b.Bounds.Bottom <= tools.ButtonControl.Height)));
            // Built but given no place on the grid.
            Assert.True(_run.Call(() => new[] { tools.Button_PrintWayConfig, tools.Button_NozzleAbandon, tools.Button_GlobalParamImportExport,
                tools.Button_PeripheralTester, tools.Button_MotionTest }.All(b => b.Parent == null)));
        }

        [Fact]
        public void ASpitCountSetInTheSpitSettingPanelIsWhatTheBoardAndTheSettingsFileGiveBack()
        {
            SSpitParam before;
            Assert.True(Command_CommonDLL.SpitParam_Get(out before));
            int savedTimes = SpitParamSetting_Serialize.Instance.SpitTimes;
            // Seven above the board's count, so the value set always differs from the one already
            // there.
            int count = before.m_spitTimes + 7;
            try
            {
                // The click is posted, and the test then waits for the dialog and finds it by its
                // type.
                _run.Post(() => Tools.Button_SpitSetting.PerformClick());
                var dialog = (OneSubControlForm_WithOK)_run.WaitForForm(f => f is OneSubControlForm_WithOK);
                Assert.NotNull(dialog);
                _run.Call(() =>
                {
                    // The count is set through the panel's own control and confirmed with OK in
                    // the same call.
                    UiPump.Find<SpitParamSettingControl>(dialog).SpitConfigControl.SpitCount_Control.Value = count;
                    dialog.Button_OK.PerformClick();
                });
                Assert.True(_run.WaitFor(() => dialog.IsDisposed), "panel not closed");

                SSpitParam after;
                Assert.True(Command_CommonDLL.SpitParam_Get(out after));
                Assert.Equal(count, after.m_spitTimes);
                // The cycle must be what it was before, since only the count was changed.
                Assert.Equal(before.m_cycle_us, after.m_cycle_us);
                // Clearing Instance makes the next read give a new object, so the count compared
                // after it is not the one kept in memory.
                SpitParamSetting_Serialize.Instance = null;
                Assert.Equal(count, SpitParamSetting_Serialize.Instance.SpitTimes);
            }
            finally
            {
                // Board and settings are put back whether or not the checks passed.
                Command_CommonDLL.SpitParam_Set(ref before);
                SpitParamSetting_Serialize.Instance.SpitTimes = savedTimes;
            }
        }

        [Fact]
        public void ASettingExportedToTheBoardComesBackAfterTheImportFromTheBoardAndTheRestart()
        {
            float saved = GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Get();
            // The pump collects the texts of message boxes; the waits below count them.
            UiPump pump = _run.Call(() => new UiPump());
            // The Option menu is found by its localized text; item 4 exports to the board and item
            // 3 imports from it.
            ToolStripItemCollection option = _run.Call(() => UiPump.Find<MenuStrip>(_run.Window).Items.OfType<ToolStripMenuItem>()
                .Single(m => m.Text == FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Option)).DropDownItems);
            // Where the package the export writes first cannot be made, the failure is told and
            // the program goes on.
            string package = Path.Combine(Application.StartupPath, "AssemblyData", "Temp", "Config.dat");
            File.Delete(package);
            // A directory where the package file goes makes the first export fail, so exactly one
            // message, the failure text, is expected.
            Directory.CreateDirectory(package);
            try
            {
                _run.Post(() => option[4].PerformClick());   // export to the board
                Assert.True(_run.WaitFor(() => pump.MessageBoxTexts.Count == 1, 20000), "no failure told");
                Assert.Equal(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure), pump.MessageBoxTexts[0]);
                // The directory is removed so that the second export can write the package.
                Directory.Delete(package);

                // 12.5 is exported, then 3 is set locally; after the import the value is still 3,
                // and 12.5 comes back only after the re-initialization.
                GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Set(12.5f);
                _run.Post(() => option[4].PerformClick());
                Assert.True(_run.WaitFor(() => pump.MessageBoxTexts.Count == 2, 20000), "not exported");
                GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Set(3f);

                _run.Post(() => option[3].PerformClick());   // import from the board
                Assert.True(_run.WaitFor(() => pump.MessageBoxTexts.Count == 3, 20000), "not imported");
                Assert.Equal(3f, GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Get());
                // The restart it asks for reads the settings anew.
                Init_NativeALL.Initialize();

                Assert.Equal(12.5f, GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Get());
            }
            finally
            {
                // Removed here as well when a failed assert left the directory in place.
                if (Directory.Exists(package)) Directory.Delete(package);
                _run.Call(() => pump.Dispose());
                GlobalConfigDLL.BasicConfig_AddJobHeight_Head_mm_Set(saved);
            }
        }

        [Fact]
        public void AColourSetInTheInkChannelsIsReadBackWhenTheyOpenAgain()
        {
            // The colour codes of units 1 and 2, kept for the finally block.
            EColorCode first = GlobalConfigDLL.CartInfo_ColorCode_ByUnitId(1), second = GlobalConfigDLL.CartInfo_ColorCode_ByUnitId(2);
            UiPump pump = _run.Call(() => new UiPump());
            // Opens the ink channel dialog and waits for a form that holds the panel.
            Func<InkChannelConfigControl> open = () =>
            {
                _run.Post(() => Tools.Button_InkChannelConfig.PerformClick());
                Form dialog = _run.WaitForForm(f => f is OneSubControlForm && UiPump.Find<InkChannelConfigControl>(f) != null);
                Assert.NotNull(dialog);
                return _run.Call(() => UiPump.Find<InkChannelConfigControl>(dialog));
            };
            // The selected colour of each channel of the panel's single line control.
            Func<InkChannelConfigControl, List<object>> colours = panel =>
                _run.Call(() => panel.LineControl_List.Single().InkNameList_Control.Select(c => c.SelectedItem).ToList());
            try
            {
                InkChannelConfigControl channels = open();
                // Only the first two channels are compared with units 1 and 2.
                Assert.Equal(new object[] { first, second }, colours(channels).Take(2));

                // The first two channels swap their colours.
                _run.Call(() =>
                {
                    channels.LineControl_List[0].InkNameList_Control[0].SelectedItem = second;
                    channels.LineControl_List[0].InkNameList_Control[1].SelectedItem = first;
                });
                _run.Post(() => channels.Button_Set.PerformClick());
                // Set answers with one message, the success text.
                Assert.True(_run.WaitFor(() => pump.MessageBoxTexts.Count == 1), "no message");
                Assert.Equal(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.SuccessToSetPara), pump.MessageBoxTexts[0]);
                _run.Call(() => channels.FindForm().Close());

                // The reopened panel must show the swapped colours, so they were stored and not
                // only kept in the closed panel; Single then needs the first dialog to be closed.
                Assert.Equal(new object[] { second, first }, colours(open()).Take(2));
                _run.Call(() => Application.OpenForms.OfType<OneSubControlForm>().Single().Close());
            }
            finally
            {
                GlobalConfigDLL.CartInfo_ColorCode_Set(1, first, false);
                GlobalConfigDLL.CartInfo_ColorCode_Set(2, second, false);
                _run.Call(() => pump.Dispose());
            }
        }
    }
}
