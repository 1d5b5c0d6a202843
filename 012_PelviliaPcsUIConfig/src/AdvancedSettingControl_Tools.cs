/*
 * Hosts the tool-side advanced panels for axis, speed, basic global settings, head protection and
 * motor origin and direction in a three-column grid, enabled only while the printer status is
 * Ready. Construction builds the grid from lazily created panel properties. Load fetches the
 * status from PrinterStatusDLL and subscribes to MsgProcessor, and Disposed removes the
 * subscription. Status messages are unmarshalled into SPrinterStatusData, stored through
 * PrinterStatusType, and the setter queues an Enabled refresh through
 * StaticHelper.BeginInvoke_Custom.
 */
using log4net;
using System;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using System.Runtime.InteropServices;
using Pelvilia.Common.Tools;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Pcs.UI.Config.PWC;
using Pelvilia.Pcs.UI.Config.Job;


namespace Pelvilia.Pcs.UI.Config {
	public partial class AdvancedSettingControl_Tools : UserControl {
		private ILog _log;

		/// <summary>
		/// Holds the most recent status, set on Load and on each PrinterStatus message; it decides
		/// whether the control is enabled.
		/// </summary>
		private EPrinterStatus			_printerStatusType;
		private JobBasicConfigControl	_jobBasicConfigControl;
		private Copy_Region_ConfigControl	_copy_Region_ConfigControl;
		private GlobalBasicConfigControl	_globalBasicConfigControl;
		/// <summary>
		/// Despite its name, this field holds an InkStripeConfigControl, the same type the sibling
		/// control keeps in a field named without the Global prefix.
		/// </summary>
		private InkStripeConfigControl	_globalInkStripeConfigControl;
		private MotorOriginExistControl	_motorOriginExistControl;
		private LcdParamControl	_lcdParamControl;
		private	PrintSpeedConfigControl _printSpeedControl;
		private	HeadProtect_InitParamControl _headProtect_InitParamControl;
		private ColorChannelConfigControl	_colorChannelConfigControl;
		private	CrossFlagControl _crossFlagControl;
		private	MotorDirectionPropertyControl	_motorDirectionPropertyControl;
		private	MotorOriginPropertyControl		_motorOriginPropertyControl;
		private	AxisParamControl					_axisParamControl;
		private	OtherConfigControl					_otherConfigControl;
		private FeatherConfigControl _featherConfigControl;

		/// <summary>
		/// Built lazily, named after the type declaring this getter, AdvancedSettingControl_Tools.
		/// </summary>
		private ILog log {
			get {
				if( _log == null ) {
					String name = System.Reflection.MethodInfo. GetCurrentMethod( ).DeclaringType.ToString( );
					_log = LogManager.GetLogger( name );
				}

				return _log;
			}
		}



		/// <summary>
		/// Initialize must follow InitializeComponent, because it overrides the AutoScaleMode that
		/// the designer sets.
		/// </summary>
		public AdvancedSettingControl_Tools( ) {
			InitializeComponent( );
			Initialize( );
		}

		/// <summary>
		/// Scaling is turned off before the GlobalOption font is applied, and the grid is built at
		/// once, so the size is fixed before Load runs.
		/// </summary>
		private void Initialize( ) {
			this.AutoScaleMode = AutoScaleMode.None;
			this.Font = GlobalOption.Instance.Font;

			// Subscribing in Load instead of the constructor means no messages reach a control
			// that has not been shown yet.
			Load += new EventHandler( AdvancedSettingControl_Load );
			Disposed += new EventHandler( AdvancedSetting_Disposed );

			Initialize_Layout( );
		}


		/// <summary>
		/// Reading the status first sets Enabled from the current state instead of waiting for the
		/// next PrinterStatus message.
		/// </summary>
		private void AdvancedSettingControl_Load( object sender, EventArgs e ) {
			PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get( );

			MsgProcessor.Instance.Event_Message += new CM_Callback( Instance_Event_Message );
		}
		/// <summary>
		/// The unsubscribe matches the Load subscription by target and method; without it,
		/// MsgProcessor would keep calling into a disposed control.
		/// </summary>
		private void AdvancedSetting_Disposed( object sender, EventArgs e ) {
			MsgProcessor.Instance.Event_Message -= new CM_Callback( Instance_Event_Message );
		}

		/// <summary>
		/// Always reports true to MsgProcessor, whatever the message id.
		/// </summary>
		private Boolean Instance_Event_Message( IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen ) {
			MessageProc( messageId, messageBuffer, messageBufferLen );

			return true;
		}

		/// <summary>
		/// Returns 0 on both paths; messages other than PrinterStatus are ignored, and
		/// messageBufferLen is not used.
		/// </summary>
		private Int32 MessageProc( EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen ) {
#region Check EMessageIdType.PrinterStatus
			if( messageId == EMessageIdType.PrinterStatus ) {
				// The structure is copied out of the native buffer before PrinterStatusChanged
				// uses it.
				SPrinterStatusData data = (SPrinterStatusData)Marshal.PtrToStructure( messageBuffer, typeof( SPrinterStatusData ) );
				PrinterStatusChanged( data );

				return 0;
			}
#endregion
			return 0;
		}
		private Int32 PrinterStatusChanged( SPrinterStatusData detailInfo ) {
			PrinterStatusType = detailInfo.printerStatus;

			return 0;
		}

		/// <summary>
		/// Enabled is not set from the caller's context; the update is passed as a MethodInvoker to
		/// StaticHelper.BeginInvoke_Custom with this control.
		/// </summary>
		private void UpdateEnable_UIThread( ) {
			MethodInvoker mi = delegate { Update_PropertyEnable( ); };
			StaticHelper.BeginInvoke_Custom( this, mi );
		}

