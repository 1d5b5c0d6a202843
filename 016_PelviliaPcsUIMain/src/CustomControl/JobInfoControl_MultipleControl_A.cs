/*
 * Shows figures for the first selected print job as a two-column table of title and value labels.
 * A selection-change event from the job list manager sets the watched job, and a one-second timer
 * hands UpdateJobInfo to the UI thread. UpdateJobInfo rebuilds the rows from GetContentList and
 * writes each value into ControlList by index, so row order and label order must stay the same.
 * When a value no longer fits its label, the whole table is built again. The Disposed handler
 * removes the subscriptions and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.CustomSourceGrid;
using Pelvilia.Common.Timer;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public partial class JobInfoControl_MultipleControl_A : UserControl
    {
        #region 构造函数
        public JobInfoControl_MultipleControl_A()
        {
            InitializeComponent();
            this.Initialize();
        }
        private void Initialize()
        {
            this.AutoScaleMode = AutoScaleMode.None;         //自适应模式
            this.BackColor = Color.Transparent;
            // Load and Disposed are both hooked here; the Disposed handler undoes them together
            // with the manager subscription.
            this.Load += JobInfoControl_Load;
            this.Disposed += JobInfoControl_Disposed;
            // The manager is a singleton, so this subscription keeps the control reachable until
            // the Disposed handler removes it.
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            // The labels are built before the timer starts, so the first tick finds ControlList
            // already filled.
            this.Initialize_Layout();
            this.Initialize_Timer();
        }
        #endregion
        #region 构造函数2

        void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // The list is handed on as is; the setter reduces it to its first element or to null.
            this.AllSelectedPreviewElement = e.SelectedJobElement;
        }

        private void JobInfoControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= JobInfoControl_Load;
            this.Disposed -= JobInfoControl_Disposed;
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            // Unhooking, stopping and nulling the timer means no further ticks reach a disposed
            // control.
            if (_timer != null)
            {
                _timer.Elapsed -= timer_Elapsed;
                _timer.Stop();
                _timer = null;
            }
        }
        private void JobInfoControl_Load(object sender, EventArgs e)
        {
        }
        private TimerIgnoreRunTime _timer;
        private void Initialize_Timer()
        {
            // AutoReset true makes the timer fire again every 1000 ms until Stop is called.
            _timer = new TimerIgnoreRunTime()
            {
                Interval_Milliseconds = 1000,
                AutoReset = true
            };
            _timer.Elapsed += timer_Elapsed;
            _timer.Start();
        }
        /// <summary>
        /// The event args come from System.Timers, so this handler does not touch the labels and
        /// passes the work on to the UI-thread helper.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.UpdateJobInfo_InUIThread();
        }

        /// <summary>
        /// Gives two column descriptors, "Title" then "Content", each with null for the other two
        /// arguments.
        /// </summary>
        private List<ColumnProperty> CreateColumnList()
        {
            List<ColumnProperty> columnList = new List<ColumnProperty>();
            ColumnProperty column = new ColumnProperty("Title", null, null);
            columnList.Add(column);
            column = new ColumnProperty("Content", null, null);
            columnList.Add(column);
            return columnList;
        }

        #endregion
        #region 公用属性
        private PrintJobElement _selectedPreviewElement_Single = null;
        /// <summary>
        /// Write-only: a null or empty list clears the selection, and otherwise only the first job
        /// is kept.
        /// </summary>
        public List<PrintJobElement> AllSelectedPreviewElement
        {
            set
            {
                if ( value != null && value.Count > 0)
                {
                    this.SelectedPreviewElement_Single = value[0];
                }
                else
                {
                    this.SelectedPreviewElement_Single = null;
                }
            }
        }

        public PrintJobElement SelectedPreviewElement_Single
        {
            get { return _selectedPreviewElement_Single; }
            set
            {
                // Setting the same job again returns early, so its NeedRefresh handler is never
                // added twice.
                if (_selectedPreviewElement_Single == value)
                {
                    return;
                }
                // The old job is unhooked before the field changes, so it no longer calls into
                // this control.
                if (_selectedPreviewElement_Single != null)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh -= _selectedPreviewElement_Single_Event_NeedRefresh;
                }
                _selectedPreviewElement_Single = value;
                if (_selectedPreviewElement_Single != null)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh += _selectedPreviewElement_Single_Event_NeedRefresh;
                }
            }
        }

        void _selectedPreviewElement_Single_Event_NeedRefresh(object sender, EventArgs e)
        {
        }
        #endregion

        #region 更新Job信息，1s
        /// <summary>
        /// BeginInvoke_Custom queues the update on this control's thread and returns without
        /// waiting for it.
        /// </summary>
        private void UpdateJobInfo_InUIThread()
        {
            //需要保证该控件已经实例化且加入到主窗体上
            StaticHelper.BeginInvoke_Custom(this, (MethodInvoker)delegate
            {
                this.UpdateJobInfo();
            });
        }
        #endregion
        /// <summary>
        /// A one-column grid holding only the center control; UpdateJobInfo calls this again after
        /// disposing the old center control, which must be Controls[0].
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 1);
            new GridData(this.CreateCenterControl(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, true) { Layout = layout };
        }
        private Control CreateCenterControl()   //创建中部控件
        {
            UserControl centerControl = new UserControl();
            // Two columns per row: title label and value label, followed by a 1-pixel separator
            // whose last two arguments (2, 1) make it span both columns.
            GridLayout centerLayout = new GridLayout(centerControl, 2);
            centerLayout.SetMargins(8, 8, 8, 8);
            centerLayout.SetSpacing(8, 6);

            List<RowContentProperty> contentList = this.GetContentList();
            foreach (RowContentProperty rowContent in contentList)
            {
                // A row with fewer than two entries gets no labels, which would shift the indexes
                // that UpdateJobInfo relies on; every getter in GetContentList returns two.
                if (rowContent.RowContent.Count >= 2)
                {
                    // 左边列
                    Label label1 = new Label();
                    label1.TextAlign = ContentAlignment.MiddleRight;
                    // A title that is not a string gives null from "as", and the label then shows
                    // only ":".
                    label1.Text = (rowContent.RowContent[0] as string) + ":";
                    this.SetFont_AdjustControlSize(label1);
                    new GridData(label1, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, false, false) { Layout = centerLayout };

                    // 右边列
                    Label label2 = new Label();
                    label2.TextAlign = ContentAlignment.MiddleLeft;
                    label2.Text = rowContent.RowContent[1] as string;
                    this.SetFont_AdjustControlSize(label2);
                    new GridData(label2, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false) { Layout = centerLayout };
                    // Only value labels are stored, in row order, because only values change on
                    // each tick.
                    this.ControlList.Add(label2);
                    // 底边分隔栏
                    new GridData(new UserControl() { Size = new Size(1, 1), BackColor = Color.FromArgb(182, 202, 213), }, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false, 2, 1) { Layout = centerLayout };
                }
            }
            // The size is taken from the texts present now. UpdateJobInfo makes the layout again
            // when a later text no longer fits.
            centerControl.Size = centerLayout.PreferredContainerSize;

            return centerControl;
        }

        /// <summary>
        /// Size.Empty places no limit on the preferred size, so the label becomes exactly as wide
        /// as its text is now.
        /// </summary>
        private void SetFont_AdjustControlSize(Control control)
        {
            control.Font = this.CustomFont;
            control.Size = control.GetPreferredSize(Size.Empty);
        }
        /// <summary>
        /// One font per instance, created on first use and shared by every label in the table.
        /// </summary>
        private Font _customFont;
        public Font CustomFont
        {
            get
            {
                if (_customFont == null)
                {
                    _customFont = new Font("黑体", 10f, FontStyle.Regular);
                }
                return this._customFont;
            }
        }

        private List<Label> _controlList;
        public List<Label> ControlList
        {
            get
            {
                if (this._controlList == null)
                {
                    this._controlList = new List<Label>();
                }
                return this._controlList;
            }
        }

        /// <summary>
        /// Runs on the UI thread once a second; the loop stops at the shorter of the two lists, so
        /// a count mismatch cannot throw.
        /// </summary>
        private void UpdateJobInfo()
        {
            List<RowContentProperty> contentList = this.GetContentList();
            for (int i = 0; i < contentList.Count && i < this.ControlList.Count; i++)
            {
                RowContentProperty rowContent = contentList[i];
                if (rowContent.RowContent.Count >= 2)
                {
                    this.ControlList[i].Text = rowContent.RowContent[1] as string;
                }
            }
            // A text that has outgrown its label makes the layout again, which sizes every label
            // and the container to their texts.
            if (this.ControlList.Exists(label => label.GetPreferredSize(Size.Empty).Width > label.Width))
            {
                // Disposing the old center control takes it off this control; the list is cleared
                // before the rebuild because CreateCenterControl appends new labels, and old
                // entries would otherwise keep the low indexes.
                this.Controls[0].Dispose();
                this.ControlList.Clear();
                this.Initialize_Layout();
            }
        }

        /// <summary>
        /// Print time comes first because it refreshes PrintUsedTime_ms, which the efficiency and
        /// rest-time rows then read in the same pass.
        /// </summary>
        private List<RowContentProperty> GetContentList()
        {
            return new List<RowContentProperty>
            {
                this.GetJobInfo_PrintTime(),
                this.GetJobInfo_Area(),
                this.GetJobInfo_Length(),
                this.GetJobInfo_Efficiency(),
                this.GetJobInfo_RestTime(),
            };
        }

        /// <summary>
        /// While printing, the printed area is width_mm/1000 × height_mm/1000 (region if enabled) ×
        /// progress/100 × both copy counts, divided by the minutes used, with at least 0.01 minutes
        /// to avoid dividing by zero. Example: region 2000×1000 mm, progress 50, copies 1×1, 600000
        /// ms: 2 m² × 0.5 = 1 m², over 10 min gives 0.1 per minute, shown as "6" per hour.
        /// </summary>
        private RowContentProperty GetJobInfo_Efficiency()
        {
            string efficiency = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                efficiency = "";
            }
            else
            {
                if (this.SelectedPreviewElement_Single.JobPrintingType == JobPrintingType.Printing)
                {
                    decimal area = 0;
                    SRegionConfig region = this.SelectedPreviewElement_Single.RegionConfig;
                    if (region.enable)
                    {
                        area = (decimal)region.width_mm / 1000m * ((decimal)region.height_mm / 1000m);
                    }
                    else
                    {
                        area = (decimal)this.SelectedPreviewElement_Single.JobInfo_Width_mm / 1000m * ((decimal)this.SelectedPreviewElement_Single.JobInfo_Height_mm / 1000m);
                    }
                    SCopyConfig copyConfig = this.SelectedPreviewElement_Single.CopyConfig;
                    area *= (decimal)this.SelectedPreviewElement_Single.PrintingProgress / 100m * (decimal)copyConfig.xCopyCount * (decimal)copyConfig.yCopyCount;
                    decimal minutes = (decimal)this.SelectedPreviewElement_Single.PrintUsedTime_ms / 1000m / 60m;
                    area /= Math.Max(minutes, 0.01M);
                    // The per-minute rate is stored on the job, so once printing stops the last
                    // computed value is still shown.
                    this.SelectedPreviewElement_Single.Efficiency_M2_Per_Minute = (double)area;
                }
                double speed_M2PerHour = this.SelectedPreviewElement_Single.Efficiency_M2_Per_Minute * 60;
                efficiency = speed_M2PerHour.ToString("0.##");
            }
            List<string> strList = new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId215), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId262) };
            return new RowContentProperty { RowContent = new List<object> { LanguageResource.StringConnect(strList), efficiency + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId267) + "/" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId117) } };
        }

        /// <summary>
        /// Total area, not scaled by progress: width × height in metres times both copy counts.
        /// Example: 1500×800 mm, copies 2×3: 1.2 m² × 6 = 7.2, shown as "7.2"; "0.##" keeps at most
        /// two decimals.
        /// </summary>
        private RowContentProperty GetJobInfo_Area()
        {
            string area = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                area = "";
            }
            else
            {
                double square = 0;
                SRegionConfig region = this.SelectedPreviewElement_Single.RegionConfig;
                if (region.enable)
                {
                    square = region.width_mm / 1000f * (region.height_mm / 1000f);
                }
                else
                {
                    double width = this.SelectedPreviewElement_Single.JobInfo_Width_mm / 1000f;
                    double height = this.SelectedPreviewElement_Single.JobInfo_Height_mm / 1000f;
                    square = width * height;
                }
                SCopyConfig copyConfig = this.SelectedPreviewElement_Single.CopyConfig;
                decimal area_m2 = (decimal)square;
                area_m2 *= (decimal)copyConfig.xCopyCount;
                area_m2 *= (decimal)copyConfig.yCopyCount;
                area = area_m2.ToString("0.##");
            }
            string title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId135), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId18) });
            return new RowContentProperty { RowContent = new List<object> { title, area + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId267) } };
        }

        /// <summary>
        /// Shows the printed length and the total length in metres. The total is (height + vertical
        /// copy spacing) / 1000 × vertical copy count, and the printed part is that total ×
        /// progress / 100. Example: 1000 mm, 20 mm spacing, 3 copies, progress 50 gives "1.53 /
        /// 3.06".
        /// </summary>
        private RowContentProperty GetJobInfo_Length()
        {
            string length = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                length = "";
            }
            else
            {
                double longLength = 0;
                SRegionConfig region = this.SelectedPreviewElement_Single.RegionConfig;
                if (region.enable)
                {
                    longLength = region.height_mm / 1000f;
                }
                else
                {
                    longLength = this.SelectedPreviewElement_Single.JobInfo_Height_mm / 1000f;
                }
                SCopyConfig copyConfig = this.SelectedPreviewElement_Single.CopyConfig;
                longLength = (longLength + copyConfig.yCopySpace_mm / 1000f) * copyConfig.yCopyCount;

                length = (longLength * this.SelectedPreviewElement_Single.PrintingProgress / 100).ToString("0.##") + " / " + (longLength).ToString("0.##");
            }
            string title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId215), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId142) });
            return new RowContentProperty { RowContent = new List<object> { title, length + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId160) } };
        }

        /// <summary>
        /// Uses the literal "Pass" as its title, where the other rows use localized titles.
        /// </summary>
        private RowContentProperty GetJobInfo_PassNum()
        {
            string passNum = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                passNum = "";
            }
            else
            {
                passNum = this.SelectedPreviewElement_Single.PassNum.ToString();
            }
            return new RowContentProperty { RowContent = new List<object> { "Pass", passNum } };
        }

        /// <summary>
        /// Value is the job's full file path, or empty when no job is selected.
        /// </summary>
        private RowContentProperty GetJobInfo_FilePath()
        {
            string filePath = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                filePath = "";
            }
            else
            {
                filePath = this.SelectedPreviewElement_Single.FileFullPath;
            }
            return new RowContentProperty { RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File_Path), filePath } };
        }

        /// <summary>
        /// Blank unless a job is printing with progress above zero. The value is in seconds despite
        /// its name: used ms / 1000 / rate × (1 − rate). Example: 600000 ms at progress 25 gives
        /// 600 / 0.25 × 0.75 = 1800 s, shown as "00 : 30 : 00".
        /// </summary>
        private RowContentProperty GetJobInfo_RestTime()
        {
            string restTime = string.Empty;
            if (this.SelectedPreviewElement_Single == null || this.SelectedPreviewElement_Single.JobPrintingType != JobPrintingType.Printing)
            {
                restTime = "";
            }
            else
            {
                float rate = this.SelectedPreviewElement_Single.PrintingProgress / 100f;
                if (rate >= float.Epsilon)
                {
                    float restMillisecond = this.SelectedPreviewElement_Single.PrintUsedTime_ms / 1000f / rate * (1f - rate);
                    // The seconds are divided by 60, 60 and 12, so a value above 365 × 43200 =
                    // 15,768,000 seconds shows ">365" with the localized day string.
                    if ((int)(restMillisecond / 60 / 60 / 12) > 365)
                    {
                        restTime = ">365 " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Day);
                    }
                    else
                    {
                        // TotalHours is cast to int, so hours are not limited to 24 and can take
                        // three or more digits.
                        TimeSpan ts = new TimeSpan(0, 0, (int)restMillisecond);
                        restTime = ((int)ts.TotalHours).ToString("00") + " : " + ts.Minutes.ToString("00") + " : " + ts.Seconds.ToString("00");
                    }
                }
            }
            List<string> strList = new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId236), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId280) };
            return new RowContentProperty { RowContent = new List<object> { LanguageResource.StringConnect(strList), restTime } };
        }

        /// <summary>
        /// While printing, it first copies the current used time from the DLL onto the job; a
        /// finished or idle job keeps its last stored time.
        /// </summary>
        private RowContentProperty GetJobInfo_PrintTime()
        {
            string printTime = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                printTime = "";
            }
            else
            {
                if (this.SelectedPreviewElement_Single.JobPrintingType == JobPrintingType.Printing)
                {
                    this.SelectedPreviewElement_Single.PrintUsedTime_ms = JobDataControllerDLL.PrintUsedTime_ms();
                }
                // One millisecond is 10000 ticks. Example: 3725000 ms gives 1 h 2 min 5 s, shown
                // as "01 : 02 : 05".
                TimeSpan ts = new TimeSpan((long)this.SelectedPreviewElement_Single.PrintUsedTime_ms * 10000);
                printTime = ((int)ts.TotalHours).ToString("00") + " : " + ts.Minutes.ToString("00") + " : " + ts.Seconds.ToString("00");
            }
            List<string> strList = new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId215), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId280) };
            return new RowContentProperty { RowContent = new List<object> { LanguageResource.StringConnect(strList), printTime } };
        }
        /// <summary>
        /// Value is the job's BitsPerPixel, or empty when no job is selected.
        /// </summary>
        private RowContentProperty GetJobInfo_BitDepth()
        {
            string bitDepth = string.Empty;
            if (this.SelectedPreviewElement_Single == null)
            {
                bitDepth = "";
            }
            else
            {
                bitDepth = this.SelectedPreviewElement_Single.BitsPerPixel.ToString();
            }
            return new RowContentProperty { RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Bit_Depth), bitDepth } };
        }

        /// <summary>
        /// Region size when the region is enabled, otherwise the job size, written as width "x"
        /// height with " mm" added even when no job is selected.
        /// </summary>
        private RowContentProperty GetJobInfo_JobSize()
        {
            string size = null;
            if (this.SelectedPreviewElement_Single == null)
            {
                size = "";
            }
            else
            {
                SRegionConfig regionConfig = this.SelectedPreviewElement_Single.RegionConfig;
                if (regionConfig.enable)
                {
                    size = regionConfig.width_mm.ToString() + "x" + regionConfig.height_mm.ToString();
                }
                else
                {
                    size = this.SelectedPreviewElement_Single.JobInfo_Width_mm.ToString() + "x" + this.SelectedPreviewElement_Single.JobInfo_Height_mm.ToString();
                }
            }
            return new RowContentProperty { RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Size), size + " mm" } };
        }
        /// <summary>
        /// X and Y resolution written as "XxY" with " dpi" added, which also shows alone when no
        /// job is selected.
        /// </summary>
        private RowContentProperty GetJobInfo_Resolution()
        {
            string resolution = null;
            if (this.SelectedPreviewElement_Single == null)
            {
                resolution = "";
            }
            else
            {
                resolution = this.SelectedPreviewElement_Single.XResolution.ToString() + "x" + this.SelectedPreviewElement_Single.YResolution.ToString();
            }
            return new RowContentProperty { RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution), resolution + " dpi" } };
        }
    }
}
