/*
 * Shows details of the first selected print job as a centred table of title and value labels on a
 * vertical gradient background, and refreshes the values once a second. A selection-changed event
 * from JobElementListManager sets the current element, and a one-second timer hands UpdateJobInfo
 * to StaticHelper.BeginInvoke_Custom. Each refresh calls GetContentList, whose getters read the
 * current element and format one row each, and writes the value texts into the labels kept in
 * ControlList by index. When a value outgrows its label, the whole table is disposed and built
 * again from the current values. Disposing the control detaches its handlers and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Common.CustomSourceGrid;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomControl;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class JobInfoControl_MultipleControl : UserControl
    {
        public JobInfoControl_MultipleControl()
        {
            // InitializeComponent runs first, so the AutoScaleMode.None set in Initialize replaces
            // the Font mode set there.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Backing field for SelectedPreviewElement_Single; every row getter reads the element
        /// through that property, and a null element leaves the computed part of each value empty.
        /// </summary>
        private PrintJobElement _selectedPreviewElement_Single = null;
        private void Initialize()
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None; //不缩放
            this.BackColor = System.Drawing.Color.Transparent;
            Load += new EventHandler(JobInfoControl_Load);
            Disposed += new System.EventHandler(JobInfoControl_Disposed);

            // Selection changes arrive from the static manager instance; the handler reduces the
            // selected list to its first element.
            JobElementListManager.Instance.Event_SelectedJobElementChanged += new System.EventHandler<SelectedJobElementChangedArgs>(JobListControl_SelectedPreviewElementChanged);

            Initialize_Layout();
            Initialize_Timer();
        }

        private void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            AllSelectedPreviewElement = e.SelectedJobElement;
        }

        private void JobInfoControl_Disposed(object sender, System.EventArgs e)
        {
            // The static manager's event holds a delegate to this control, so removing it here
            // stops the control from being called and kept reachable after disposal; removal with
            // a new delegate works because delegates to the same method on the same instance
            // compare equal.
            Load -= new EventHandler(JobInfoControl_Load);
            Disposed -= new System.EventHandler(JobInfoControl_Disposed);

            JobElementListManager.Instance.Event_SelectedJobElementChanged -= new System.EventHandler<SelectedJobElementChangedArgs>(JobListControl_SelectedPreviewElementChanged);

            // Detaching and stopping the timer ends the once-a-second updates; setting the field
            // to null makes a repeated call skip this block.
            if (timer != null)
            {
                timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
                timer.Stop();
                timer = null;
            }
        }

        /// <summary>
        /// The handler has no body; all setup happens in the constructor.
        /// </summary>
        private void JobInfoControl_Load(object sender, EventArgs e)
        {
        }

        #region 定时更新数据

        /// <summary>
        /// 定时器
        /// </summary>
        private Pelvilia.Common.Timer.TimerIgnoreRunTime timer = null;

        /// <summary>
        /// The timer repeats every 1000 ms and is started from the constructor, so updates begin
        /// before the control is loaded.
        /// </summary>
        private void Initialize_Timer()
        {
            timer = new Pelvilia.Common.Timer.TimerIgnoreRunTime();
            timer.Interval_Milliseconds = 1000;
            timer.AutoReset = true;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        /// <summary>
        /// Does no work itself and only hands the update on, so the label changes do not run
        /// directly in the timer callback.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateJobInfo_InUIThread();
        }

        #endregion

        /// <summary>
        /// Builds a two-entry column description, "Title" and "Content", passing null for the other
        /// two arguments of each ColumnProperty.
        /// </summary>
        private List<ColumnProperty> CreateColumnList()
        {
            List<ColumnProperty> columnList = new List<ColumnProperty>();
            ColumnProperty column;
            column = new ColumnProperty("Title", null, null);
            columnList.Add(column);

            column = new ColumnProperty("Content", null, null);
            columnList.Add(column);
            return columnList;
        }

        #region 更新UI

        /// <summary>
        /// 批量选择的图元
        /// </summary>
        public List<PrintJobElement> AllSelectedPreviewElement
        {
            // Only a setter exists: the control keeps just the first element of the list, and a
            // null or empty list clears the selection.
            set
            {
                if (value != null && value.Count > 0)
                {
                    SelectedPreviewElement_Single = value[0];
                }
                else
                {
                    SelectedPreviewElement_Single = null;
                }
            }
        }

        /// <summary>
        /// 单个选择的图元
        /// </summary>
        public PrintJobElement SelectedPreviewElement_Single
        {
            get
            {
                return _selectedPreviewElement_Single;
            }
            set
            {
                // Setting the same element again returns early, so its NeedRefresh handler is
                // never attached twice.
                if (_selectedPreviewElement_Single == value)
                {
                    return;
                }

                // The handler moves from the previous element to the new one, so only the current
                // element can raise it on this control.
                if (_selectedPreviewElement_Single != null)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh -= new System.EventHandler(_selectedPreviewElement_Single_Event_NeedRefresh);
                }

                _selectedPreviewElement_Single = value;

                if (_selectedPreviewElement_Single != null)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh += new System.EventHandler(_selectedPreviewElement_Single_Event_NeedRefresh);
                }
            }
        }

        private void _selectedPreviewElement_Single_Event_NeedRefresh(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Wraps UpdateJobInfo in a MethodInvoker and passes it, together with this control, to
        /// StaticHelper.BeginInvoke_Custom.
        /// </summary>
        private void UpdateJobInfo_InUIThread()
        {
            MethodInvoker mi = delegate
            {
                UpdateJobInfo();
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// UpdateJobInfo calls this again after disposing the previous gradient control, and relies
        /// on the gradient control added here becoming Controls[0].
        /// </summary>
        private void Initialize_Layout()
        {
            Initialize_Layout_Default();
        }

        /// <summary>
        /// Alternative layout that centres the table directly on this control, without the gradient
        /// background.
        /// </summary>
        private void Initialize_Layout_1()
        {
            GridLayout mainLayout = new GridLayout(this, 1);

            GridData mainData;
            mainData = new GridData(CreateCenterControl(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
            mainData.Layout = mainLayout;
        }

        /// <summary>
        /// The gradient runs vertically between the two given colours and fills this control; the
        /// table is then centred inside it through a one-column grid.
        /// </summary>
        private void Initialize_Layout_Default()
        {
            LinearGradientControl gradientControl = new LinearGradientControl(System.Drawing.Color.FromArgb(241, 242, 247), System.Drawing.Color.FromArgb(201, 207, 223), LinearGradientMode.Vertical);
            gradientControl.Dock = DockStyle.Fill;
            this.Controls.Add(gradientControl);

            GridLayout mainLayout = new GridLayout(gradientControl, 1);

            GridData mainData;
            mainData = new GridData(CreateCenterControl(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
            mainData.Layout = mainLayout;
        }

        /// <summary>
        /// Builds the table from the current row values, so the labels start out sized to the texts
        /// of this moment. Each row with at least two entries adds a right-aligned title ending in
        /// a colon, a left-aligned value label and a 1×1 separator control with its own grid entry;
        /// rows with fewer entries add nothing. Only the value labels go into ControlList, in row
        /// order, which is the index UpdateJobInfo writes by.
        /// </summary>
        private Control CreateCenterControl()
        {
            UserControl control = new UserControl();

            GridLayout mainLayout = new GridLayout(control, 2);
            mainLayout.SetMargins(8, 8, 8, 8);
            mainLayout.SetSpacing(8, 6);

            List<RowContentProperty> contentList = GetContentList();

            foreach (RowContentProperty item in contentList)
            {
                if (item.RowContent.Count >= 2)
                {
                    Label s_label = new Label();
                    s_label.TextAlign = ContentAlignment.MiddleRight;
                    s_label.Text = (item.RowContent[0] as string) + ":";
                    SetFont_AdjustControlSize(s_label);

                    GridData gridData_1 = new GridData(s_label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false);
                    gridData_1.Layout = mainLayout;

                    Label s_label_Content = new Label();
                    s_label_Content.TextAlign = ContentAlignment.MiddleLeft;
                    s_label_Content.Text = (item.RowContent[1] as string);
                    SetFont_AdjustControlSize(s_label_Content);

                    GridData gridData_2 = new GridData(s_label_Content, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false);
                    gridData_2.Layout = mainLayout;

                    // ControlList index i matches content row i only while every row has two
                    // entries, which holds for each getter in this control.
                    ControlList.Add(s_label_Content);

                    UserControl line = new UserControl();
                    line.Size = new Size(1, 1);
                    line.BackColor = Color.FromArgb(182, 202, 213);
                    GridData gridData_3 = new GridData(line, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1);
                    gridData_3.Layout = mainLayout;
                }
            }

            // The inner control takes the layout's preferred size, so the outer centring layout
            // has a fixed size to place.
            control.Size = mainLayout.PreferredContainerSize;

            return control;
        }

        /// <summary>
        /// Each label is sized once to the unconstrained preferred size of its text in the shared
        /// font; UpdateJobInfo later compares this stored width with the preferred width of the new
        /// text.
        /// </summary>
        private void SetFont_AdjustControlSize(Control control)
        {
            control.Font = CustomFont;
            control.Size = control.GetPreferredSize(System.Drawing.Size.Empty);
        }

        private Font _customFont = null;
        /// <summary>
        /// Created on first use and then reused, so every label shares one 15-point "黑体" font
        /// instance.
        /// </summary>
        public Font CustomFont
        {
            get
            {
                if (_customFont == null)
                {
                    _customFont = new Font("黑体", 15, FontStyle.Regular);
                }

                return _customFont;
            }
        }

        List<Label> _controlList = null;
        /// <summary>
        /// Value labels of the current table, created empty on first use, then cleared and refilled
        /// each time the table is rebuilt.
        /// </summary>
        public List<Label> ControlList
        {
            get
            {
                if (_controlList == null)
                {
                    _controlList = new List<Label>();
                }

                return _controlList;
            }
        }

        private void UpdateJobInfo()
        {
            List<RowContentProperty> contentList = GetContentList();

            // Only the value texts are rewritten and the titles stay as built; the loop stops at
            // the shorter of the two lists.
            for (int i = 0; i < contentList.Count && i < ControlList.Count; ++i)
            {
                RowContentProperty row = contentList[i];

                if (row.RowContent.Count >= 2)
                {
                    ControlList[i].Text = (row.RowContent[1] as string);
                }
            }

            // The layout keeps each label at the size it had when it was added. A text that has
            // outgrown its label makes the layout again, which sizes every label to its text.
            if (ControlList.Exists(label => label.GetPreferredSize(System.Drawing.Size.Empty).Width > label.Width))
            {
                // Controls[0] is the gradient control added by Initialize_Layout_Default, and
                // disposing it removes the old table along with it; clearing ControlList before
                // the rebuild lets the new labels take indices from zero.
                Controls[0].Dispose();
                ControlList.Clear();
                Initialize_Layout();
            }
        }

        private List<RowContentProperty> GetContentList()
        {
            // The order here is both the display order and the order of side effects: the
            // print-time row refreshes PrintUsedTime_ms from JobDataControllerDLL while printing,
            // and the speed and remaining-time rows that come after it read that fresh value.
            List<RowContentProperty> list = new List<RowContentProperty>()
            {
                // 已打印时间
                GetJobInfo_PrintTime()
                ,GetJobInfo_Area()
                ,GetJobInfo_Length()
                // 份数
                ,GetJobInfo_CopyCount()
                // 速度
                ,GetJobInfo_Efficiency()
                // 剩余时间
                ,GetJobInfo_RestTime()
                // 字节
                ,GetJobInfo_BitDepth()
                // 尺寸
                ,GetJobInfo_JobSize()
                // 路径
                ,GetJobInfo_FilePath()
                // Pass次数
                ,GetJobInfo_PassNum()
                // 色数
                ,GetJobInfo_ColorCount()
            };


            return list;
        }

        /// <summary>
        /// Speed in square metres per hour. While the job is printing, the printed area is one
        /// copy's area, taken from the region when it is enabled or else from the job size, times
        /// progress percent and the x and y copy counts, divided by elapsed minutes and stored on
        /// the element per minute; otherwise the stored value is shown. Example: 1000×2000 mm is 2
        /// m², 50% of 1×2 copies is 2 m², and 600000 ms is 10 minutes, giving 0.2 m²/min, shown as
        /// "12".
        /// </summary>
        private RowContentProperty GetJobInfo_Efficiency()
        {
            string jobEfficiency = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                jobEfficiency = "";
            }
            else
            {
                if (SelectedPreviewElement_Single.JobPrintingType == JobPrintingType.Printing)
                {
                    decimal m2 = 0;
                    SRegionConfig s_RegionConfig = SelectedPreviewElement_Single.RegionConfig;
                    if (s_RegionConfig.enable)
                    {
                        m2 = (decimal)s_RegionConfig.width_mm / 1000m * ((decimal)s_RegionConfig.height_mm / 1000m);
                    }
                    else
                    {
                        m2 = (decimal)SelectedPreviewElement_Single.JobInfo_Width_mm / 1000m * ((decimal)SelectedPreviewElement_Single.JobInfo_Height_mm / 1000m);
                    }

                    SCopyConfig s_CopyConfig = SelectedPreviewElement_Single.CopyConfig;
                    m2 *= (decimal)SelectedPreviewElement_Single.PrintingProgress / 100m * s_CopyConfig.xCopyCount * s_CopyConfig.yCopyCount;

                    decimal minutes = (decimal)SelectedPreviewElement_Single.PrintUsedTime_ms / 1000m / 60;
                    // A floor of 0.01 minutes keeps the division defined at the start of printing,
                    // when no time has been used yet.
                    m2 /= Math.Max(minutes, 0.01m);

                    SelectedPreviewElement_Single.Efficiency_M2_Per_Minute = (double)m2;
                }

                double speed_M2PerHour = SelectedPreviewElement_Single.Efficiency_M2_Per_Minute * 60;
                jobEfficiency = speed_M2PerHour.ToString("0.##");
            }

            RowContentProperty efficiency = new RowContentProperty()
            {
                RowContent = new List<object> { LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_EstimatedTime), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Speed) }), jobEfficiency + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Square_Meter) + "/" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Hour) }
            };

            return efficiency;
        }

        /// <summary>
        /// Total area in square metres of all copies, from the region size when it is enabled or
        /// else the job size, leaving out copy spacing and progress. Example: 500×400 mm is 0.2 m²,
        /// and 2×3 copies give "1.2".
        /// </summary>
        private RowContentProperty GetJobInfo_Area()
        {
            string jobArea = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                jobArea = "";
            }
            else
            {
                double area_M2 = 0;
                SRegionConfig s_RegionConfig = SelectedPreviewElement_Single.RegionConfig;
                if (s_RegionConfig.enable)
                {
                    area_M2 = s_RegionConfig.width_mm / 1000.0f * (s_RegionConfig.height_mm / 1000.0f);
                }
                else
                {
                    double width_M = SelectedPreviewElement_Single.JobInfo_Width_mm / 1000.0f;
                    double height_M = SelectedPreviewElement_Single.JobInfo_Height_mm / 1000.0f;
                    area_M2 = width_M * height_M;
                }

                SCopyConfig s_CopyConfig = SelectedPreviewElement_Single.CopyConfig;
                decimal area = (decimal)area_M2;
                area *= s_CopyConfig.xCopyCount * s_CopyConfig.yCopyCount;

                jobArea = area.ToString("0.##");
            }

            string area_title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_Take1), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Area) });

            RowContentProperty jobArea_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { area_title, jobArea + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Square_Meter) }
            };

            return jobArea_RowContentProperty;
        }

        /// <summary>
        /// Printed and total length in metres along the y direction: one copy's height plus the y
        /// spacing, times the y copy count, with the printed part scaled by progress. Example: 1000
        /// mm height, 10 mm spacing and 3 copies give 3.03 m, so at 40% the text is "1.21 / 3.03".
        /// </summary>
        private RowContentProperty GetJobInfo_Length()
        {
            string jobLength = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                jobLength = "";
            }
            else
            {
                double length = 0;
                SRegionConfig s_RegionConfig = SelectedPreviewElement_Single.RegionConfig;
                if (s_RegionConfig.enable)
                {
                    length = s_RegionConfig.height_mm / 1000.0f;
                }
                else
                {
                    length = SelectedPreviewElement_Single.JobInfo_Height_mm / 1000.0f;
                }
                SCopyConfig s_CopyConfig = SelectedPreviewElement_Single.CopyConfig;
                // Spacing is added after every copy, the last one included.
                length = (length + s_CopyConfig.yCopySpace_mm / 1000.0f) * s_CopyConfig.yCopyCount;

                jobLength = (length * SelectedPreviewElement_Single.PrintingProgress / 100f).ToString("0.##") + " / " + length.ToString("0.##");

            }

            string length_title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_EstimatedTime), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Length) });

            RowContentProperty jobLength_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { length_title, jobLength + " " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Meter) }
            };

            return jobLength_RowContentProperty;
        }

        /// <summary>
        /// Completed and total copy counts; the completed count is the total times progress
        /// percent, truncated. Example: 2×3 copies at 45% give 2.7, shown as "2 / 6".
        /// </summary>
        private RowContentProperty GetJobInfo_CopyCount()
        {
            string copyCount = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                copyCount = "";
            }
            else
            {
                int printFullCopy = SelectedPreviewElement_Single.CopyConfig.xCopyCount * SelectedPreviewElement_Single.CopyConfig.yCopyCount;

                copyCount = ((int)(printFullCopy * SelectedPreviewElement_Single.PrintingProgress / 100f)).ToString() + " / " + printFullCopy.ToString();
            }

            string copyCount_Title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_EstimatedTime), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_CopyCount) });

            RowContentProperty copyCount_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { copyCount_Title, copyCount }
            };

            return copyCount_RowContentProperty;
        }

        /// <summary>
        /// Pass count as text, under a fixed "Pass" title that does not come from the string
        /// resources.
        /// </summary>
        private RowContentProperty GetJobInfo_PassNum()
        {
            string passNum = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                passNum = "";
            }
            else
            {
                passNum = SelectedPreviewElement_Single.PassNum.ToString();
            }

            RowContentProperty jobFilePath_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { "Pass", passNum }
            };

            return jobFilePath_RowContentProperty;
        }

        /// <summary>
        /// Full file path of the element, unshortened; a long path is one case that can make
        /// UpdateJobInfo rebuild the table.
        /// </summary>
        private RowContentProperty GetJobInfo_FilePath()
        {
            string filePath = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                filePath = "";
            }
            else
            {
                filePath = SelectedPreviewElement_Single.FileFullPath;
            }

            RowContentProperty jobFilePath_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.File_Path), filePath }
            };

            return jobFilePath_RowContentProperty;
        }

        /// <summary>
        /// Remaining time, shown only while printing with progress above zero; in every other case
        /// the value is empty. It scales elapsed time by the unprinted share over the printed
        /// share. Example: 600 s used at 25% gives 600 / 0.25 × 0.75 = 1800 s, shown as "00 : 30 :
        /// 00".
        /// </summary>
        private RowContentProperty GetJobInfo_RestTime()
        {
            string jobRestTime = string.Empty;
            if (SelectedPreviewElement_Single == null || SelectedPreviewElement_Single.JobPrintingType != JobPrintingType.Printing)
            {
                jobRestTime = "";
            }
            else
            {
                float progress = SelectedPreviewElement_Single.PrintingProgress / 100f;
                // float.Epsilon is the smallest positive float, so this excludes only zero and
                // negative progress and keeps the division below from dividing by zero.
                if (progress >= float.Epsilon)
                {
                    float time_Second = SelectedPreviewElement_Single.PrintUsedTime_ms / 1000f / progress * (1 - progress);

                    // Estimates whose seconds divided by 43200 truncate to more than 365 show a
                    // ">365" day text instead of a clock; any estimate below that stays small
                    // enough for the int seconds passed to TimeSpan.
                    if ((int)(time_Second / 3600 / 12) > 365)
                    {
                        jobRestTime = ">365 " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Day);
                    }
                    else
                    {
                        TimeSpan timeSpan = new TimeSpan(0, 0, (int)time_Second);
                        // Hours are total hours, so they run past 24: 90000 s shows as "25 : 00 :
                        // 00".
                        jobRestTime = ((int)timeSpan.TotalHours).ToString("00") + " : " + timeSpan.Minutes.ToString("00") + " : " + timeSpan.Seconds.ToString("00");
                    }
                }
            }

            string time_title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_AfterEvaluation), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_PrintTime1) });

            RowContentProperty jobRestTime_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> {time_title, jobRestTime }
            };

            return jobRestTime_RowContentProperty;
        }

        /// <summary>
        /// Elapsed print time as hours, minutes and seconds. While printing, it first reads the
        /// current value from JobDataControllerDLL and writes it onto the element, which keeps the
        /// last value once printing stops.
        /// </summary>
        private RowContentProperty GetJobInfo_PrintTime()
        {
            string jobPrintTime = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                jobPrintTime = "";
            }
            else
            {
                if (SelectedPreviewElement_Single.JobPrintingType == JobPrintingType.Printing)
                {
                    SelectedPreviewElement_Single.PrintUsedTime_ms = JobDataControllerDLL.PrintUsedTime_ms();
                }

                // TimeSpan ticks are 100 ns, so milliseconds are multiplied by 10000; 3723000 ms
                // shows as "01 : 02 : 03".
                TimeSpan timeSpan = new TimeSpan(SelectedPreviewElement_Single.PrintUsedTime_ms * 10000);

                jobPrintTime = ((int)timeSpan.TotalHours).ToString("00") + " : " + timeSpan.Minutes.ToString("00") + " : " + timeSpan.Seconds.ToString("00");
            }

            string time_title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_EstimatedTime), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_PrintTime1) });

            RowContentProperty jobPrintTime_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { time_title, jobPrintTime }
            };

            return jobPrintTime_RowContentProperty;
        }

        /// <summary>
        /// Bits per pixel of the element, as plain text.
        /// </summary>
        private RowContentProperty GetJobInfo_BitDepth()
        {
            string jobBit = string.Empty;
            if (SelectedPreviewElement_Single == null)
            {
                jobBit = "";
            }
            else
            {
                jobBit = SelectedPreviewElement_Single.BitsPerPixel.ToString();
            }

            RowContentProperty jobBit_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Bit_Depth), jobBit }
            };

            return jobBit_RowContentProperty;
        }

        /// <summary>
        /// Overall size in mm of all copies, including the spacing between them: the width is one
        /// copy plus (count − 1) × (copy + spacing), and the height is worked out the same way.
        /// Example: 100 mm wide, 3 copies and 5 mm spacing give 100 + 2 × 105 = 310.
        /// </summary>
        private RowContentProperty GetJobInfo_JobSize()
        {
            string jobSize = null;
            if (SelectedPreviewElement_Single == null)
            {
                jobSize = "";
            }
            else
            {
                float oneWidth = 0;
                float oneHeight = 0;
                SRegionConfig s_RegionConfig = SelectedPreviewElement_Single.RegionConfig;
                if (SelectedPreviewElement_Single.RegionConfig.enable)
                {
                    oneWidth = SelectedPreviewElement_Single.RegionConfig.width_mm;
                    oneHeight = SelectedPreviewElement_Single.RegionConfig.height_mm;
                }
                else
                {
                    oneWidth = SelectedPreviewElement_Single.JobInfo_Width_mm;
                    oneHeight = SelectedPreviewElement_Single.JobInfo_Height_mm;

                }

                oneWidth += (SelectedPreviewElement_Single.CopyConfig.xCopyCount - 1) * (oneWidth + SelectedPreviewElement_Single.CopyConfig.xCopySpace_mm);
                oneHeight += (SelectedPreviewElement_Single.CopyConfig.yCopyCount - 1) * (oneHeight + SelectedPreviewElement_Single.CopyConfig.yCopySpace_mm);
                jobSize = oneWidth.ToString("0.#") + "x" + oneHeight.ToString("0.#");
            }

            RowContentProperty jobSize_RowContentProperty1 = new RowContentProperty()
            {
                RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Size), jobSize + " mm" }
            };
            return jobSize_RowContentProperty1;
        }

        /// <summary>
        /// Colour count taken from the element's RIP job info.
        /// </summary>
        private RowContentProperty GetJobInfo_ColorCount()
        {
            //色数
            string jobColorCount = null;
            if (SelectedPreviewElement_Single == null)
            {
                jobColorCount = "";
            }
            else
            {
                SRipJobInfo s_RipJobInfo = SelectedPreviewElement_Single.RipJobInfo;
                jobColorCount = s_RipJobInfo.colorCount.ToString();
            }

            string colorCount_title = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Count), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_CopyCount) });

            RowContentProperty jobColorCount_RowContentProperty = new RowContentProperty()
            {
                RowContent = new List<object> { colorCount_title, jobColorCount }
            };
            return jobColorCount_RowContentProperty;
        }

        /// <summary>
        /// Horizontal and vertical resolution joined with "x" and followed by " dpi".
        /// </summary>
        private RowContentProperty GetJobInfo_Resolution()
        {
            string jobRes = null;
            if (SelectedPreviewElement_Single == null)
            {
                jobRes = "";
            }
            else
            {
                jobRes = SelectedPreviewElement_Single.XResolution.ToString() + "x" + SelectedPreviewElement_Single.YResolution.ToString();
            }

            RowContentProperty jobRes_RowContentProperty1 = new RowContentProperty()
            {
                RowContent = new List<object> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution), jobRes + " dpi" }
            };
            return jobRes_RowContentProperty1;
        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose; the base call then
            // disposes the child controls and raises Disposed, which runs JobInfoControl_Disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Designer container created in InitializeComponent; nothing is added to it there.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
