using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Layout
{
    public abstract partial class AbstractLayout
    {
        /// <summary>
        /// Holds the settings and child data shared by concrete layouts; subclasses supply the
        /// actual placement and preferred size.
        /// </summary>
        Control _container;

        System.Drawing.Printing.Margins _margins;

        Size _spacing = new Size(0, 0);

        List<AbstractData> _dataArray;


        /// <summary>
        /// Constructs a new layout with the specified container.
        /// </summary>
        protected AbstractLayout(Control container)
        {
            // Container must not be null, since the Layout event is subscribed on it right after.
            Container = container;

            // Each layout pass of the container reruns this layout with the cache flushed.
            Container.Layout += new LayoutEventHandler(Container_Layout);
        }

        public Control Container
        {
            get
            {
                return _container;
            }
            set
            {
                if (_container != value)
                {
                    _container = value;
                }
            }
        }

        /// <summary>
        /// Adddt the control data to layout.
        /// </summary>
        public virtual void AddData(AbstractData data)
        {
            // Duplicates are not checked, so adding the same data twice lists it twice.
            DataArray.Add(data);
            // The control is parented only once even if several data objects refer to it.
            if (!Container.Controls.Contains(data.Control))
            {
                Container.Controls.Add(data.Control);
            }
        }

        /// <summary>
        /// Removes the control data.
        /// </summary>
        public virtual void RemoveData(AbstractData data)
        {
            DataArray.Remove(data);
            Container.Controls.Remove(data.Control);
        }

        /// <summary>
        /// Clear all the control data.
        /// </summary>
        public virtual void ClearData()
        {
            // Each pass removes the first element, so this ends only if RemoveData actually
            // shrinks DataArray.
            while (DataArray.Count > 0)
            {
                RemoveData(DataArray[0]);
            }
        }

        /// <summary>
        /// Lays out children of layout.
        /// </summary>
        /// <param name="flushCache">true to flush cache data.</param>
        public abstract void Layout(bool flushCache);

        /// <summary>
        /// Called when the container is layouted.
        /// </summary>
        private void Container_Layout(object sender, LayoutEventArgs e)
        {
            Layout(true);
        }

        /// <summary>
        /// Sets the client area margins size.
        /// </summary>
        public void SetMargins(int left, int right, int top, int bottom)
        {
            // Mutates the shared Margins instance in place, so a Margins object passed to the
            // setter is changed as well.
            Margins.Left = left;
            Margins.Right = right;
            Margins.Top = top;
            Margins.Bottom = bottom;
        }

        /// <summary>
        /// Gets or sets the client area margins size.
        /// </summary>
        public System.Drawing.Printing.Margins Margins
        {
            get
            {
                if (_margins == null)
                {
                    // Created lazily so Margins never returns null.
                    _margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
                }

                return _margins;
            }
            set
            {
                if (_margins != value)
                {
                    _margins = value;
                }
            }
        }

        /// <summary>
        /// Sets the spacing size.
        /// </summary>
        public void SetSpacing(int horizontalSpacing, int verticalSpacing)
        {
            Spacing = new Size(horizontalSpacing, verticalSpacing);
        }

        /// <summary>
        /// Gets or sets the spacing size.
        /// </summary>
        public Size Spacing
        {
            get
            {
                return _spacing;
            }
            set
            {
                if (_spacing != value)
                {
                    _spacing = value;
                }
            }
        }

        /// <summary>
        /// Gets the children control data.
        /// </summary>
        protected List<AbstractData> DataArray
        {
            get
            {
                if (_dataArray == null)
                {
                    _dataArray = new List<AbstractData>();
                }

                return _dataArray;
            }
        }

        /// <summary>
        /// Gets the children control data object count.
        /// </summary>
        public int DataCount
        {
            get
            {
                return DataArray.Count;
            }
        }

        /// <summary>
        /// True only when the data exists and carries a control.
        /// </summary>
        protected static bool IsValidateControlData(AbstractData data)
        {
            return data != null && data.Control != null;
        }

        /// <summary>
        /// Gets the child count.
        /// </summary>
        public int ChildControlCount
        {
            get
            {
                return DataArray.Count;
            }
        }

        /// <summary>
        /// Gets the preferred width of the container.
        /// </summary>
        public abstract int PreferredContainerWidth { get; }

        /// <summary>
        /// Gets the preferred height of the container.
        /// </summary>
        public abstract int PreferredContainerHeight { get; }

        /// <summary>
        /// Gets the preferred size of the container.
        /// </summary>
        public Size PreferredContainerSize
        {
            get
            {
                return new Size(PreferredContainerWidth, PreferredContainerHeight);
            }
        }
    }
}
