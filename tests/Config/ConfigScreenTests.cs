using System;
using System.Linq;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Config;
using Pelvilia.Pcs.UI.Config.Global;
using Xunit;

namespace Pelvilia.Tests.Config
{
    /// <summary>
    /// The configuration screens as the programs open them, over the native stand-ins.
    /// </summary>
    public class ConfigScreenTests
    {
        [Fact]
        public void AJumpWhiteSettingChangedInTheAdvancedSettingsIsWhatTheConfigReadsBack()
        {
            using (var form = new AdvancedSettingForm())
            {
                form.Show();
                Application.DoEvents();
                var other = form.AdvancedSettingControl.OtherConfigControl;
                other.YJumpWhite_Control.Checked = false;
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
        public void TheNetworkFormOffersOnlyTheNineMacAddressesAndStoresTheOneChosen()
        {
            using (var form = new NetworkConfigForm())
            {
                form.Show();
                Application.DoEvents();
                var mac = form.BoardMacConfigControl;
                mac.SoftwareMacMode_Control.SelectedItem = mac.SoftwareMacMode_Control.Items.Cast<Value_vs_DisplayName>()
                    .Single(i => (ESoftwareMacMode)i.Value == ESoftwareMacMode.Fixed);
                Assert.Equal(ESoftwareMacMode.Fixed, FirstConfigDLL.NetworkCommon_SoftwareMac_Mode_Get());
                Assert.True(mac.SoftwareMacAddress_Control.Enabled);
                Assert.False(mac.BoardMacAddress_Control.Enabled);
                // No free entry: the address is one of Mac_1..Mac_9, never None.
                Assert.Equal(Enumerable.Range((int)EMacAddress.Mac_1, 9).Select(i => (EMacAddress)i), mac.SoftwareMacAddress_Control.Items.Cast<EMacAddress>());

                EMacAddress chosen = FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Get() == EMacAddress.Mac_3 ? EMacAddress.Mac_4 : EMacAddress.Mac_3;
                mac.SoftwareMacAddress_Control.SelectedItem = chosen;
                Assert.Equal(chosen, FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Get());
            }
        }
    }
}
