/*
 * Hosts a set of advanced printer-setting panels in a three-column grid and enables the whole
 * panel only while the printer reports Ready. The constructor builds the layout, and each panel is
 * created by its lazy property the first time the layout asks for it. Load reads the current
 * status from PrinterStatusDLL and subscribes to MsgProcessor messages; Disposed unsubscribes.
 * Each PrinterStatus message is copied out of its buffer and stored through PrinterStatusType,
 * whose setter queues the Enabled update through StaticHelper.BeginInvoke_Custom. The UV panel is
 * laid out only when the global UV flag is on.
 */
using log4net;
using System;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.Tools;
using System.Runtime.InteropServices;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Pcs.UI.Config.Job;
using Pelvilia.Pcs.DataType.Tools;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Config.UV;

namespace Pelvilia.Pcs.UI.Config {
	public partial class AdvancedSettingControl : UserControl {
		private ILog _log;

		/// <summary>
		/// Last printer status seen, from Load or from a PrinterStatus message;
		/// Update_PropertyEnable reads it to decide Enabled.
		/// </summary>
		private EPrinterStatus			_printerStatusType;
		private JobBasicConfigControl	_jobBasicConfigControl;
		private Copy_Region_ConfigControl	_copy_Region_ConfigControl;
		private GlobalBasicConfigControl	_globalBasicConfigControl;
		private InkStripeConfigControl	_inkStripeConfigControl;
		private SpitSlotConfigControl	_spitSlotConfigControl;
		private UVSettingControl_GroupBox	 _uvSettingControl_GroupBox;
		private PrintSpeedConfigControl	_printSpeedControl;
		private ColorChannelConfigControl	_colorChannelConfigControl;
		private CrossFlagControl _crossFlagControl;


		private PWC.AutoClean.PWCAutoCleanControl	_pwcAutoCleanConfigControl;

		private MotorOriginPropertyControl	_motorOriginPropertyControl;
		private AxisParamControl	_axisParamControl;
		private OtherConfigControl _otherConfigControl;
		private FeatherConfigControl _featherConfigControl;

		/// <summary>
		/// Creates the logger on first use, named by the type that declares this getter, so the
		/// name is the full AdvancedSettingControl type name.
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
		/// Designer setup runs first so that Initialize can replace its AutoScaleMode and font
		/// settings.
		/// </summary>
		public AdvancedSettingControl( ) {
			InitializeComponent( );
			Initialize( );
		}

		/// <summary>
		/// AutoScaleMode is set to None so the font from GlobalOption does not rescale the
		/// children. The layout is built here in the constructor, so the panels exist and the size
		/// is set before Load fires.
		/// </summary>
		private void Initialize( ) {
			this.AutoScaleMode = AutoScaleMode.None;
			this.Font = GlobalOption.Instance.Font;

			// Status polling and message subscription wait until Load. Until then the
			// PrinterStatusType setter has not run, so Enabled keeps its default.
			Load += new EventHandler( AdvancedSettingControl_Load );
			Disposed += new EventHandler( AdvancedSetting_Disposed );

			Initialize_Layout( );
		}


		/// <summary>
		/// The status is read once on Load so the enabled state is right before any message
		/// arrives; later changes come only through Event_Message.
		/// </summary>
		private void AdvancedSettingControl_Load( object sender, EventArgs e ) {
			PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get( );

			MsgProcessor.Instance.Event_Message += new CM_Callback( Instance_Event_Message );
		}
		/// <summary>
		/// Removing a new delegate works because delegates compare equal by target and method. If
		/// Load never ran, this removal finds nothing and changes nothing.
		/// </summary>
		private void AdvancedSetting_Disposed( object sender, EventArgs e ) {
			MsgProcessor.Instance.Event_Message -= new CM_Callback( Instance_Event_Message );
		}

		/// <summary>
		/// Every message is forwarded and true is returned whatever MessageProc does with it.
		/// </summary>
		private Boolean Instance_Event_Message( IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen ) {
			MessageProc( messageId, messageBuffer, messageBufferLen );

			return true;
		}

