/*
 * Hosts the settings and the print button for the color alignment calibration pattern, backed by
 * the configuration DLLs. Each control is built lazily by its property getter on first access. The
 * getter sets the font and size, reads the starting value from GlobalConfigDLL or
 * DataProcessPatternDLL, and only then subscribes the change handler. Initialize_Layout reads the
 * overlap, loop count, width and print properties, so building the grid is what creates those
 * controls, and the control's own size is taken from the finished grid. Change handlers write
 * straight back to the shared configuration, and Print hands a color alignment job to the print
 * queue singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Calibration
{
   /// <summary>
   /// The size is fixed once, during construction, from the grid's preferred size, and automatic
   /// scaling is turned off. Fonts and texts must therefore be final when the controls are first
   /// built.
   /// </summary>
   public class MechanicalControl_ColorAlignment : UserControl
   {
      ////////////////////////////////////////////////////////////////////////////////
      /// \brief 日志
      //////////////////////////////////////////////////////////////////////////////// 
      private log4net.ILog _log = null;
      /// <summary>
      /// Creates the logger on first use and caches it in _log, so later calls skip the reflection
      /// lookup.
      /// </summary>
      private log4net.ILog log
      {
         get
         {
            if ( null == _log )
            {
               // GetCurrentMethod returns this getter, so DeclaringType is always this class, even
               // when the instance is a derived type; the logger name is this class's full name.
               string name = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
               _log = log4net.LogManager.GetLogger( name );
            }
            return _log;
         }
      }

      private Button _button_Print = null;

      private Label _xResolution_Label = null;
      private ComboBoxEx _xResolution_Control = null;

      private Label _speed_Label = null;
      private ComboBoxEx _speed_Control = null;   

      private Label _overlapPercent_Label = null;
      private NumericUpDown _overlapPercent_Control = null;

      private Label _loopCount_Label = null;
      private NumericUpDown _loopCount_Control = null;

      private Label _imageWidth_Label = null;
      private NumericUpDown _imageWidth_Control = null;

      #region 构造和初始化
      public MechanicalControl_ColorAlignment()
      {
         InitializeComponent();
         // Runs after InitializeComponent so its settings override the designer's, and so that
         // components exists before any controls are created.
         Initialize();
      }

      private void Initialize()
      {
         this.Load += MechanicalControl_ColorAlignment_Load;
         this.Disposed += MechanicalControl_ColorAlignment_Disposed;

         // Replaces the Font scaling mode set in InitializeComponent. With scaling off, sizes
         // computed by SetFont_AdjustControlSize and the grid are used as they are.
         this.AutoScaleMode = AutoScaleMode.None;
         // Must be set before Initialize_Layout, because the lazy getters size each control for
         // the current font when layout first touches them.
         this.Font = GlobalOption.Instance.Font;

         Initialize_Layout();
      }

      void MechanicalControl_ColorAlignment_Load( object sender , EventArgs e )
      {
      }

      void MechanicalControl_ColorAlignment_Disposed( object sender , EventArgs e )
      {
      }
      #endregion

      #region 布局
      private void Initialize_Layout()
      {
         // Two columns. Each GridData given this layout takes the next cell, so every
         // label/control pair below forms one row: label on the left, value on the right.
         GridLayout layout = new GridLayout( this , 2 );
         layout.SetMargins( 0 , 0 , 0 , 0 );
         layout.SetSpacing( 4 , 4 );

         // Reading each property here is what constructs the control, loads its stored value and
         // hooks its handler.
         new GridData( OverlapPercent_Label ,
            GridLayoutHAlignment.Right , GridLayoutVAlignment.Center )
         { Layout = layout };
         new GridData( OverlapPercent_Control ,
            GridLayoutHAlignment.Right , GridLayoutVAlignment.Center)
         { Layout = layout };

         new GridData( LoopCount_Label ,
            GridLayoutHAlignment.Right , GridLayoutVAlignment.Center )
         { Layout = layout };
         new GridData( LoopCount_Control ,
            GridLayoutHAlignment.Right , GridLayoutVAlignment.Center )
         { Layout = layout };

         new GridData( ImageWidth_Label ,
            GridLayoutHAlignment.Right , GridLayoutVAlignment.Center )
         { Layout = layout };
         new GridData( ImageWidth_Control ,
            GridLayoutHAlignment.Right , GridLayoutVAlignment.Center )
         { Layout = layout };

         // Added last, so it sits on its own row. The span arguments 2 and 1 let it cover both
         // columns of the two-column grid, centered.
         new GridData( Button_Print , GridLayoutHAlignment.Center , GridLayoutVAlignment.Center ,
            true , false ,
            2 , 1 )
         { Layout = layout };         

         // Read only after every cell has been added; a control added later would not be counted
         // in this size.
         this.Size = layout.PreferredContainerSize;
      }
      #endregion

      #region UI
      public Button Button_Print
      {
         get
         {
            if ( null == _button_Print )
            {
               _button_Print = new Button();
               _button_Print.Click += _button_Print_Click;
               _button_Print.Text = FirstConfigDLL.LocalString_StringResource_Get_W(
                  EStringResourceId.Print );
               // Sizing happens after the text is set, so the button fits the localized caption.
               GlobalOption.Instance.SetFont_AdjustControlSize( _button_Print );
            }
            return _button_Print;
         }
      }

      public Label XResolution_Label
      {
         get
         {
            if ( null == _xResolution_Label )
            {
               _xResolution_Label = new Label();
               _xResolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(
                  EStringResourceId.Resolution ) + "(X)";

               GlobalOption.Instance.SetFont_AdjustControlSize( _xResolution_Label );
            }
            return _xResolution_Label;
         }
      }

      private ComboBoxEx XResolution_Control
      {
         get
         {
            if ( null == _xResolution_Control )
            {
               _xResolution_Control = new ComboBoxEx();
               _xResolution_Control.DropDownStyle = ComboBoxStyle.DropDownList;

               // The choices are exactly the resolutions the configuration DLL reports as
               // supported, stored as boxed ints.
               int[] xResolution_ValueList = GlobalConfigDLL.XJobResolution_SupportList_Get();
               foreach ( int xResolution_Value in xResolution_ValueList )
               {
                  _xResolution_Control.Items.Add( xResolution_Value );
               }

               // ComboBox matches SelectedItem with Equals, and boxed ints compare by value. The
               // minimum printer resolution is selected only if it appears in the supported list.
               _xResolution_Control.SelectedItem = GlobalConfigDLL.XPrinterResolution_Min_Get();

               GlobalOption.Instance.SetFont_AdjustControlSize( _xResolution_Control );

               // Hooked after the default selection, so building the control does not push the
               // default into PrepareParamHelper.
               _xResolution_Control.SelectedValueChanged += _xResolutionControl_SelectedValueChanged;
            }
            return _xResolution_Control;
         }
      }

      /// 分辨率改变
      private void _xResolutionControl_SelectedValueChanged( object sender , EventArgs e )
      {
         // Passes the newly chosen resolution on to the calibration pattern configuration each
         // time the user changes the selection.
         PrepareParamHelper.XResolution_2_CaliPatternConfig( XResolution );
      }

      public int XResolution
      {
         get
         {
            // Unboxes the selected item, so an item must be selected; a null SelectedItem throws
            // here.
            return (int)XResolution_Control.SelectedItem;
         }
      }

      public Label Speed_Label
      {
         get
         {
            if ( null == _speed_Label )
            {
               _speed_Label = new Label();
               _speed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.Speed );

               GlobalOption.Instance.SetFont_AdjustControlSize( _speed_Label );
            }
            return _speed_Label;
         }
      }

      ComboBoxEx Speed_Control
      {
         get
         {
            if ( null == _speed_Control )
            {
               _speed_Control = new ComboBoxEx();
               _speed_Control.DropDownStyle = ComboBoxStyle.DropDownList;

               //高速模式控制
               EPrintSpeedMode halfSpeed_Value = EPrintSpeedMode.Low;
               EPrintSpeedMode highSpeed_Value = EPrintSpeedMode.Middle;
               // Each entry pairs a print speed mode with its localized caption. The combo offers
               // Low, Middle and High in that order, and the selected entry's Value is read back
               // as EPrintSpeedMode.
               _speed_Control.Items.Add( new Value_vs_DisplayName( halfSpeed_Value , FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.ID_QUARLITY ) ) );                                       //半速
               _speed_Control.Items.Add( new Value_vs_DisplayName( highSpeed_Value , FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.Fast ) ) );  //双向高速
               _speed_Control.Items.Add( new Value_vs_DisplayName( EPrintSpeedMode.High , FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.ID_VERYFAST ) ) ); //四次扫描

               GlobalOption.Instance.SetFont_AdjustControlSize( _speed_Control );

               SCaliParam_Horizontal caliConfigParam = new SCaliParam_Horizontal();
               GlobalConfigDLL.CaliConfig_Horizon_Param_Get( ref caliConfigParam );
               // The current speed mode comes from the stored horizontal calibration parameters.
               // The lookup object has an empty caption, so the match depends on how
               // Value_vs_DisplayName implements Equals, which ComboBox uses to find the item.
               _speed_Control.SelectedItem = new Value_vs_DisplayName( caliConfigParam.speedMode , "" );

               // Subscribed after the stored mode is selected, so the initial selection is not
               // written back.
               _speed_Control.SelectedValueChanged += _speedControl_SelectedValueChanged;
            }
            return _speed_Control;
         }
      }

      /// 速度改变
      private void _speedControl_SelectedValueChanged( object sender , EventArgs e )
      {
         EPrintSpeedMode speedValue = (EPrintSpeedMode)( Speed_Control.SelectedItem as Value_vs_DisplayName ).Value;

         // The enum mode is first turned into the matching speed value by GlobalConfigDLL, and
         // only that value is passed to the pattern configuration.
         PrepareParamHelper.XSpeed_2_CaliPatternConfig(
            GlobalConfigDLL.SpeedValue_Selected_Get( speedValue ) );
      }

      public Label OverlapPercent_Label
      {
         get
         {
            if ( null == _overlapPercent_Label )
            {
               _overlapPercent_Label = new Label();
               _overlapPercent_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(
                  EStringResourceId.Overlap ) + "(%)";

               GlobalOption.Instance.SetFont_AdjustControlSize( _overlapPercent_Label );
            }
            return _overlapPercent_Label;
         }
      }

      public NumericUpDown OverlapPercent_Control
      {
         get
         {
            if ( null == _overlapPercent_Control )
            {
               _overlapPercent_Control = new NumericUpDown();
               _overlapPercent_Control.TextAlign = HorizontalAlignment.Center;
               // Whole percentages from 0 to 100. The handler truncates Value to int, which loses
               // nothing with zero decimal places.
               _overlapPercent_Control.Minimum = 0;
               _overlapPercent_Control.Maximum = 100;
               _overlapPercent_Control.DecimalPlaces = 0;

               GlobalOption.Instance.SetFont_AdjustControlSize( _overlapPercent_Control );

               // The stored overlap is shown before ValueChanged is hooked, so loading it does not
               // trigger a write back.
               StaticHelper.NumericUpDown_SetValue( _overlapPercent_Control ,
                  (decimal)GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get().overlapPercent );

               _overlapPercent_Control.ValueChanged += _overlapPercent_Control_ValueChanged;
            }
            return _overlapPercent_Control;
         }
      }

      private void _overlapPercent_Control_ValueChanged( object sender , EventArgs e )
      {
         // Read-modify-write: the whole struct is fetched and only overlapPercent is replaced, so
         // the other fields of the head-vertical image config keep their stored values.
         SHeadVertical_Image image = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
         image.overlapPercent = (int)OverlapPercent_Control.Value;
         GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Set( ref image );
      }

      public Label LoopCount_Label
      {
         get
         {
            if ( null == _loopCount_Label )
            {
               _loopCount_Label = new Label();
               _loopCount_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.Loop_Count );

               GlobalOption.Instance.SetFont_AdjustControlSize( _loopCount_Label );
            }
            return _loopCount_Label;
         }
      }

      public NumericUpDown LoopCount_Control
      {
         get
         {
            if ( null == _loopCount_Control )
            {
               _loopCount_Control = new NumericUpDown();
               _loopCount_Control.TextAlign = HorizontalAlignment.Center;
               // At least one loop is enforced by the control itself, so zero or negative counts
               // never reach the configuration.
               _loopCount_Control.Minimum = 1;
               _loopCount_Control.Maximum = 9999;
               _loopCount_Control.DecimalPlaces = 0;
               GlobalOption.Instance.SetFont_AdjustControlSize( _loopCount_Control );

               StaticHelper.NumericUpDown_SetValue( _loopCount_Control ,
                  (decimal)GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get().loopCount );

               _loopCount_Control.ValueChanged += _loopCount_Control_ValueChanged;
            }
            return _loopCount_Control;
         }
      }

      private void _loopCount_Control_ValueChanged( object sender , EventArgs e )
      {
         SHeadVertical_Image image = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
         image.loopCount = (int)LoopCount_Control.Value;
         GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Set( ref image );

         // After the new loop count is stored, the job width is read again from the pattern DLL
         // and shown in the read-only width field, converted from millimeters to the current
         // length unit.
         float imagewidth_mm_Curject = DataProcessPatternDLL.Mechanical_HeadVertical_JobWidth_mm_Get();
         StaticHelper.NumericUpDown_SetValue( ImageWidth_Control , (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue( imagewidth_mm_Curject ) );
      }

      public Label ImageWidth_Label
      {
         get
         {
            if ( null == _imageWidth_Label )
            {
               _imageWidth_Label = new Label();
               // The unit abbreviation is taken once, when the label is created, so the caption
               // shows the unit in effect at that moment.
               _imageWidth_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.Width ) +
                  "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";

               GlobalOption.Instance.SetFont_AdjustControlSize( _imageWidth_Label );
            }
            return _imageWidth_Label;
         }
      }

      public NumericUpDown ImageWidth_Control
      {
         get
         {
            if ( null == _imageWidth_Control )
            {
               _imageWidth_Control = new NumericUpDown();
               _imageWidth_Control.TextAlign = HorizontalAlignment.Center;
               // Display only: the user cannot edit it, and it has no ValueChanged handler. Its
               // value is set here and by the loop count handler.
               _imageWidth_Control.Enabled = false;
               // A symmetric range with two decimals holds the converted width in whichever unit
               // is current.
               _imageWidth_Control.Minimum = -9999;
               _imageWidth_Control.Maximum = 9999;
               _imageWidth_Control.DecimalPlaces = 2;
               GlobalOption.Instance.SetFont_AdjustControlSize( _imageWidth_Control );

               // The pattern DLL gives the width in millimeters, and LengthUnitHelper converts it
               // to the unit named in ImageWidth_Label.
               float imagewidth_mm_Curject = DataProcessPatternDLL.Mechanical_HeadVertical_JobWidth_mm_Get();
               StaticHelper.NumericUpDown_SetValue( _imageWidth_Control , (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue( imagewidth_mm_Curject ) );
            }
            return _imageWidth_Control;
         }
      }
      #endregion

      #region 事件处理
      /// 打印图片
      void _button_Print_Click( object sender , EventArgs e )
      {
         // Queues a print of the color alignment pattern. The settings above are not passed along;
         // they are already stored in the shared configuration by the change handlers.
         PrintQueueManager.Instance.PrintPattern( EPrintType.Pattern_ColorAlignment );
      }
      #endregion

      #region Designer
      /// <summary> 
      /// 必需的设计器变量。
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// 清理所有正在使用的资源。
      /// </summary>
      /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
      protected override void Dispose( bool disposing )
      {
         // Frees only what the designer container holds. The lazily built child controls are
         // released by base.Dispose when they belong to Controls.
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary> 
      /// 设计器支持所需的方法 - 不要修改
      /// 使用代码编辑器修改此方法的内容。
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      }
      #endregion
   }
}
