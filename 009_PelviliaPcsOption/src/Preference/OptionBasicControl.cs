/*
 * A basic-settings tab that lets the user edit shared options: font name, font size, language and
 * length unit, plus head subtype, resolution and system configuration when those apply. Each
 * control is built on first access through its property getter, filled from FirstConfigDLL or
 * GlobalConfigDLL, and only then subscribed to its change event, so loading the current value does
 * not write anything back. The constructor runs InitializeComponent, then Initialize, whose
 * Initialize_Layout reads those properties and so creates the controls in grid order. Every change
 * handler stores the new value straight away, and all but the system-configuration handler also
 * set IsDataChanged.
 */
#region Imported Types

using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

#endregion

namespace Pelvilia.Pcs.Option.Preference
{
    /// <summary>
    /// 共通設定コントロール(基本設定タブ)
    /// </summary>
    public class OptionBasicControl : UserControl
    {
        #region Fields

        /// <summary>
        /// ロガー
        /// </summary>
        private ILog _log;

        /// <summary>
        /// データの変更を示すフラグ
        /// </summary>
        private bool _isDataChanged;

        /// <summary>
        /// 「構成変更(E)」ボタン
        /// </summary>
        private Button _configType_Edit;

        /// <summary>
        /// 「システム構成(S)：」ラベル
        /// </summary>
        private Label _configType_Label;

        /// <summary>
        /// 「システム構成(S)：」コンボボックス
        /// </summary>
        private ComboBoxEx _configType_Control;

        /// <summary>
        /// 「復号方法：」ラベル
        /// </summary>
        private Label _decryptStyle_Label;

        /// <summary>
        /// 「解像度(X)：」ラベル
        /// </summary>
        private Label _xFireResolution_Label;

        /// <summary>
        /// 「解像度(X)：」コンボボックス
        /// </summary>
        private ComboBoxEx _xFireResolution_ComboBox;

        /// <summary>
        /// 「ヘッド種類：」コンボボックス
        /// </summary>
        private ComboBoxEx _printHeadMode_Control;

        /// <summary>
        ///  「ヘッド種類：」ラベル
        /// </summary>
        private Label _printHeadMode_Label;

        /// <summary>
        /// 「単位：」コンボボックス
        /// </summary>
        private ComboBoxEx _unit_Control;

        /// <summary>
        /// 「単位：」ラベル
        /// </summary>
        private Label _unit_Label;

        /// <summary>
        /// 「言語：」コンボボックス
        /// </summary>
        private ComboBoxEx _language_Control;

        /// <summary>
        /// 「言語：」ラベル
        /// </summary>
        private Label _language_Label;

        /// <summary>
        /// 「ﾌｫﾝﾄｻｲｽﾞ(T)：」ナベリックコントロール
        /// </summary>
        private NumericUpDown _fontSize_Control;

        /// <summary>
        /// 「ﾌｫﾝﾄｻｲｽﾞ(T)：」ラベル
        /// </summary>
        private Label _fontSize_Label;

        /// <summary>
        /// 「フォント(F)：」ラベル
        /// </summary>
        private Label _fontName_Label;

        /// <summary>
        /// 「フォント(F)：」コンボボックス
        /// </summary>
        private ComboBoxEx _fontName_Control;