		/// <summary>
		/// Only PrinterStatus messages are handled; all other ids fall through, and both paths
		/// return 0. The buffer length is passed in but not read.
		/// </summary>
		private Int32 MessageProc( EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen ) {
#region Check EMessageIdType.PrinterStatus
			if( messageId == EMessageIdType.PrinterStatus ) {
				// Copies the unmanaged buffer into a managed SPrinterStatusData, so the structure
				// stays valid after the callback returns.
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
		/// The Enabled change is handed to StaticHelper.BeginInvoke_Custom with this control as
		/// target instead of being set directly, because the setter runs both from Load and from
		/// the message callback.
		/// </summary>
		private void UpdateEnable_UIThread( ) {
			MethodInvoker mi = delegate { Update_PropertyEnable( ); };
			StaticHelper.BeginInvoke_Custom( this, mi );
		}

		/// <summary>
		/// Any status other than Ready disables the control, and with it every child panel; for
		/// example, a status of Ready sets Enabled to true.
		/// </summary>
		private void Update_PropertyEnable( ) {
			this.Enabled = ( PrinterStatusType == EPrinterStatus.Ready );
		}






		/// <summary>
		/// Every assignment queues an Enabled update, even when the value has not changed.
		/// </summary>
		public EPrinterStatus PrinterStatusType {
			get { return _printerStatusType; }
			set { 
				_printerStatusType = value;
				UpdateEnable_UIThread( );
			}
		}

		/// <summary>
		/// Each panel property creates its control on first access and then returns the same
		/// instance. Properties that Initialize_Layout does not touch, such as this one, add
		/// nothing to this control's layout; a caller that reads one must host it itself.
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
		public InkStripeConfigControl InkStripeConfigControl {
			get {
				if( _inkStripeConfigControl == null ) {
					_inkStripeConfigControl = new InkStripeConfigControl( );
				}
				return _inkStripeConfigControl;
			}
		}
		/// <summary>
		/// Each GridData is attached by assigning gl to its Layout, and the gd variable is reused,
		/// so no GridData is kept after this method.
		/// </summary>
		private void Initialize_Layout( ) {
			GridLayout gl = new GridLayout( this, 3 );
			gl.SetSpacing( 4, 4 );

			GridData gd = new GridData( FeatherConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;
			gd = new GridData( InkStripeConfigControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, false, false );
			gd.Layout = gl;
			// Unlike the other cells, this one passes the extra arguments 1 and 2 to GridData.
			gd = new GridData( PwcAutoCleanConfigControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, false, false, 1, 2 );
			gd.Layout = gl;

			gd = new GridData( ColorChannelConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false);
			gd.Layout = gl;
			gd = new GridData( OtherConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false );
			gd.Layout = gl;

			// When the UV flag is off, UvSettingControl_GroupBox is never read here, so the UV
			// panel is not created at all.
			if( GlobalConfigDLL.BasicConfig_EnableUV_Get( ) ) {
				gd = new GridData( UvSettingControl_GroupBox, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false);
				gd.Layout = gl;
			}

			// The size is read after every cell is attached so that it covers all of them,
			// including the optional UV cell.
			this.Size = gl.PreferredContainerSize;
		}

		public SpitSlotConfigControl SpitSlotConfigControl {
			get {
				if( _spitSlotConfigControl == null ) {
					_spitSlotConfigControl = new SpitSlotConfigControl( );
				}
				return _spitSlotConfigControl;
			}
		}




		/// <summary>
		/// Created only on first access; Initialize_Layout reads it only when the UV flag is on.
		/// </summary>
		public UVSettingControl_GroupBox UvSettingControl_GroupBox {
			get {
				if( _uvSettingControl_GroupBox == null ) {
					_uvSettingControl_GroupBox = new UVSettingControl_GroupBox();
				}
				return _uvSettingControl_GroupBox;
			}
		}

		public PrintSpeedConfigControl PrintSpeedControl {
			get {
				if( _printSpeedControl == null ) {
					_printSpeedControl = new PrintSpeedConfigControl( );
				}
				return _printSpeedControl;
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
		public PWC.AutoClean.PWCAutoCleanControl PwcAutoCleanConfigControl {
			get {
				if( _pwcAutoCleanConfigControl == null ) {
					_pwcAutoCleanConfigControl = new PWC.AutoClean.PWCAutoCleanControl( );
				}
				return _pwcAutoCleanConfigControl;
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


		public OtherConfigControl OtherConfigControl {
			get {
				if( _otherConfigControl == null ) {
					_otherConfigControl = new OtherConfigControl( );
				}
				return _otherConfigControl;
			}
		}

		/// <summary>
		/// Read by Initialize_Layout as the first cell of the grid.
		/// </summary>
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
