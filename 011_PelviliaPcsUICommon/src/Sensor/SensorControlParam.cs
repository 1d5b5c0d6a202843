/*
 * Holds the display settings for one sensor indicator: caption and tooltip text, border, size,
 * status colours, font and margins. Only SensorStatus raises an event. Its setter stores a changed
 * value first and then fires Event_SensorStatus_Changed, so handlers read the new status.
 * Assigning the current value raises nothing.
 */
using System;
using Pelvilia.Common.CustomXmlSerialize;
using System.Drawing;
using System.Drawing.Printing;




namespace Pelvilia.Pcs.UI.Common.Sensor
{
	public class SensorControlParam
	{


		/// <summary>
		/// 传感器实际表述字符串
		/// </summary>
		private string _text = string.Empty;



		/// <summary>
		/// 传感器实际表述字符串
		/// </summary>
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}


		/// <summary>
		/// 传感器ToolTip字符串
		/// </summary>
		private string _text_ToolTip = string.Empty;



		/// <summary>
		/// 传感器ToolTip字符串
		/// </summary>
		public string Text_ToolTip
		{
			get
			{
				return _text_ToolTip;
			}
			set
			{
				_text_ToolTip = value;
			}
		}


		[CustomComment("必须是偶数，>= 2")]
		private int _borderThickness = 2;


		public int BorderThickness
		{
			get
			{
				return _borderThickness;
			}
			set
			{
				_borderThickness = value;
			}
		}


		private Color _borderColor = Color.Black;


		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
			}
		}


		private Size _size = new Size(4, 4);


		public Size Size
		{
			get
			{
				return _size;
			}
			set
			{
				_size = value;
			}
		}


		public event EventHandler Event_SensorStatus_Changed;
		private void Invoke_Event_SensorStatus_Changed()
		{
			// With no subscribers the event field is null, and calling it would throw
			// NullReferenceException.
			if (Event_SensorStatus_Changed != null)
			{
				Event_SensorStatus_Changed(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// A new instance starts as Warning. Setting Warning before any other value therefore
		/// raises no change event.
		/// </summary>
		private SensorStatus _sensorStatus = SensorStatus.Warning;


		public SensorStatus SensorStatus
		{
			get
			{
				return _sensorStatus;
			}
			set
			{
				// The equality guard keeps repeated identical updates from raising the event
				// again.
				if (_sensorStatus != value)
				{
					_sensorStatus = value;

					Invoke_Event_SensorStatus_Changed();
				}
			}
		}


		private Color _normalColor = Color.GreenYellow;


		public Color NormalColor
		{
			get
			{
				return _normalColor;
			}
			set
			{
				_normalColor = value;
			}
		}


		private Color _warningColor = Color.Red;


		public Color WarningColor
		{
			get
			{
				return _warningColor;
			}
			set
			{
				_warningColor = value;
			}
		}


		/// <summary>
		/// There is no default, so Font returns null until a font is assigned.
		/// </summary>
		private Font _font;


		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}


		private Margins _margins;

		/// <summary>
		/// 字和闪动方块垂直方向的间距
		/// </summary>
		public Margins Margins
		{
			get
			{
				// A null value, whether never set or set to null, is replaced on read by 4 on
				// every side.
				if (_margins == null)
				{
					_margins = new Margins(4, 4, 4, 4);
				}
				return _margins;
			}
			set
			{
				_margins = value;
			}
		}



	}
}