        /// <summary>
        /// コンポーネントコレクション
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionBasicControl ()
        {
            // Runs first so that Initialize can replace the AutoScaleMode that the designer code
            // sets to Font.
            InitializeComponent();
            // Sets AutoScaleMode to None, hooks Disposed and builds the grid; the grid build is
            // the first access to the control properties, so all the DLL reads happen here.
            Initialize();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// ロガー
        /// </summary>
        private ILog log
        {
            get
            {
                // The logger is created on first use and reused afterward; nothing in this class
                // clears _log.
                if (null == _log) {
                    // GetCurrentMethod is the getter itself, so DeclaringType is
                    // OptionBasicControl and the logger name is its full type name.
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        /// <summary>
        /// 共通設定で変更があるかを示すプロパティ
        /// </summary>
        public bool IsDataChanged
        {
            get
            {
                // Every change handler except the system-configuration one sets this to true, and
                // none of them sets it back to false, so clearing it is up to whoever reads it.
                return _isDataChanged;
            }
            set
            {
                _isDataChanged = value;
            }
        }

        /// <summary>
        /// 「構成変更(E)」ボタン
        /// </summary>
        public Button ConfigType_Edit
        {
            get
            {
                // Only created when Initialize_Layout adds the system-configuration row, and the
                // Click handler is attached once with it.
                if (null == _configType_Edit) {
                    _configType_Edit = new Button();
                    _configType_Edit.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.IDS_USER_CONFORM);
                    // Sets the font and sizes the button to its text, so this must come after Text
                    // is assigned.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Edit);

                    // The click opens the configuration dialog modally, then refills
                    // ConfigType_Control from GlobalConfigDLL.
                    _configType_Edit.Click += new EventHandler(_configType_Edit_Click);
                }
                return _configType_Edit;
            }
        }

        /// <summary>
        /// 「システム構成(S)：」ラベル
        /// </summary>
        public Label ConfigType_Label
        {
            get
            {
                if (null == _configType_Label) {
                    _configType_Label = new Label();
                    // The caption is two resource strings, the base text and its hotkey part,
                    // joined by LanguageResource.StringConnect.
                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.IDS_SYSTEM_CONFIG));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_SYSTEM_CONFIG_HOTKEY));
                    _configType_Label.Text = LanguageResource.StringConnect(strings);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Label);
                }
                return _configType_Label;
            }
        }

        /// <summary>
        /// 「システム構成(S)：」コンボボックス
        /// </summary>
        public ComboBoxEx ConfigType_Control
        {
            get
            {
                // This combo is a plain list of names; the selection maps back to the
                // configuration by name, not by index.
                if (null == _configType_Control) {
                    _configType_Control = new ComboBoxEx();
                    _configType_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Fills the items, selects the current name and attaches the change handler;
                    // on this first call no handler is attached yet, so the removal inside does
                    // nothing.
                    Reload_ConfigType_2_Control(_configType_Control);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Control);
                }
                return _configType_Control;
            }
        }

        /// <summary>
        /// 「復号方法：」ラベル
        /// </summary>
        public Label DecryptStyle_Label
        {
            get
            {
                // Its caption joins the decrypt-style text with the Status resource string.
                if (null == _decryptStyle_Label) {
                    _decryptStyle_Label = new Label();
                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_DECRYPT_STYLE));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Status));
                    _decryptStyle_Label.Text = LanguageResource.StringConnect(strings);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_decryptStyle_Label);
                }
                return _decryptStyle_Label;
            }
        }

        /// <summary>
        /// <Summary> 「解像度(X)：」ラベル <Summary>
        /// </summary>
        public Label XFireResolution_Label
        {
            get
            {
                if (null == this._xFireResolution_Label) {
                    this._xFireResolution_Label = new Label();

                    // Unlike the other labels, the hotkey suffix here is the literal "(X)" and not
                    // a resource string.
                    string label = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Resolution) + "(X)";
                    this._xFireResolution_Label.Text = label;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._xFireResolution_Label);
                }

                return this._xFireResolution_Label;
            }
        }

        /// <summary>
        /// 「解像度(X)：」コンボボックス
        /// </summary>
        public ComboBoxEx XFireResolution_ComboBox
        {
            get
            {
                // Read only when the support list has more than one entry, because
                // Initialize_Layout adds this row only then.
                if (null == this._xFireResolution_ComboBox) {
                    this._xFireResolution_ComboBox = new ComboBoxEx();
                    this._xFireResolution_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                    // 解像度 候補
                    int[] supports = GlobalConfigDLL.XFireResolution_Max_SupportList_Get();
                    // Items are boxed ints, so the later SelectedItem assignment matches by
                    // integer value; with supports {300, 600} and a current value of 600, the
                    // second item is selected.
                    foreach( int support in supports) {
                        this._xFireResolution_ComboBox.Items.Add(support);
                    }

                    // 解像度 値
                    this._xFireResolution_ComboBox.SelectedItem = GlobalConfigDLL.XFireResolution_Max_Get();

                    // 解像度 ｺﾝﾄﾛｰﾙ書式フォントを設定
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._xFireResolution_ComboBox);

                    // 解像度 値が変更された
                    this._xFireResolution_ComboBox.SelectedValueChanged += new EventHandler(_xFireResolution_ComboBox_SelectedValueChanged);
                }

                // The SelectedValueChanged handler is added after the initial selection, so
                // filling the list does not call XFireResolution_Max_Set or set IsDataChanged.
                return this._xFireResolution_ComboBox;
            }
        }

        /// <summary>
        /// 「ヘッド種類：」コンボボックス
        /// </summary>
        private ComboBoxEx PrintHeadMode_Control
        {
            get
            {
                // Built only when HeadSubType_Count_Get returns more than one, because
                // Initialize_Layout touches this property only in that case.
                if (null == _printHeadMode_Control) {
                    _printHeadMode_Control = new ComboBoxEx();
                    _printHeadMode_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // ヘッド種類候補
                    int headType_Count = GlobalConfigDLL.HeadSubType_Count_Get();
                    // Each item keeps the DLL index i as its Value, and that is what the handler
                    // sends back, not the combo position.
                    for (int i = 0; i < headType_Count; i++) {
                        string name;
                        // A name that cannot be read is logged and skipped, so positions and
                        // indices can differ: with three subtypes and index 1 failing, the items
                        // hold 0 and 2, and picking the second item sends 2.
                        if (!GlobalConfigDLL.HeadSubType_Name_Get(i, out name)) {
                            log.Error("error");
                            continue;
                        }
                        _printHeadMode_Control.Items.Add(new Value_vs_DisplayName(i, name));
                    }
                    // ヘッド種類 現在値
                    int headType_SelectedIndex = GlobalConfigDLL.HeadSubType_SelectedIndex_Get();
                    string name_;
                    // If the current index has no readable name, nothing is selected and the combo
                    // starts empty.
                    if (GlobalConfigDLL.HeadSubType_Name_Get(headType_SelectedIndex, out name_)) {
                        // A new item is passed, so this selects an existing entry only if
                        // Value_vs_DisplayName compares equal by its contents.
                        _printHeadMode_Control.SelectedItem = new Value_vs_DisplayName(headType_SelectedIndex, name_);
                    }

                    // Subscribed after the initial selection so that loading the current subtype
                    // does not call HeadSubType_SelectedIndex_Set.
                    _printHeadMode_Control.SelectedValueChanged += new EventHandler(_printHeadMode_Control_SelectedValueChanged);
                }
                return _printHeadMode_Control;
            }
        }

        /// <summary>
        /// 「ヘッド種類：」ラベル
        /// </summary>
        private Label PrintHeadMode_Label
        {
            get
            {
                if (null == _printHeadMode_Label) {
                    _printHeadMode_Label = new Label();
                    _printHeadMode_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Print_Head_Mode);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printHeadMode_Label);
                }
                return _printHeadMode_Label;
            }
        }

        /// <summary>
        /// 「単位：」コンボボックス
        /// </summary>
        private ComboBoxEx Unit_Control
        {
            get
            {
                // Units are listed in a fixed order: millimeter, centimeter, inch, dot and pixel.
                // Each item pairs the ELengthUnit value with its localized name.
                if (null == _unit_Control) {
                    _unit_Control = new ComboBoxEx();
                    _unit_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // 単位候補

                    ELengthUnit item;
                    // mm
                    item = ELengthUnit.Millimeter;
                    // Enum.Parse needs a member of EStringResourceId spelled exactly like the
                    // ELengthUnit member, for example "Millimeter". A missing name throws
                    // ArgumentException while the control is being built.
                    _unit_Control.Items.Add(new Value_vs_DisplayName(item, FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)System.Enum.Parse(typeof(EStringResourceId), item.ToString()))));
                    // cm
                    item = ELengthUnit.Centimeter;
                    _unit_Control.Items.Add(new Value_vs_DisplayName(item, FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)System.Enum.Parse(typeof(EStringResourceId), item.ToString()))));

                    // インチ
                    item = ELengthUnit.Inch;
                    _unit_Control.Items.Add(new Value_vs_DisplayName(item, FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)System.Enum.Parse(typeof(EStringResourceId), item.ToString()))));

                    // ドット
                    item = ELengthUnit.Dot;
                    _unit_Control.Items.Add(new Value_vs_DisplayName(item, FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)System.Enum.Parse(typeof(EStringResourceId), item.ToString()))));
                    // pixel
                    item = ELengthUnit.Pixel;
                    // The current-unit selection that follows calls LengthUnit_Get twice and
                    // builds its display name with the same Enum.Parse lookup. That lookup throws
                    // for any unit that has no matching EStringResourceId name.
                    _unit_Control.Items.Add(new Value_vs_DisplayName(item, FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)System.Enum.Parse(typeof(EStringResourceId), item.ToString()))));

                    // 現在値
                    _unit_Control.SelectedItem = new Value_vs_DisplayName(FirstConfigDLL.LengthUnit_Get(), FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)System.Enum.Parse(typeof(EStringResourceId), FirstConfigDLL.LengthUnit_Get().ToString())));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_unit_Control);

                    // Attached only after the current unit is selected, so building the control
                    // does not call LengthUnit_Set.
                    _unit_Control.SelectedValueChanged += new EventHandler(_unit_Control_SelectedValueChanged);
                }
                return _unit_Control;
            }
        }

        /// <summary>
        /// 「単位：」ラベル
        /// </summary>
        private Label Unit_Label
        {
            get
            {
                if (null == _unit_Label) {
                    _unit_Label = new Label();
                    _unit_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Unit);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_unit_Label);
                }
                return _unit_Label;
            }
        }

        /// <summary>
        /// 言語種類を文字列に変換する
        /// </summary>
        /// <param name="curValue">言語種類</param>
        /// <returns>文字列</returns>
        private string LanguageType2String (ELanguageType curValue)
        {
            // Unknown language types are logged and return an empty string, so their combo item
            // would show a blank name.
            string ret = string.Empty;
            switch (curValue) {
            case ELanguageType.English:
                ret = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.English);
                break;
            case ELanguageType.Japanese:
                ret = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.IDS_JAPANESE);
                break;
            default:
                this.log.Error("curValue = " + curValue);
                break;
            }
            return ret;
        }

        /// <summary>
        /// 「言語：」コンボボックス
        /// </summary>
        private ComboBoxEx Language_Control
        {
            get
            {
                // Only English and Japanese are offered; the current language is selected by
                // rebuilding an item with the same value and name.
                if (null == _language_Control) {
                    _language_Control = new ComboBoxEx();
                    _language_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // 言語候補

                    ELanguageType item;
                    // 英語
                    item = ELanguageType.English;
                    _language_Control.Items.Add(new Value_vs_DisplayName(item, LanguageType2String(item)));

                    // 日本語
                    item = ELanguageType.Japanese;
                    _language_Control.Items.Add(new Value_vs_DisplayName(item, LanguageType2String(item)));

                    // 現在値
                    item = FirstConfigDLL.LanguageType_Get();
                    // Pushes the stored language to Command_CommonDLL with the same arguments that
                    // the change handler uses, so both sides agree before any edit.
                    Command_CommonDLL.LanguageType_Set(item, 1000, IntPtr.Zero);
                    // If LanguageType_Get returns a type other than the two listed, the new item
                    // has an empty name and matches neither entry, so nothing is selected.
                    _language_Control.SelectedItem = new Value_vs_DisplayName(item, LanguageType2String(item));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_language_Control);

                    // Attached after the initial selection, so reading the current language does
                    // not call FirstConfigDLL.LanguageType_Set.
                    _language_Control.SelectedValueChanged += new EventHandler(_language_Control_SelectedValueChanged);
                }
                return _language_Control;
            }
        }

        /// <summary>
        /// 「言語：」ラベル
        /// </summary>
        private Label Language_Label
        {
            get
            {
                if (null == _language_Label) {
                    _language_Label = new Label();
                    _language_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Language);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_language_Label);
                }
                return _language_Label;
            }
        }

        /// <summary>
        /// ﾌｫﾝﾄｻｲｽﾞ(T)：ナベリックコントロール
        /// </summary>
        private NumericUpDown FontSize_Control
        {
            get
            {
                // Shows two decimal places; Minimum and Maximum are not set here, so
                // NumericUpDown's defaults apply.
                if (null == _fontSize_Control) {
                    _fontSize_Control = new NumericUpDown();
                    _fontSize_Control.DecimalPlaces = 2;
                    _fontSize_Control.TextAlign = HorizontalAlignment.Center;
                    // The stored float size is converted to decimal and applied through
                    // StaticHelper before ValueChanged is hooked, so loading it does not mark the
                    // data changed.
                    StaticHelper.NumericUpDown_SetValue(_fontSize_Control, (decimal)FirstConfigDLL.FontSize_Get());
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fontSize_Control);
                    _fontSize_Control.ValueChanged += new EventHandler(_fontSize_Control_ValueChanged);
                }
                return _fontSize_Control;
            }
        }

        /// <summary>
        /// 「ﾌｫﾝﾄｻｲｽﾞ(T)：」ラベル
        /// </summary>
        private Label FontSize_Label
        {
            get
            {
                if (null == _fontSize_Label) {
                    _fontSize_Label = new Label();
                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Font));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_SIZE_HOTKEY));
                    _fontSize_Label.Text = LanguageResource.StringConnect(strings);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fontSize_Label);
                }
                return _fontSize_Label;
            }
        }

        /// <summary>
        /// 「フォント(F)：」ラベル
        /// </summary>
        private Label FontName_Label
        {
            get
            {
                if (null == _fontName_Label) {
                    _fontName_Label = new Label();
                    List<string> strings = new List<string>();
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Font));
                    strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_FONT_NAME_HOTKEY));
                    _fontName_Label.Text = LanguageResource.StringConnect(strings);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fontName_Label);
                }
                return _fontName_Label;
            }
        }

        /// <summary>
        /// 「フォント(F)：」コンボボックス
        /// </summary>
        private ComboBoxEx FontName_Control
        {
            get
            {
                // Lists every installed font family by name, in the order
                // InstalledFontCollection.Families returns them.
                if (null == _fontName_Control) {
                    _fontName_Control = new ComboBoxEx();
                    _fontName_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // インスタンスのフォントを設定
                    InstalledFontCollection fonts = new InstalledFontCollection();

                    // インスタンスのフォントから、フォント名を取得
                    foreach (FontFamily family in fonts.Families) {
                        _fontName_Control.Items.Add(family.Name);
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_fontName_Control);
                    // The stored font name is matched as a string; if that font is not installed,
                    // nothing is selected.
                    _fontName_Control.SelectedItem = FirstConfigDLL.FontName_Get();

                    // Hooked after the initial selection, so only a user change writes
                    // FontName_Set.
                    _fontName_Control.SelectedValueChanged += new EventHandler(_fontName_Control_SelectedValueChanged);
                }
                return _fontName_Control;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize ()
        {
            // ﾊﾟﾗﾒｰﾀの自動拡張を無効にする
            AutoScaleMode = AutoScaleMode.None;

            // アンロードイベントの登録
            Disposed += new EventHandler(OptionBasicControl_Disposed);

            // レイアウトの初期化
            Initialize_Layout();
        }

        /// <summary>
        /// OptionBasicControlのDisposedイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionBasicControl_Disposed (object sender, EventArgs e)
        {
        }

        /// <summary>
        /// レイアウトの初期化
        /// </summary>
        private void Initialize_Layout ()
        {
            // A three-column grid. Each label takes one cell, and its control passes 2, 1; the
            // system-configuration row instead adds three single-cell items (label, combo,
            // button).
            GridLayout layout_grid_all = new GridLayout(this, 3);
            layout_grid_all.SetMargins(8, 8, 8, 8);
            layout_grid_all.SetSpacing(4, 4);

            GridData data;

            // Rows appear in the order their items are added here: font, font size, language,
            // unit, then the optional rows.
            data = new GridData(FontName_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
            data.Layout = layout_grid_all;

            // Each property getter used here creates its control on first use, so this layout code
            // is what builds and fills the controls.
            data = new GridData(FontName_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2, 1);
            data.Layout = layout_grid_all;

            data = new GridData(FontSize_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
            data.Layout = layout_grid_all;

            data = new GridData(FontSize_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2, 1);
            data.Layout = layout_grid_all;

            data = new GridData(Language_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
            data.Layout = layout_grid_all;

            data = new GridData(Language_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2, 1);
            data.Layout = layout_grid_all;

            data = new GridData(Unit_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
            data.Layout = layout_grid_all;

            data = new GridData(Unit_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2, 1);
            data.Layout = layout_grid_all;

            // ヘッド種類が複数ある場合
            if (1 < GlobalConfigDLL.HeadSubType_Count_Get()) {
                // With one subtype or none there is nothing to choose, so neither the row nor its
                // controls are created.
                data = new GridData(PrintHeadMode_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
                data.Layout = layout_grid_all;

                data = new GridData(PrintHeadMode_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2, 1);
                data.Layout = layout_grid_all;
            }

            // 解像度の候補が複数ある場合
            if (1 < GlobalConfigDLL.XFireResolution_Max_SupportList_Get().Length) {
                // The support list is read here and again inside XFireResolution_ComboBox, so each
                // DLL call happens twice when this row is shown.
                data = new GridData(this.XFireResolution_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
                data.Layout = layout_grid_all;

                data = new GridData(this.XFireResolution_ComboBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2, 1);
                data.Layout = layout_grid_all;
            }

            // 重要設定でメディア種類を扱わない場合
            if (false == GlobalConfigDLL.DPConfig_MediaTypeOnImportantSetting_Get()) {
                // This row, with its edit button, is shown only when
                // GlobalConfigDLL.DPConfig_MediaTypeOnImportantSetting_Get returns false.
                data = new GridData(ConfigType_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
                data.Layout = layout_grid_all;

                data = new GridData(ConfigType_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
                data.Layout = layout_grid_all;

                data = new GridData(ConfigType_Edit, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true);
                data.Layout = layout_grid_all;
            }

            // Must come after every item is added, because the preferred size is computed from the
            // items then in the grid.
            Size = layout_grid_all.PreferredContainerSize;
        }

        /// <summary>
        /// 「構成変更(E)」ボタンClickイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _configType_Edit_Click (object sender, EventArgs e)
        {
            // ストリング文字列を取得するために使用
            List<string> strings = new List<string>();
            // The dialog title joins the Option, Status and user-conform resource strings.
            strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Option));
            strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.Status));
            strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)EStringResourceId.IDS_USER_CONFORM));

            // The using block disposes the dialog once it closes, after the combo has been
            // reloaded.
            using (OneSubControlForm dialog = new OneSubControlForm(LanguageResource.StringConnect(strings), new ConfigTypeEditControl())) {
                // ShowDialog blocks until the dialog closes, so the reload below sees whatever the
                // dialog changed in GlobalConfigDLL.
                dialog.ShowDialog(this);

                // コンボボックスを再読込
                Reload_ConfigType_2_Control(this.ConfigType_Control);
            }
        }

        /// <summary>
        /// <Summary> システム構成(S)：ｺﾝﾎﾞﾎﾞｯｸｽを再読込 <Summary>
        /// </summary>
        /// <param name="configType_Control">システム構成(S)：ｺﾝﾎﾞﾎﾞｯｸｽ</param>
        private void Reload_ConfigType_2_Control (ComboBoxEx configType_Control)
        {
            // 値が変更された のｲﾍﾞﾝﾄを解除し、ｺﾝﾎﾞﾎﾞｯｸｽのｱｲﾃﾑをｸﾘｱ後、再度, 値が変更された イベントハンドラを設定
            configType_Control.SelectedIndexChanged -= new EventHandler(_configType_Control_SelectedValueChanged);
            // The handler is removed first so that clearing and reselecting do not call
            // ConfigType_Current_Name_Set with a null or old name. Removing with a new delegate
            // works because delegates compare equal by target and method.
            configType_Control.Items.Clear();

            // The supported names are read by index from 0 to count-1; with a count of 0 the list
            // stays empty.
            int count = GlobalConfigDLL.ConfigType_Support_Count_Get();
            for (int i = 0; i < count; i++)
            {
                string name = GlobalConfigDLL.ConfigType_Support_Name_Get(i);
                configType_Control.Items.Add(name);
            }
            // Selection is by name; a current name that is not in the list leaves nothing
            // selected.
            configType_Control.SelectedItem = GlobalConfigDLL.ConfigType_Current_Name_Get();

            // Hooked to SelectedIndexChanged, and only after the removal above, so repeated
            // reloads never attach it twice.
            configType_Control.SelectedIndexChanged += new EventHandler(_configType_Control_SelectedValueChanged);
        }

        /// <summary>
        /// <Summary> システム構成(S)：ｺﾝﾎﾞﾎﾞｯｸｽ値が変更されたイベントハンドラ <Summary>
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントデータを格納しているEventArgs</param>
        private void _configType_Control_SelectedValueChanged (object sender, EventArgs e)
        {
            // Sends the selected name as a string; IsDataChanged is left untouched here.
            GlobalConfigDLL.ConfigType_Current_Name_Set(ConfigType_Control.SelectedItem as string);
        }

        /// <summary>
        /// 「解像度(X)：」コンボボックス値が変更された イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントデータを格納しているEventArgs</param>
        private void _xFireResolution_ComboBox_SelectedValueChanged (object sender, EventArgs e)
        {
            // Unboxes the selected int that was added from the support list.
            GlobalConfigDLL.XFireResolution_Max_Set((int)this.XFireResolution_ComboBox.SelectedItem);
            // Marks the tab changed; the value has already been written by the line above.
            this.IsDataChanged = true;
        }

        /// <summary>
        /// 「ヘッド種類：」値が変更されたイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _printHeadMode_Control_SelectedValueChanged (object sender, EventArgs e)
        {
            // Sends the DLL index stored in the item, which can differ from SelectedIndex when
            // names were skipped during filling.
            if (false == GlobalConfigDLL.HeadSubType_SelectedIndex_Set((int)((sender as ComboBoxEx).SelectedItem as Value_vs_DisplayName).Value)) {
                log.Error("AT_SetCurrentPrintHeadMode(...) failure.");
            }

            // Set even when the DLL call fails; the failure is only logged.
            IsDataChanged = true;
        }

        /// <summary>
        /// 「単位：」値が変更されたイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _unit_Control_SelectedValueChanged (object sender, EventArgs e)
        {
            // Casts the stored Value back to ELengthUnit and writes it at once; nothing else in
            // this class caches the unit.
            FirstConfigDLL.LengthUnit_Set((ELengthUnit)(Unit_Control.SelectedItem as Value_vs_DisplayName).Value);
            IsDataChanged = true;
        }

        /// <summary>
        /// 「言語：」値が変更されたイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _language_Control_SelectedValueChanged (object sender, EventArgs e)
        {
            // The item Value holds the ELanguageType that was added in Language_Control.
            ELanguageType languageType = (ELanguageType)(Language_Control.SelectedItem as Value_vs_DisplayName).Value;
            // Saves the language first, then pushes it to Command_CommonDLL with the same
            // arguments used when the control was built.
            FirstConfigDLL.LanguageType_Set(languageType);

            Command_CommonDLL.LanguageType_Set(languageType, 1000, IntPtr.Zero);

            IsDataChanged = true;
        }

        /// <summary>
        /// Called whenever the numeric value changes, including typed values once they are
        /// committed.
        /// </summary>
        private void _fontSize_Control_ValueChanged (object sender, EventArgs e)
        {
            // The decimal is narrowed to float, so 10.50 is stored as 10.5f.
            FirstConfigDLL.FontSize_Set((float)FontSize_Control.Value);

            IsDataChanged = true;
        }

        /// <summary>
        /// 「フォント(F)：」コンボボックス値が変更された イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントデータを格納しているEventArgs</param>
        private void _fontName_Control_SelectedValueChanged (object sender, EventArgs e)
        {
            // SelectedItem is the family-name string added from InstalledFontCollection, so
            // ToString returns that name.
            FirstConfigDLL.FontName_Set(_fontName_Control.SelectedItem.ToString());

            // Like the other handlers, it marks the tab changed after the value is saved.
            IsDataChanged = true;
        }

        /// <summary>
        /// 後始末に使用されるリソースを解放する。
        /// </summary>
        /// <param name="disposing">管理リソースを破棄する場合はtrue。破棄しない場合はfalse。</param>
        protected override void Dispose ( bool disposing )
        {
            // The components container is the one InitializeComponent creates; the controls made
            // by the properties are disposed as children of the base control.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。
        ///  このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent ()
        {
            // 
            // OptionBasicControl
            // 
            this.components = new System.ComponentModel.Container();
            // Replaced by AutoScaleMode.None in Initialize, which runs right after this method.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #endregion Methods
    }
}
