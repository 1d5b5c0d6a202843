/*
 * Edits MAC settings in a group box with three pairs of label and drop-down: the software MAC
 * mode, the software MAC address and the board MAC address. The mode and the software address are
 * read from and written to FirstConfigDLL, while the board address is read from and written to the
 * board through Command_CommonDLL. The mode decides which address drop-down is enabled: Fixed
 * enables the software address and Any enables the board address. Changing the software address,
 * or switching to Fixed, copies the software selection into the board drop-down, and the board
 * drop-down's change handler then writes it to the board.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class MacConfigControl : UserControl
    {
        ILog _log;
        Label _softwareMacMode_Label;
        Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _softwareMacMode_Control;
        Label _softwareMacAddress_Label;
        Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _softwareMacAddress_Control;
        Label _boardMacAddress_Label;
        Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _boardMacAddress_Control;
        System.ComponentModel.IContainer components;

        public MacConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Creates the logger on first use, named after this class.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string log_Name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(log_Name);
                }

                return _log;
            }
        }

        void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            Load += BoardMacConfigControl_Load;

            // Replaces the Font scaling set by InitializeComponent, so the control is not rescaled
            // automatically.
            AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        void BoardMacConfigControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sizes the control to the group's outer size before adding the group. Dock has no effect
        /// until the group is added, so Fill then keeps that size.
        /// </summary>
        void Initialize_Layout()
        {
            GroupBox group = CreateGroupBox();
            group.Dock = DockStyle.Fill;

            Size = group.Size;

            Controls.Add(group);
        }

        /// <summary>
        /// The six controls are added in label-then-drop-down order. This is also where each lazy
        /// property first creates its control: the mode first, then the software address, then the
        /// board address, which reads the board while it is created.
        /// </summary>
        GroupBox CreateGroupBox()
        {
            GroupBox r = new GroupBox
            {
                Font = GlobalOption.Instance.Font,
                Text = "Mac",
            };

            GridLayout gridLayout = new GridLayout(r, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(SoftwareMacMode_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;
            new GridData(SoftwareMacMode_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;
            new GridData(SoftwareMacAddress_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;
            new GridData(SoftwareMacAddress_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;
            new GridData(BoardMacAddress_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;
            new GridData(BoardMacAddress_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;

            r.ClientSize = gridLayout.PreferredContainerSize;

            return r;
        }

        #region Control Event Handler

        /// <summary>
        /// Created on first access with a localized caption, then resized to the global font.
        /// </summary>
        public Label SoftwareMacMode_Label
        {
            get
            {
                if (_softwareMacMode_Label == null)
                {
                    _softwareMacMode_Label = new Label();
                    _softwareMacMode_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ConfigCommon_SoftwareMac_Mode);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_softwareMacMode_Label);
                }

                return _softwareMacMode_Label;
            }
        }

        /// <summary>
        /// Built on first access with two entries, each pairing a mode value with its localized
        /// display name.
        /// </summary>
        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx SoftwareMacMode_Control
        {
            get
            {
                if (_softwareMacMode_Control == null)
                {
                    _softwareMacMode_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    _softwareMacMode_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    ESoftwareMacMode mode;

                    mode = ESoftwareMacMode.Any;
                    _softwareMacMode_Control.Items.Add(new Value_vs_DisplayName(mode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.BoradMacSendPort)));

                    mode = ESoftwareMacMode.Fixed;
                    _softwareMacMode_Control.Items.Add(new Value_vs_DisplayName(mode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.SoftwareMac)));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_softwareMacMode_Control);

                    mode = FirstConfigDLL.NetworkCommon_SoftwareMac_Mode_Get();
                    // A new pair with a null name is used to select the entry. ComboBox finds the
                    // item through equality within Items, so this selects the listed entry only if
                    // Value_vs_DisplayName compares by value; otherwise nothing is selected.
                    _softwareMacMode_Control.SelectedItem = new Value_vs_DisplayName(mode, null);

                    // The handler is attached after the stored mode is selected, so loading that
                    // mode neither writes it back nor changes the address drop-downs.
                    _softwareMacMode_Control.SelectedIndexChanged += _softwareMacMode_Control_SelectedIndexChanged;
                }

                return _softwareMacMode_Control;
            }
        }
        /// <summary>
        /// Saves the chosen mode, then enables exactly one address drop-down. For example, choosing
        /// Fixed enables the software address, disables the board address and copies the software
        /// selection into the board drop-down. Choosing Any only swaps which drop-down is enabled
        /// and leaves the board selection as it was.
        /// </summary>
        void _softwareMacMode_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            Value_vs_DisplayName pair = SoftwareMacMode_Control.SelectedItem as Value_vs_DisplayName;

            // A cleared selection returns without saving anything or changing the drop-downs.
            if (pair == null)
                return;

            ESoftwareMacMode mode = (ESoftwareMacMode)pair.Value;

            FirstConfigDLL.NetworkCommon_SoftwareMac_Mode_Set(mode);

            SoftwareMacAddress_Control.Enabled = (mode == ESoftwareMacMode.Fixed);
            BoardMacAddress_Control.Enabled = (mode == ESoftwareMacMode.Any);

            if (mode == ESoftwareMacMode.Fixed)
            {
                // Setting the board selection raises its SelectedValueChanged when the value
                // differs, and that handler writes the address to the board. A null software
                // selection clears the board selection, and no write happens.
                BoardMacAddress_Control.SelectedItem = SoftwareMacAddress_Control.SelectedItem;
            }
        }

        public Label SoftwareMacAddress_Label
        {
            get
            {
                if (_softwareMacAddress_Label == null)
                {
                    _softwareMacAddress_Label = new Label();
                    _softwareMacAddress_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.SoftwareMacAdrress);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_softwareMacAddress_Label);
                }

                return _softwareMacAddress_Label;
            }
        }

        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx SoftwareMacAddress_Control
        {
            get
            {
                if (_softwareMacAddress_Control == null)
                {
                    _softwareMacAddress_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    _softwareMacAddress_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Enabled only while the stored mode is Fixed; after that the mode handler
                    // keeps this state in step.
                    _softwareMacAddress_Control.Enabled = FirstConfigDLL.NetworkCommon_SoftwareMac_Mode_Get() == ESoftwareMacMode.Fixed;

                    EMacAddress mac;

                    // Only Mac_1 to Mac_9 are offered. A stored value outside these
                    // nine leaves no entry selected.
                    mac = EMacAddress.Mac_1;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_2;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_3;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_4;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_5;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_6;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_7;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_8;
                    _softwareMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_9;
                    _softwareMacAddress_Control.Items.Add(mac);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_softwareMacAddress_Control);

                    mac = FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Get();
                    _softwareMacAddress_Control.SelectedItem = mac;

                    // Attached after the first selection, so loading the stored address neither
                    // saves it back nor touches the board drop-down.
                    _softwareMacAddress_Control.SelectedValueChanged += _softwareMacAddress_Control_SelectedValueChanged;
                }

                return _softwareMacAddress_Control;
            }
        }
        /// <summary>
        /// Saves the chosen address, then copies it into the board drop-down, which writes it to
        /// the board when the value changes. This drop-down is enabled only in Fixed mode, so user
        /// changes here happen in that mode.
        /// </summary>
        void _softwareMacAddress_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            FirstConfigDLL.NetworkCommon_SoftwareMac_Address_Set((EMacAddress)SoftwareMacAddress_Control.SelectedItem);

            BoardMacAddress_Control.SelectedItem = SoftwareMacAddress_Control.SelectedItem;
        }

        public Label BoardMacAddress_Label
        {
            get
            {
                if (_boardMacAddress_Label == null)
                {
                    _boardMacAddress_Label = new Label();
                    _boardMacAddress_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Board_Mac);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_boardMacAddress_Label);
                }

                return _boardMacAddress_Label;
            }
        }

        /// <summary>
        /// Built on first access with the same nine entries as the software address, and enabled
        /// only while the stored mode is Any.
        /// </summary>
        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx BoardMacAddress_Control
        {
            get
            {
                if (_boardMacAddress_Control == null)
                {
                    _boardMacAddress_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    _boardMacAddress_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    _boardMacAddress_Control.Enabled = FirstConfigDLL.NetworkCommon_SoftwareMac_Mode_Get() == ESoftwareMacMode.Any;

                    EMacAddress mac;

                    mac = EMacAddress.Mac_1;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_2;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_3;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_4;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_5;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_6;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_7;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_8;
                    _boardMacAddress_Control.Items.Add(mac);
                    mac = EMacAddress.Mac_9;
                    _boardMacAddress_Control.Items.Add(mac);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_boardMacAddress_Control);

                    // None is only the starting value for the ref argument. If the read
                    // fails, the combo is left with no selection.
                    mac = EMacAddress.None;
                    if (Command_CommonDLL.BoardMac_Read(ref mac, 1000, IntPtr.Zero))
                    {
                        // If the value read is not one of the nine entries, no entry is selected.
                        _boardMacAddress_Control.SelectedItem = mac;
                    }

                    // Attached after the first read, so showing the board's value does not write
                    // it straight back.
                    _boardMacAddress_Control.SelectedValueChanged += _boardMacAddress_Control_SelectedValueChanged;
                }

                return _boardMacAddress_Control;
            }
        }
        /// <summary>
        /// Writes the selected address to the board. It runs for user changes in Any mode and for
        /// the copies that the software address and mode handlers make in Fixed mode.
        /// </summary>
        void _boardMacAddress_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // A cleared selection, such as one copied from an empty software selection, writes
            // nothing.
            if (BoardMacAddress_Control.SelectedItem == null)
                return;
            Command_CommonDLL.BoardMac_Write((EMacAddress)BoardMacAddress_Control.SelectedItem, 1000, IntPtr.Zero);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing; the base class disposes the child
        /// controls through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
