/*
 * Builds a modal About dialog that shows a logo, a two-column list of label and value rows, and a
 * Close button. The constructor runs the designer setup first and then Initialize, which applies
 * localized text and font and builds the layout. Each control is created lazily by its property
 * the first time it is read, so building the layout is what creates the controls. Reading
 * Control_InfoList also queries board password info, the software version and the firmware
 * versions through the DLL wrappers. If the password query fails, a message box appears and those
 * rows are left out, and the firmware version rows appear only when their query succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Common.Other;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    public class AboutForm : Form
    {
        #region const define
        #endregion


        #region private define
        /// <summary>
        /// Cached logger, created on first use through the log property.
        /// </summary>
        private ILog _log = null;

        #endregion
        #region private==>property
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here returns the property getter, so the logger is named
                    // after the type that declares it.
                    string loggerName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because Initialize then overwrites the designer's
        /// placeholder Text and the form size it set.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Method
        private void Initialize()
        {
            Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.About);
            StartPosition = FormStartPosition.CenterParent;

            // The font is set before Initialize_Layout, which computes the form size from the
            // layout's preferred size.
            Font = GlobalOption.Instance.Font;
            MaximizeBox = false;
            MinimizeBox = false;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // Single-column grid for the whole form; the logo, the info list and the Close button
            // are attached to it in that order.
            GridLayout gridLayoutTemp = new GridLayout(this, 1);
            gridLayoutTemp.SetMargins(8, 8, 8, 8);
            gridLayoutTemp.SetSpacing(8, 8);
            new GridData(LogoControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false) { Layout = gridLayoutTemp };

            // Reading Control_InfoList here builds the list, which runs the board queries and may
            // show the failure message box before the form appears.
            new GridData(Control_InfoList, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false, false) { Layout = gridLayoutTemp };

            new GridData(Button_Close, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false) { Layout = gridLayoutTemp };

            // The form size is taken from the layout after all three controls are attached, which
            // replaces the designer's ClientSize.
            this.Size = gridLayoutTemp.PreferredContainerSize;
        }
        #endregion


        #region component
        private Button _button_Close;
        public Button Button_Close
        {
            get
            {
                if (_button_Close == null)
                {
                    _button_Close = new Button();

                    // With DialogResult set, a click closes the form when it is shown with
                    // ShowDialog and returns OK, so no click handler is needed.
                    _button_Close.DialogResult = DialogResult.OK;
                    _button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Close);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                }
                return _button_Close;
            }
        }

        private LogoControl _logoControl;
        public LogoControl LogoControl
        {
            get
            {
                if (_logoControl == null)
                {
                    _logoControl = new LogoControl();
                }
                return _logoControl;
            }
        }

        private UserControl _control_InfoList;
        public UserControl Control_InfoList
        {
            get
            {
                if (_control_InfoList == null)
                {
                    _control_InfoList = new UserControl();

                    // Two-column grid: each info entry adds a right-aligned label ending in a
                    // colon, then a left-aligned value.
                    GridLayout gridLayoutTemp = new GridLayout(_control_InfoList, 2);
                    gridLayoutTemp.SetMargins(8, 8, 8, 8);
                    gridLayoutTemp.SetSpacing(8, 8);

                    List<string[]> infoList = InfoList_Get();
                    foreach (string[] oneInfo in infoList)
                    {
                        // Null entries and entries with fewer than two strings are skipped, and
                        // any strings after the first two are ignored.
                        if (oneInfo == null || oneInfo.Length < 2) continue;

                        Label lableTemp = new Label();
                        lableTemp.TextAlign = ContentAlignment.MiddleRight;
                        lableTemp.Text = oneInfo[0] + ":";
                        GlobalOption.Instance.SetFont_AdjustControlSize(lableTemp);
                        new GridData(lableTemp, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, false, false) { Layout = gridLayoutTemp };

                        Label valueTemp = new Label();
                        valueTemp.TextAlign = ContentAlignment.MiddleLeft;
                        valueTemp.Text = oneInfo[1];
                        GlobalOption.Instance.SetFont_AdjustControlSize(valueTemp);
                        // Only the value cell passes true for the first flag; the label cell
                        // passes false for both.
                        new GridData(valueTemp, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gridLayoutTemp };
                    }

                    // The size is fixed once, after every row is added; an empty info list leaves
                    // a control sized only by its margins.
                    _control_InfoList.Size = gridLayoutTemp.PreferredContainerSize;
                }
                return _control_InfoList;
            }
        }
        /// <summary>
        /// Rows appear in this order: password information, then the software date, then the
        /// firmware versions.
        /// </summary>
        private List<string[]> InfoList_Get()
        {
            List<string[]> retVal = new List<string[]>();

            AddInfoList_BoardPasswordInfo(retVal);

            AddInfoList_SoftwareVersion(retVal);
            AddInfoList_FirmwareVersion(retVal);

            return retVal;
        }

        private void AddInfoList_FirmwareVersion(List<string[]> infoList)
        {
            SFirmwareVersion firmwareVersion = new SFirmwareVersion();
            List<string> oneInfo_firmwareVersion =new List<string>();

            // If this query fails, the three version rows are left out, but the head board type
            // row below is still added.
            if (Command_CommonDLL.FirmwareVersion_Get(ref firmwareVersion))
            {
                oneInfo_firmwareVersion.Clear();
                oneInfo_firmwareVersion.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__MAINTAIN_AtherPage));
                // X4 prints the value as four uppercase hex digits, so 418 becomes "Ver 01A2".
                oneInfo_firmwareVersion.Add("Ver " + firmwareVersion.motion.ToString("X4"));
                infoList.Add(oneInfo_firmwareVersion.ToArray());

                oneInfo_firmwareVersion.Clear();
                oneInfo_firmwareVersion.Add(Head_Board_2_String());
                oneInfo_firmwareVersion.Add("Ver " + firmwareVersion.head.ToString("X4"));
                infoList.Add(oneInfo_firmwareVersion.ToArray());

                oneInfo_firmwareVersion.Clear();
                oneInfo_firmwareVersion.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_Board));
                oneInfo_firmwareVersion.Add("Ver " + firmwareVersion.main.ToString("X4"));
                infoList.Add(oneInfo_firmwareVersion.ToArray());
            }

            // This row is always added; its value is the raw head board type in four hex digits,
            // without the "Ver" prefix.
            oneInfo_firmwareVersion.Clear();
            oneInfo_firmwareVersion.Add(Head_Board_2_String() + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__COMMON_RealValue) + ")");
            ushort HeadBoardType =  Command_CommonDLL.HeadBoardType_Get();
            oneInfo_firmwareVersion.Add(HeadBoardType.ToString("X4"));
            infoList.Add(oneInfo_firmwareVersion.ToArray());
        }
        /// <summary>
        /// Joins the localized "head board" and "2" strings through LanguageResource.StringConnect
        /// into one label.
        /// </summary>
        private string Head_Board_2_String()
        {
            return LanguageResource.StringConnect(new List<string>()
			{
				FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__Head_board),
				FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__2_part),
			});
        }
        private void AddInfoList_SoftwareVersion(List<string[]> infoList)
        {
            List<string> oneInfo_SoftwareVersion = new List<string>();
            oneInfo_SoftwareVersion.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__CombinationDll_Version));

            // The entry assembly's file version is turned into a date by StaticHelper, so this row
            // shows a date such as "Ver 2020-01-31" and not a version number.
            DateTime date = StaticHelper.FileVersion2DateTime(FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion);
            oneInfo_SoftwareVersion.Add("Ver " + date.ToString("yyyy-MM-dd"));
            infoList.Add(oneInfo_SoftwareVersion.ToArray());
        }
        private string IDStr_Of_Main_Board_ID()
        {
            return LanguageResource.StringConnect(new List<string>()
			{
				FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Main_Board),
				FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Id),
			});	
        }
        private string IDStr_Of_User_Id()
        {
            return LanguageResource.StringConnect(new List<string>()
			                                      {
			                                      	FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__Machine_User),
			                                      	FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Id),
			                                      });
        }
        private void AddInfoList_BoardPasswordInfo(List<string[]> infoList)
        {
            SPasswordInfoALL passwordInfo;
            // On failure the message box is owned by this form, and the method returns before
            // adding any password rows.
            if (!BoardInfoDLL.PasswordInfo_Get(out passwordInfo))
            {
                MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId_CreateCommand_FAILED), "Tip");
                return;
            }

            List<string> oneInfo = null;

            oneInfo = new List<string>();
            oneInfo.Add(IDStr_Of_Main_Board_ID());
            oneInfo.Add(passwordInfo.boardId.ToString());
            infoList.Add(oneInfo.ToArray());

            oneInfo = new List<string>();
            oneInfo.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__Format_Time));
            // The format date is shown as eight hex digits, so 0x12AB becomes "000012AB".
            oneInfo.Add(passwordInfo.formatDate.ToString("X8"));
            infoList.Add(oneInfo.ToArray());

            // The smaller of the two available-hour counters is shown. Only when that minimum
            // equals 0xFFFFFFFE exactly is the localized "Unlimited" shown. With 120 and 300 the
            // value is "120, (120,300)".
            uint _time = Math.Min(passwordInfo.availableHour_1, passwordInfo.availableHour_2);

            oneInfo = new List<string>();
            // This list of label parts is reused for the next row after a Clear.
            List<string> oneInfo_ValueSum = new List<string>();
            oneInfo_ValueSum.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__Max_Use));
            oneInfo_ValueSum.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Time));
            oneInfo.Add(LanguageResource.StringConnect(oneInfo_ValueSum) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Hour) + ")");
            string value = null;
            if (_time != 0xFFFFFFFEu)
            {
                value = _time.ToString() + ", (" + passwordInfo.availableHour_1 + "," + passwordInfo.availableHour_2 + ")";
            }
            else
            {
                value = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Unlimited));
            }
            oneInfo.Add(value);
            infoList.Add(oneInfo.ToArray());


            oneInfo = new List<string>();
            oneInfo_ValueSum.Clear();
            oneInfo_ValueSum.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringResourceId__Hight_Use));
            oneInfo_ValueSum.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Time));
            oneInfo.Add(LanguageResource.StringConnect(oneInfo_ValueSum) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Hour) + ")");
            // Despite the name, this holds fractional hours: 12 hours and 30 minutes give 12.5,
            // shown as "12.50".
            float _minutes = (float)passwordInfo.usedHour + (float)passwordInfo.usedMinute / 60.0f;
            oneInfo.Add(_minutes.ToString("0.00"));
            infoList.Add(oneInfo.ToArray());

            oneInfo = new List<string>();
            oneInfo.Add(IDStr_Of_User_Id());
            // The user id is cast to int and shown in decimal.
            oneInfo.Add(((int)passwordInfo.userId).ToString());
            infoList.Add(oneInfo.ToArray());
        }
        #endregion

        #region designer
        private IContainer components = null;

        /// <summary>
        /// Designer dispose pattern: the components container is disposed only when disposing is
        /// true and the container exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults; the Text and the size set here are replaced by Initialize and
        /// Initialize_Layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Name = "AboutForm";
            this.Text = "AboutForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
