/*
 * Base user control for editors that exchange one value through ICustomValueExchange. CustomValue
 * throws NotSupportedException until a subclass overrides it. Subclasses report changes by calling
 * Invoke_Event_CustomValueChanged, which packs the source object and the value into
 * CustomValueChangeArgs and raises Event_CustomValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class CustomValueExchange_UserControl : UserControl, ICustomValueExchange
    {
        #region 构造和初始化

        public CustomValueExchange_UserControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            //窗体加载事件
            this.Load += new EventHandler(CustomValueExchange_UserControl_Load);
            //窗体关闭事件
            this.Disposed += new EventHandler(CustomValueExchange_UserControl_Disposed);
        }
        #endregion

        #region 窗体关闭和加载
        private void CustomValueExchange_UserControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= new EventHandler(CustomValueExchange_UserControl_Load);
            this.Disposed -= new EventHandler(CustomValueExchange_UserControl_Disposed);
        }

        private void CustomValueExchange_UserControl_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region ICustomValueExchange 成员

        /// <summary>
        /// Both accessors throw, so any subclass that is used through the interface must override
        /// this property.
        /// </summary>
        public virtual object CustomValue
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion

        #region ICustomValueExchange 成员

        public event EventHandler<CustomValueChangeArgs> Event_CustomValueChanged;

        /// <summary>
        /// Does nothing when no handler is attached. The event's own sender argument is always this
        /// control. The sender parameter travels only inside the args, so handlers get both the
        /// raising control and the object the value came from.
        /// </summary>
        protected void Invoke_Event_CustomValueChanged(object sender, object customValue)
        {
            if (Event_CustomValueChanged != null)
            {
                CustomValueChangeArgs e = new CustomValueChangeArgs();
                e.Sender = sender;
                e.CustomValue = customValue;
                Event_CustomValueChanged(this, e);
            }
        }
        #endregion

        #region Code Lib
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// Designer container, created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        #endregion
    }
}