		/// <summary>
		/// Only Ready enables the control; every other status greys out the whole grid, because
		/// disabling a container disables its children.
		/// </summary>
		private void Update_PropertyEnable( ) {
			this.Enabled =( PrinterStatusType == EPrinterStatus.Ready);
		}





		/// <summary>
		/// Each set queues a refresh, so repeating the same status still schedules
		/// Update_PropertyEnable.
		/// </summary>
		public EPrinterStatus PrinterStatusType {
			get { return _printerStatusType; }
			set { 
				_printerStatusType = value;
				UpdateEnable_UIThread( );
			}
		}

		/// <summary>
		/// The panel properties share one rule: the first get creates the control and later gets
		/// return that instance. Controls whose properties Initialize_Layout does not read, like
		/// this one, are built only when some caller asks for them and are not placed in this grid.
		/// </summary>
		public JobBasicConfigControl JobBasicConfigControl {
			get {
				if( _jobBasicConfigControl == null ) {
					_jobBasicConfigControl = new JobBasicConfigControl( );
				}
				return _jobBasicConfigControl;
			}
		}
		public Copy_Region_ConfigControl Copy_Region_ConfigControl {
			get {
				if( _copy_Region_ConfigControl == null ) {
					_copy_Region_ConfigControl = new Copy_Region_ConfigControl();
				}
				return _copy_Region_ConfigControl;
			}
		}
		public GlobalBasicConfigControl GlobalBasicConfigControl {
			get {
				if( _globalBasicConfigControl == null ) {
					_globalBasicConfigControl = new GlobalBasicConfigControl( );
				}
				return _globalBasicConfigControl;
			}
		}
		public InkStripeConfigControl GlobalInkStripeConfigControl {
			get {
				if( _globalInkStripeConfigControl == null ) {
					_globalInkStripeConfigControl = new InkStripeConfigControl( );
				}
				return _globalInkStripeConfigControl;
			}
		}
		/// <summary>
		/// Builds a 3-column grid with 4-pixel spacing. The GridData for the axis panel passes
		/// extra arguments 1 and 2, which no other cell here does.
		/// </summary>
		private void Initialize_Layout( ) {
			GridLayout gl = new GridLayout( this, 3 );
			gl.SetSpacing( 4, 4 );

			GridData gd = new GridData( AxisParamControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, false, false, 1, 2 );
			gd.Layout = gl;

			// The next cells are attached one after another by setting Layout to gl, with the gd
			// variable reused each time.
			gd = new GridData( PrintSpeedControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;
			gd = new GridData( GlobalBasicConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;
			gd = new GridData( HeadProtect_InitParamControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;

			gd = new GridData( MotorOriginPropertyControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;

			gd = new GridData( MotorDirectionPropertyControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;

			// Sized only after the last cell is attached so the preferred size includes every
			// panel.
			this.Size = gl.PreferredContainerSize;
		}


		public MotorOriginExistControl MotorOriginExistControl {
			get {
				if( _motorOriginExistControl == null ) {
					_motorOriginExistControl = new MotorOriginExistControl();
				}
				return _motorOriginExistControl;
			}
		}

		public LcdParamControl LcdParamControl {
			get {
				if( _lcdParamControl == null ) {
					_lcdParamControl = new LcdParamControl();
				}
				return _lcdParamControl;
			}
		}

		/// <summary>
		/// Read by Initialize_Layout, so it is created during construction.
		/// </summary>
		public PrintSpeedConfigControl PrintSpeedControl {
			get {
				if( _printSpeedControl == null ) {
					_printSpeedControl = new PrintSpeedConfigControl( );
				}
				return _printSpeedControl;
			}
		}

		public HeadProtect_InitParamControl HeadProtect_InitParamControl {
			get {
				if( _headProtect_InitParamControl == null ) {
					_headProtect_InitParamControl = new HeadProtect_InitParamControl( );
				}
				return _headProtect_InitParamControl;
			}
		}
		public ColorChannelConfigControl ColorChannelConfigControl {
			get {
				if( _colorChannelConfigControl == null ) {
					_colorChannelConfigControl = new ColorChannelConfigControl( );
				}
				return _colorChannelConfigControl;
			}
		}
		/*---------------------------------------------------*/
		//交叉打印Control
		public CrossFlagControl CrossFlagControl {
			get {
				if (_crossFlagControl == null) {
					_crossFlagControl = new CrossFlagControl();					
				}
				return _crossFlagControl; 
			}
		}
		/*---------------------------------------------------*/
		public MotorDirectionPropertyControl MotorDirectionPropertyControl {
			get {
				if( _motorDirectionPropertyControl == null ) {
					_motorDirectionPropertyControl = new MotorDirectionPropertyControl( );
				}
				return _motorDirectionPropertyControl;
			}
		}

		public MotorOriginPropertyControl MotorOriginPropertyControl {
			get {
				if( _motorOriginPropertyControl == null ) {
					_motorOriginPropertyControl = new MotorOriginPropertyControl( );
				}
				return _motorOriginPropertyControl;
			}
		}

		public AxisParamControl AxisParamControl {
			get {
				if( _axisParamControl == null ) {
					_axisParamControl = new AxisParamControl( );
				}
				return _axisParamControl;
			}
		}


		/// <summary>
		/// Not read by Initialize_Layout; it is created only if a caller reads this property.
		/// </summary>
		public OtherConfigControl OtherConfigControl {
			get {
				if( _otherConfigControl == null ) {
					_otherConfigControl = new OtherConfigControl( );
				}
				return _otherConfigControl;
			}
		}

		public FeatherConfigControl FeatherConfigControl {
			get {
				if (_featherConfigControl == null) {
					_featherConfigControl = new FeatherConfigControl();
				}
				return _featherConfigControl;
			}
		}
	}
}
