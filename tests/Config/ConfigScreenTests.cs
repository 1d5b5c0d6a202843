/*
 * Drives configuration forms and controls through their own buttons, check boxes and combo boxes,
 * and checks each change against what the GlobalConfigDLL, MoveCommonDLL, PWCControllerDLL,
 * FirstConfigDLL and Command_CommonDLL wrappers read back. Modal dialogs are answered by handlers
 * hooked to Application.Idle before the click that opens them. Each handler removes itself once it
 * finds its dialog, so it acts only once. Application.DoEvents after each click lets the form
 * finish its message-driven updates before state is read. The acceleration test restores the saved
 * motor parameters in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Config.PWC;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Common.Tools;
using Pelvilia.Pcs.UI.Config;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Pcs.UI.Config.PWC.Tools;
using Xunit;

namespace Pelvilia.Tests.Config
{
    /// <summary>
    /// The configuration screens as the programs open them, over the native stand-ins.
    /// </summary>
    public class ConfigScreenTests
    {
        /// <summary>
        /// Answers the next modal dialog of type T (a form shown with ShowDialog, or a message
        /// box) from the dialog's own message loop, as the user would.
        /// </summary>
        private static void Answer<T>(Action<T> answer) where T : Form
        {
            // idle is declared before it is assigned, so the lambda can refer to itself and
            // unsubscribe.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only a modal form of type T counts. Until one is shown, the handler keeps
                // looking on every idle pass.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    // The handler is removed before answer runs because answering can open the
                    // next dialog. That dialog's own message loop raises Idle again, and this
                    // handler must not act on it.
                    Application.Idle -= idle;
                    answer(dialog);
                }
            };
            Application.Idle += idle;
        }

        private static void AnswerMessageBox(DialogResult result)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // The message box is found by a type name containing MessageBox among the modal
                // open forms. Setting DialogResult on a modal form ends its loop with that result.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                if (box != null)
                {
                    Application.Idle -= idle;
                    box.DialogResult = result;
                }
            };
            Application.Idle += idle;
        }

        /// <summary> The wait times of the steps the config holds for the variant, in order. </summary>
        private static uint[] WaitSteps(EPWCConfigCleanType cleanType, int variant)
        {
            // Reads the count first, then fetches each step by index. Every step must be a Wait,
            // and its duration comes from the common parameter; steps of 100 and 200 ms give [100,
            // 200].
            int count = GlobalConfigDLL.PWCConfigTool_OperationParam_Count(cleanType, variant);
            return Enumerable.Range(0, count).Select(i =>
            {
                PWCSubOperationParam param = null;
                Assert.True(GlobalConfigDLL.PWCConfigTool_OperationParam_Get(cleanType, variant, i, ref param));
                Assert.Equal(EPWCOperationType.Wait, param.Type);
                return param.CommonParam_Get<SPWCWaitParam>().duration_ms;
            }).ToArray();
        }

        /// <summary> Add, as the user does it: the type dialog, then the step dialog. </summary>
        private static void AddWaitStep(PWCConfigToolControl tool, uint duration_ms)
        {
            // The step dialog's handler is registered from inside the type dialog's handler, so it
            // only starts looking once the type is chosen. Both are set up before the Add click,
            // which shows the first dialog modally and does not return until it closes.
            Answer<SelectPWCOperationTypeForm>(select =>
            {
                var combo = select.SelectPWCOperationTypeControl.OperationType_ComboBox;
                // The combo holds Value_vs_DisplayName items, so the Wait entry is picked by its
                // value, not by its display text.
                combo.SelectedItem = combo.Items.Cast<Value_vs_DisplayName>().Single(i => (EPWCOperationType)i.Value == EPWCOperationType.Wait);
                select.Button_OK.PerformClick();
                Answer<PwcOperationForm>(step =>
                {
                    step.PwcOperationControl_Wait.Duration_ms = duration_ms;
                    step.Button_OK.PerformClick();
                });
            });
            // The dialogs are handled during this call; the step is in the list once it returns.
            tool.OperationButton_Add.PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void AStepAddedMovedAndRemovedInTheCleanToolIsWhatTheConfigHolds()
        {
            using (var form = new PWCConfigToolForm())
            {
                form.Show();
                Application.DoEvents();
                var tool = form.Controls.OfType<PWCConfigToolControl>().Single();
                // The clean type is whatever the combo shows on opening, and all steps below
                // belong to that type.
                var cleanType = (EPWCConfigCleanType)((Value_vs_DisplayName)tool.PwcConfigCleanType_Control.SelectedItem).Value;

                // A variant of the clean type to hold the steps.
                string name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 6);
                Assert.False(GlobalConfigDLL.PWCConfigTool_CleanParam_Exist(cleanType, name));
                Answer<Form_AddMemo>(memo =>
                {
                    memo.AddMemoControl.Memo_Control.Text = name;
                    // Setting DialogResult to OK closes the memo dialog as accepted, with the
                    // typed name in place.
                    memo.DialogResult = DialogResult.OK;
                });
                tool.ButtonAdd_SubClean.PerformClick();
                Application.DoEvents();
                // The new variant is selected after adding, and its selected index is the variant
                // number used in the config calls below.
                int variant = tool.PwcConfigCleanType_Sub_ListView.SelectedIndices[0];
                Assert.Equal(name, GlobalConfigDLL.PWCConfigTool_NameKey_Get(cleanType, variant));

                AddWaitStep(tool, 100);
                AddWaitStep(tool, 200);
                Assert.Equal(new uint[] { 100, 200 }, WaitSteps(cleanType, variant));

                // The new step is selected; moving it up puts it first.
                tool.OperationButton_MoveUp.PerformClick();
                Application.DoEvents();
                Assert.Equal(new uint[] { 200, 100 }, WaitSteps(cleanType, variant));

                // The moved step stays selected; removing it after the question leaves the other.
                AnswerMessageBox(DialogResult.OK);
                tool.OperationButton_Delete.PerformClick();
                Application.DoEvents();
                Assert.Equal(new uint[] { 100 }, WaitSteps(cleanType, variant));
                Assert.Single(tool.CleanOperation_ListView.Items);
                // The remaining row's second column shows the step's parameters as text.
                Assert.Equal("duration_ms=100", tool.CleanOperation_ListView.Items[0].SubItems[1].Text);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheCleanToolTurnsHeadProtectionOffWhileOpenAndBackOnlyIfItWasOn(bool protectedBefore)
        {
            // The theory runs once with protection on and once with it off, set through the
            // controller before the form opens.
            Assert.True(PWCControllerDLL.HeadProtect_Enable_Set(protectedBefore));
            using (var form = new PWCConfigToolForm())
            {
                form.Show();
                Application.DoEvents();
                // While the form is open, protection is off whatever it was before. After Close
                // and Dispose it must match the value set at the start.
                Assert.False(PWCControllerDLL.HeadProtect_Enable_Get());
                form.Close();
            }
            Assert.Equal(protectedBefore, PWCControllerDLL.HeadProtect_Enable_Get());
        }

        [Fact]
        public void AJumpWhiteSettingChangedInTheAdvancedSettingsIsWhatTheConfigReadsBack()
        {
            using (var form = new AdvancedSettingForm())
            {
                form.Show();
                Application.DoEvents();
                var other = form.AdvancedSettingControl.OtherConfigControl;
                // Starts from Y unchecked, which by the rule below also leaves X unchecked and the
                // stored x flag false.
                other.YJumpWhite_Control.Checked = false;
                // Each check-box change is stored at once: the getter is read right after, with no
                // OK or Apply click.
                Assert.False(GlobalConfigDLL.BasicConfig_BasicCommonParam_Get().jumpWhite_x);

                // X implies Y: checking X checks Y too, and both are stored.
                other.XJumpWhite_Control.Checked = true;
                Assert.True(other.YJumpWhite_Control.Checked);
                SBasicCommonParam param = GlobalConfigDLL.BasicConfig_BasicCommonParam_Get();
                Assert.True(param.jumpWhite_x);
                Assert.True(param.jumpWhite_y);

                // Y off takes X off with it.
                other.YJumpWhite_Control.Checked = false;
                Assert.False(other.XJumpWhite_Control.Checked);
                param = GlobalConfigDLL.BasicConfig_BasicCommonParam_Get();
                Assert.False(param.jumpWhite_x);
                Assert.False(param.jumpWhite_y);
            }
        }

        [Fact]
        public void AnAccelerationTimeStoredOutsideItsRangeStillOpensTheAxisSettingsAndStaysStored()
        {
            SMotorMoveParam saved = MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_PrintReturn);
            SMotorMoveParam param = saved;
            // The range maximum is converted from seconds to ms and 1000 ms added; a maximum of 2
            // s gives 3000 ms.
            param.accelerateTime_ms = (uint)(GlobalConfigDLL.XAccTimeRange.max_s * 1000) + 1000;
            MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.X_PrintReturn, ref param);
            try
            {
                // Only construction is exercised: building the control with an out-of-range value
                // must not throw and must leave the stored value unchanged.
                using (new AxisParamControl())
                {
                    Assert.Equal(param.accelerateTime_ms, MoveCommonDLL.MotorMoveParam_Get(EMotorParamType.X_PrintReturn).accelerateTime_ms);
                }
            }
            finally
            {
                // Restoring in finally keeps the out-of-range value from reaching other tests.
                MoveCommonDLL.MotorMoveParam_Set(EMotorParamType.X_PrintReturn, ref saved);
            }
        }

        [Fact]
        public void ADeviceChosenForAPurgeColourIsTheOneANewSelectorForThatColourShows()
        {
            EColorCode[] colours = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            EColorCode colour = colours[0];
            using (var single = new PurgeInkConfigControl_Single(colour))
            {
                var selector = single.ControlDeviceIndex_Control;
                var original = selector.SelectedItem;
                // Picks the last device other than the current one. The colour already mapped to
                // that device is found before the change, so the final check has a colour to
                // expect.
                var chosen = selector.Items.Cast<Value_vs_DisplayName>().Last(i => !i.Equals(original));
                int device = (int)chosen.Value;
                EColorCode other = colours.First(c => c != colour && GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get(c) == device);
                selector.SelectedItem = chosen;
                using (var reopened = new PurgeInkConfigControl_Single(colour))
                {
                    // A second control for the same colour must show the new device, so the
                    // selector stores the change as soon as it is made.
                    Assert.Equal(chosen, reopened.ControlDeviceIndex_Control.SelectedItem);
                }
                // Moved back, the colour leaves the other colour's device answering for that colour again.
                selector.SelectedItem = original;
                Assert.Equal(other, GlobalConfigDLL.PurgeInk_ColorCode_Get(device));
            }
        }

        [Fact]
        public void TheNetworkFormOffersOnlyTheNineMacAddressesAndStoresTheOneChosenOnTheBoardToo()
        {
            // A stored address outside the nine leaves the list without a selection.
            FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Set(EMacAddress.None);
            using (var form = new NetworkConfigForm())
            {
                form.Show();
                Application.DoEvents();
                var mac = form.BoardMacConfigControl;
                // The Fixed mode is chosen by its value among the Value_vs_DisplayName items, and
                // the mode is stored at once.
                mac.SoftwareMacMode_Control.SelectedItem = mac.SoftwareMacMode_Control.Items.Cast<Value_vs_DisplayName>()
                    .Single(i => (ESoftwareMacMode)i.Value == ESoftwareMacMode.Fixed);
                Assert.Equal(ESoftwareMacMode.Fixed, FirstConfigDLL.NetworkCommon_SoftwareMac_Mode_Get());
                Assert.True(mac.SoftwareMacAddress_Control.Enabled);
                Assert.False(mac.BoardMacAddress_Control.Enabled);
                // No free entry: the address is one of Mac_1..Mac_9, never None.
                Assert.Equal(Enumerable.Range((int)EMacAddress.Mac_1, 9).Select(i => (EMacAddress)i), mac.SoftwareMacAddress_Control.Items.Cast<EMacAddress>());

                // Picks an address that differs from the stored one, Mac_4 if Mac_3 is stored and
                // Mac_3 otherwise, so the selection is a real change.
                EMacAddress chosen = FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Get() == EMacAddress.Mac_3 ? EMacAddress.Mac_4 : EMacAddress.Mac_3;
                mac.SoftwareMacAddress_Control.SelectedItem = chosen;
                Assert.Equal(chosen, FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Get());
                // In the fixed mode the board follows the software address.
                EMacAddress board = EMacAddress.None;
                // The address is read back from the board through Command_CommonDLL, separately
                // from the software setting.
                Assert.True(Command_CommonDLL.BoardMac_Read(ref board, 1000, IntPtr.Zero));
                Assert.Equal(chosen, board);
            }
        }
    }
}
