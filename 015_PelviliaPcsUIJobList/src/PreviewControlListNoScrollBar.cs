/*
 * Keeps an ordered list of print jobs and, at the same index, one preview control per job, laid
 * out top to bottom or left to right with no scrollbars. The control resizes itself to fit every
 * preview, and rearranges them whenever its size, orientation or preview height changes. Clicks,
 * arrow keys and the mouse wheel on a preview all go through _performSelectElements, which updates
 * the selected-element collection and raises the selection events. Adding or removing jobs keeps
 * both lists in step, lays the previews out again, and raises the selection and count events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using log4net;

namespace Pelvilia.Pcs.UI.JobList
{
    /// <summary>
    /// 这个版本的ScrollBar是永远也没有滚动条的。滚动效果通过滑轮和按键来完成。另外，插入、删除操作会更加高效。
    /// </summary>
    public partial class PreviewControlListNoScrollBar : UserControl, IJobListNoScrollBar
    {
        #region 私有变量
        /// <summary>
        /// Created lazily by the log property.
        /// </summary>
        private ILog _log;

        private GridLayout _layoutUI;
        // 是否显示图像
        private bool _displayImage = true;
        /// <summary>
        /// 预览图控件集合
        /// </summary>
        private List<PreviewControl> _previewControlList = new List<PreviewControl>();
        /// <summary>
        /// 预览图控件的高度（水平方向使用时就是宽度）
        /// </summary>
        private int _imageHeight = 150;
        /// <summary>
        /// 预览图集合控件的大小由什么控制，默认是纵向组织排列图像
        /// </summary>
        private Orientation _orientation = Orientation.Vertical;
        /// <summary>
        /// 预览图像的集合
        /// </summary>
        private List<PrintJobElement> _previewElementList = new List<PrintJobElement>();

        /// <summary>
        /// 被选中的预览图像集合
        /// </summary>
        private PreviewElementCollection _selectedElements = new PreviewElementCollection();
        #endregion

        /// <summary>
        /// Defaults to false, so Ctrl and Shift selection fall back to single selection until it is
        /// turned on.
        /// </summary>
        private bool _enableMultipleSelect;

        public PreviewControlListNoScrollBar(bool displayImage)
        {
            InitializeComponent();
            // Set before any preview exists; AddJobElement reads this value for every control it
            // creates.
            DisplayImage = displayImage;
            Initialize();
        }

        #region 系统初始化

        /// <summary>
        /// Creates the logger on first use, named after the declaring type of this property's
        /// getter.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string declaringType = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(declaringType);
                }
                return _log;
            }
        }

        /// <summary>
        /// The Disposed handler removes these three subscriptions again.
        /// </summary>
        private void Initialize()
        {
            this.SizeChanged += PreviewControlListNoScrollBar_SizeChanged;
            this.KeyDown += PreviewControlListNoScrollBar_KeyDown;
            this.Disposed += PreviewControlListNoScrollBar_Disposed;
        }

        private void PreviewControlListNoScrollBar_Disposed(object sender, EventArgs e)
        {
            this.SizeChanged -= PreviewControlListNoScrollBar_SizeChanged;
            this.KeyDown -= PreviewControlListNoScrollBar_KeyDown;
            this.Disposed -= PreviewControlListNoScrollBar_Disposed;
        }

        /// <summary>
        /// 设置在显示预览图片时不显示图像是为了效率考虑的。不显示图像的预览图列表控件效率高。
        /// </summary>
        public bool DisplayImage
        {
            get
            {
                return _displayImage;
            }
            set
            {
                // Only previews created after a change use the new value; existing PreviewControl
                // instances keep the flag they were built with.
                if (_displayImage != value)
                {
                    _displayImage = value;
                }
            }
        }
        #endregion

        private void PreviewControlListNoScrollBar_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Any resize lays the previews out again. Because _adjustSize resizes this control, it
        /// runs a second time through this handler, and that second pass sets the same size.
        /// </summary>
        private void PreviewControlListNoScrollBar_SizeChanged(object sender, EventArgs e)
        {
            _adjustSize();
        }
        /// <summary>
        /// 预览图控件集合，主要是为了方便计算位置
        /// </summary>
        private List<PreviewControl> PreviewControlList
        {
            get
            {
                return _previewControlList;
            }
        }

        /// <summary>
        /// 根据预览数据单位控件
        /// </summary>
        /// <param name="previewElement"></param>
        /// <returns></returns>
        public PreviewControl findPreviewControlByPreviewElement(PrintJobElement previewElement)
        {
            // Relies on the two lists sharing indexes: the job at index i is shown by the control
            // at index i. Returns null when the job is not in the list.
            int index = PreviewElementList.IndexOf(previewElement);
            if (index < 0)
            {
                return null;
            }
            return this.PreviewControlList[index];
        }

        /// <summary>
        /// 预览图像控件的高度（水平方向使用时就是预览图控件的宽度）。
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return _imageHeight;
            }
            set
            {
                // Assigning the same height does nothing; a new height triggers a fresh layout.
                if (_imageHeight == value)
                {
                    return;
                }
                _imageHeight = value;
                _adjustSize();
            }
        }

        /// <summary>
        /// 预览图数量
        /// </summary>
        public int PreviewControlCount
        {
            get
            {
                return this.PreviewControlList.Count;
            }
        }

        public void Invoke_Event_PreviewControlCountChanged()
        {
            if (Event_PreviewControlCountChanged != null)
            {
                Event_PreviewControlCountChanged(this, new EventArgs());
            }
        }
        public event EventHandler Event_PreviewControlCountChanged;

        /// <summary>
        /// 获取或设置当前预览图中被选中的图像的索引，主要是为了和旧程序兼容。
        /// </summary>
        public IList<int> SelectedPreviewControlIndex
        {
            // Converts the selected jobs to their positions in the job list, in selection order; a
            // selected job that is not in the list gives IndexOf's -1.
            get
            {
                List<int> indexList = new List<int>();
                for (int i = 0; i < _selectedElements.Count; i++)
                {
                    indexList.Add(PreviewElementList.IndexOf(_selectedElements[i]));
                }
                return indexList;
            }
            set
            {
                // Replaces the whole selection with the jobs at the given positions; it raises no
                // selection event.
                _selectedElements.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    _selectedElements.Add(PreviewElementList[value[i]]);
                }
            }
        }

        public void Invoke_Event_SelectedPreviewControlIndexChanged()
        {
            if (Event_SelectedPreviewControlIndexChanged != null)
            {
                Event_SelectedPreviewControlIndexChanged(this, new EventArgs());
            }
        }
        public event EventHandler Event_SelectedPreviewControlIndexChanged;

        /// <summary>
        /// Horizontal: each preview gets ImageHeight as its width and the full client height, and
        /// is placed at ImageHeight times its index, e.g. ImageHeight 150 and three previews give
        /// lefts 0, 150 and 300 and a total width of 450. Vertical: each preview keeps its own
        /// height and gets the full client width; the previews are stacked, and this control's
        /// height becomes the sum of their heights, so ImageHeight is not used here.
        /// </summary>
        private void _adjustSize()
        {
            int top = 0;
            for (int i = 0; i < PreviewControlList.Count; i++)
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    PreviewControlList[i].Left = ImageHeight * i;
                    PreviewControlList[i].Top = 0;
                    PreviewControlList[i].Width = ImageHeight;
                    PreviewControlList[i].Height = ClientRectangle.Height;
                }
                else
                {
                    PreviewControlList[i].Left = 0;
                    PreviewControlList[i].Top = top;
                    PreviewControlList[i].Width = ClientRectangle.Width;
                    top += PreviewControlList[i].Height;
                }
            }
            if (this.Orientation == Orientation.Horizontal)
            {
                this.Width = ImageHeight * PreviewControlCount;
            }
            else
            {
                this.Height = top;
            }
        }

        #region IPreviewControlList 接口实现

        public GridLayout LayoutUI
        {
            get
            {
                if (_layoutUI == null)
                {
                    // Built on first access with this control as its host.
                    _layoutUI = new GridLayout(this, 1);
                }
                return _layoutUI;
            }
        }

        public void AddJobElement(PrintJobElement element)
        {
            // The job and its preview control are appended together, which keeps the index pairing
            // that findPreviewControlByPreviewElement and RemoveJobElement rely on.
            PreviewElementList.Add(element);
            PreviewControl pc = new PreviewControl(element, this.DisplayImage);
            pc.Event_Click += PreviewControl_Event_Click;
            pc.Event_KeyDown += PreviewControl_Event_KeyDown;
            pc.MouseWheel += pc_MouseWheel;
            this.Controls.Add(pc);
            PreviewControlList.Add(pc);
            _adjustSize();
            // Selection and count events are raised after every add, even though the selection
            // itself does not change.
            Invoke_SelectedPrivewElementChanged();
            Invoke_Event_PreviewControlCountChanged();
        }

        private void pc_MouseWheel(object sender, MouseEventArgs e)
        {
            PreviewControl pc = sender as PreviewControl;
            int pcIndex = PreviewControlList.IndexOf(pc);
            PreviewControlClickArgs args = new PreviewControlClickArgs() { ControlKey = false, ShiftKey = false };
            // A negative delta (wheel turned toward the user) selects the next preview, and a
            // positive delta selects the previous one. Both cases stop at the ends of the list.
            // The arguments carry no modifier keys, so the wheel always replaces the selection
            // with one preview.
            if (e.Delta < 0)
            {
                if (PreviewControlList.Count <= 1)
                {
                    return;
                }
                if (pcIndex >= PreviewControlList.Count - 1)
                {
                    return;
                }

                PreviewControl nextPc = PreviewControlList[pcIndex + 1];
                _performSelectElements(args, nextPc);
                return;
            }

            if (e.Delta > 0)
            {
                if (PreviewControlList.Count <= 1)
                {
                    return;
                }
                if (pcIndex <= 0)
                {
                    return;
                }
                PreviewControl prePc = PreviewControlList[pcIndex - 1];
                _performSelectElements(args, prePc);
                return;
            }
        }

        private void PreviewControl_Event_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt combinations are ignored. Right or Down selects the next preview and Left or Up
            // the previous one. Shift is passed on, so Shift plus an arrow extends a range from
            // the anchor when multiple selection is on. Ctrl is never passed on.
            if (e.Alt)
            {
                return;
            }
            PreviewControl pc = sender as PreviewControl;
            int pcIndex = PreviewControlList.IndexOf(pc);
            PreviewControlClickArgs args = new PreviewControlClickArgs() { ControlKey = false, ShiftKey = e.Shift };
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
            {
                if (PreviewControlList.Count <= 1)
                {
                    return;
                }
                if (pcIndex >= PreviewControlList.Count - 1)
                {
                    return;
                }


                PreviewControl nextPc = PreviewControlList[pcIndex + 1];
                _performSelectElements(args, nextPc);
                return;
            }

            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
            {
                if (PreviewControlList.Count <= 1)
                {
                    return;
                }
                if (pcIndex <= 0)
                {
                    return;
                }
                PreviewControl prePc = PreviewControlList[pcIndex - 1];
                _performSelectElements(args, prePc);
                return;
            }
        }

        private void PreviewControl_Event_Click(object sender, PreviewControlClickArgs e)
        {
            PreviewControl pc = sender as PreviewControl;

            _performSelectElements(e, pc);
        }

        /// <summary>
        /// Chooses one of three modes. Ctrl with multiple selection on toggles the clicked job by
        /// its Selected flag. Shift with multiple selection on selects a range. Any other case
        /// selects the clicked job alone. The selection events are raised only when a preview
        /// control was given, and the preview is focused when its job ends up selected.
        /// </summary>
        private void _performSelectElements(PreviewControlClickArgs e, PreviewControl previewControl)
        {
            if (previewControl != null)
            {
                if (e.ControlKey && this.EnableMultipleSelect)
                {
                    if (previewControl.PreviewElement.Selected)
                    {
                        _selectedElements.Remove(previewControl.PreviewElement);
                    }
                    else
                    {
                        _selectedElements.Add(previewControl.PreviewElement);
                    }
                }
                else if (e.ShiftKey && this.EnableMultipleSelect)
                {
                    // The range starts at the first selected job, or at index 0 when nothing is
                    // selected. It is rebuilt from that start toward the clicked job, so the start
                    // stays first and remains the anchor for the next Shift click. For example,
                    // with the job at index 2 selected, a Shift click on index 5 selects 2, 3, 4
                    // and 5, and a Shift click on 0 selects 2, 1 and 0.
                    int start = 0;
                    if (_selectedElements.Count > 0)
                    {
                        start = PreviewElementList.IndexOf(_selectedElements[0]); ;
                    }
                    int end = PreviewElementList.IndexOf(previewControl.PreviewElement);
                    _selectedElements.Clear();

                    if (end > start)
                    {
                        for (int i = start; i <= end; i++)
                        {
                            _selectedElements.Add(PreviewElementList[i]);
                        }
                    }
                    else
                    {
                        for (int i = start; i >= end; i--)
                        {
                            _selectedElements.Add(PreviewElementList[i]);
                        }
                    }
                }
                else
                {
                    _selectedElements.Clear();
                    _selectedElements.Add(previewControl.PreviewElement);
                }

                Invoke_SelectedPrivewElementChanged();
                Invoke_Event_SelectedPreviewControlIndexChanged();
            }

            if (previewControl.PreviewElement.Selected)
            {
                previewControl.Focus();
            }
        }

        public void RemoveJobElement(PrintJobElement element)
        {
            try
            {
                // The index is read before removal so that the matching control can be found at
                // the same position. If the job is not in the list, the index is -1; the indexer
                // then throws, and the catch below logs the error.
                int PreviewElementIndex = PreviewElementList.IndexOf(element);
                PreviewElementList.Remove(element);
                PreviewControl pc = PreviewControlList[PreviewElementIndex];
                this.Controls.Remove(pc);
                PreviewControlList.Remove(pc);
                // The job is also dropped from the selection so that the selection never refers to
                // a removed preview.
                _selectedElements.Remove(pc.PreviewElement);
                pc.Dispose();
                _adjustSize();

                Invoke_SelectedPrivewElementChanged();
                Invoke_Event_PreviewControlCountChanged();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void RemoveAllJobElement()
        {
            // Clears the selection and the job list, and shrinks the control along its layout
            // direction. The previews are taken out of the Controls collection before they are
            // disposed, and the layout pass that follows finds no previews.
            _selectedElements.Clear();
            PreviewElementList.Clear();
            if (this.Orientation == Orientation.Horizontal)
            {
                this.Width = 0;
            }
            else
            {
                this.Height = 0;
            }
            this.Controls.Clear();
            foreach (PreviewControl pc in PreviewControlList)
            {
                pc.Dispose();
            }
            PreviewControlList.Clear();
            _adjustSize();
            Invoke_SelectedPrivewElementChanged();
            Invoke_Event_PreviewControlCountChanged();
        }

        /// <summary>
        /// The current selection is copied into the event arguments, so handlers get a snapshot
        /// that later selection changes do not alter. Nothing is built when there are no
        /// subscribers.
        /// </summary>
        private void Invoke_SelectedPrivewElementChanged()
        {
            if (SelectedJobElementChanged != null)
            {
                SelectedJobElementChangedArgs args = new SelectedJobElementChangedArgs();
                for (int i = 0; i < _selectedElements.Count; i++)
                {
                    args.SelectedJobElement.Add(_selectedElements[i]);
                }
                SelectedJobElementChanged(this, args);
            }
        }
        /// <summary>
        /// 预览图被选中时，触发的事件
        /// </summary>
        public event EventHandler<SelectedJobElementChangedArgs> SelectedJobElementChanged;
        #endregion

        #region 预览图的对齐方式
        /// <summary>
        /// 是竖向（上至下）排列预览图，还是横向（左至右）排序预览图
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                // A new orientation rearranges the existing previews immediately.
                if (_orientation == value)
                {
                    return;
                }
                _orientation = value;
                _adjustSize();
            }
        }
        #endregion

        public bool EnableMultipleSelect
        {
            get
            {
                return _enableMultipleSelect;
            }
            set
            {
                _enableMultipleSelect = value;
            }
        }


        #region IJobListNoScrollBar 接口实现

        /// <summary>
        /// Returns a new list, so callers can add to or remove from it without changing this
        /// control's job list; the job objects themselves are shared.
        /// </summary>
        public List<PrintJobElement> GetPreviewElementList()
        {
            List<PrintJobElement> result = new List<PrintJobElement>();
            result.AddRange(PreviewElementList);
            return result;
        }

        private List<PrintJobElement> PreviewElementList
        {
            get
            {
                return _previewElementList;
            }
            set
            {
                _previewElementList = value;
            }
        }
        #endregion

    }
}
