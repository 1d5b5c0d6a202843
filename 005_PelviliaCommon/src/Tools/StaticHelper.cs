using System.Text.RegularExpressions;
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using log4net;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Security.Principal;

namespace Pelvilia.Common.Tools
{
    /// <summary>
	/// 静态功能类
	/// </summary>

	public static class StaticHelper
	{
		#region 本地成员 _log
        /// <summary>
        /// Pack = 1 with a single R4 field makes the layout exactly four bytes, letting
        /// IntPtr_2_Float32 read a raw float from any address.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SCustomData_Float32
        {
            [MarshalAs(UnmanagedType.R4)]
            public float fValue;
        }

		static ILog _log = null;
		
		/// <summary>
		/// 静态类是没有构造函数的    动态获取基类的类型
		/// </summary>
		private static ILog log
		{
			get
			{
				if( _log == null)
				{
                    // GetCurrentMethod is the property getter, so DeclaringType names StaticHelper
                    // as the logger; the lazy check is not synchronized, which at worst fetches
                    // the same logger twice.
                    _log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
				}

				return _log;
			}
		}
		#endregion

		/// <summary>
		/// 获取图片
		/// </summary>
		/// <param name="relativePath"></param>
		/// <returns></returns>
		public static Image LoadImage( string relativePath)
		{
			// The path is resolved against the executable's folder, not the current directory;
			// Image.FromFile keeps the file locked while the image exists.
			// The image loader wants the platform's separators: under Mono it fails on backslashes.
			return Image.FromFile( Path.Combine( Application.StartupPath, relativePath).Replace('\\', Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// 异步调用委托，只要调用BeginInvoke_Custom（）或Invoke_Custom（），
		/// 其中会判断委托为Null或Control未准备好便不进行调用，不会出现异常
		/// </summary>
		/// <param name="control"></param>
		/// <param name="method"></param>
		public static void BeginInvoke_Custom( this Control control, Delegate method)
		{
			// Calls made before the handle exists or after disposal are dropped silently instead
			// of throwing, so the delegate may never run.
			if ( ( control == null) || !control.IsHandleCreated || ( method == null) || control.IsDisposed )
			{
				return;
			}
			control.BeginInvoke( method);
		}
		/// <summary>
		/// 异步调用委托
		/// </summary>
		/// <param name="control"></param>
		/// <param name="method"></param>
		/// <param name="millisecondTimeout"></param>
		public static void BeginInvoke_Custom( this Control control, Delegate method, int millisecondTimeout)
		{
			// Blocks the calling thread for up to millisecondTimeout while waiting for the handle;
			// it must not run on the UI thread that would create that handle.
			if ( control != null)
			{ WaitHandleCreated( control, millisecondTimeout );}

			if ( ( control == null) || !control.IsHandleCreated || ( method == null) || control.IsDisposed )
			{
				return;
			}
			control.BeginInvoke( method);
		}
		public static bool WaitHandleCreated( Control control, int millisecondTimeout)
		{
			bool result = false;
			while ( true)
			{
				if ( control.IsHandleCreated)
				{
					result = true;
					break;
				}
				if ( millisecondTimeout <= 0)
				{
					break;
				}
				// Polls in slices of at most 100 ms, so a 250 ms timeout sleeps 100, 100, then 50
				// before giving up.
				int sleepTime = Math.Min( 100, millisecondTimeout);
				sleepTime =  Math.Max( sleepTime, 0);
				Thread.Sleep( sleepTime);
				millisecondTimeout -= sleepTime;
			}
			return result;
		}
		/// <summary>
		/// 同步调用委托
		/// </summary>
		/// <param name="control"></param>
		/// <param name="method"></param>
		public static void Invoke_Custom( Control control, Delegate method)
		{
			// Unlike the asynchronous variant this does not check IsDisposed, and Invoke blocks
			// until the UI thread has run the delegate.
			if ( ( control == null) || !control.IsHandleCreated || ( method == null) )
			{
				return;
			}
			control.Invoke( method);
		}

		/// <summary>
		/// 按图片的宽高比，计算图片在指定矩形容器内的的目标区域矩形（矩形容器内自动实现图片的适应性填充）
		/// </summary>
		/// <param name="imageSize"></param>
		/// <param name="containerRect"></param>
		/// <returns></returns>
		public static Rectangle ImageDestRect_CenterDraw( Size imageSize, Rectangle containerRect)
		{
			RectangleF destRectF = ImageDestRect_CenterDraw( new SizeF( imageSize.Width, imageSize.Height), new RectangleF( containerRect.X, containerRect.Y, containerRect.Width, containerRect.Height));
			return new Rectangle( (int)destRectF.X, (int)destRectF.Y, (int)destRectF.Width, (int)destRectF.Height);
		}
		public static RectangleF ImageDestRect_CenterDraw( this SizeF imageSize, RectangleF containerRect)
		{
			// A zero width or height returns an empty rectangle, which avoids the division by zero
			// below.
			if ( imageSize.Width * imageSize.Height == 0)
			{
				return Rectangle.Empty;
			}
			RectangleF destRect = containerRect;
			float widthScale = 0f, heightScale = 0f;
			if ( Math.Abs( imageSize.Width) > float.Epsilon)
			{
				widthScale = containerRect.Width / ( imageSize.Width * 1.0f);
			}
			if ( Math.Abs( imageSize.Height) > float.Epsilon)
			{
				heightScale = containerRect.Height / ( imageSize.Height * 1.0f);
			}
			// When either scale is negative or zero the container rectangle is returned unchanged.
			if ( ( widthScale > 0) && ( heightScale > 0) )
			{
				// The smaller scale is used so the whole image fits, and the image is centered
				// along the axis that has spare room; for example a 200x100 image in a 100x100 box
				// gets scale 0.5, size 100x50 and Y offset 25.
				if ( widthScale > heightScale)
				{
					destRect.Width = Convert.ToInt32( imageSize.Width * heightScale);
					destRect.Height = Convert.ToInt32( imageSize.Height * heightScale);
					destRect.X = containerRect.X + ( containerRect.Width - destRect.Width) / 2;
				}
				else
				{
					destRect.Width = Convert.ToInt32( imageSize.Width * widthScale);
					destRect.Height = Convert.ToInt32( imageSize.Height * widthScale);
					destRect.Y = containerRect.Y + ( containerRect.Height - destRect.Height) / 2;
				}
			}
			return destRect;
		}

		/// <summary>
		/// 计算某控件显示控件所需要的大小
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <returns></returns>
		public static Size String_CalculateSize( this Control control, string text, Font font)
		{
			Size size = Size.Empty;
			// Before the control has its handle it is measured on the screen: CreateGraphics would create the
			// handle too early (a tab page measured before its TabControl has a parent then shows blank under Mono).
			using ( Graphics g = control.IsHandleCreated ? control.CreateGraphics() : Graphics.FromHwnd( IntPtr.Zero) )
			{
				// The flag is ORed into GenericTypographic, which then carries
				// MeasureTrailingSpaces in every later use; trailing spaces count toward the
				// measured width.
				StringFormat sf = StringFormat.GenericTypographic;
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				SizeF sizeF = g.MeasureString( text, font, PointF.Empty, sf);
				// Sizes are rounded up so the text is never clipped by a fractional pixel.
				size = new Size( (int)Math.Ceiling( sizeF.Width), (int)Math.Ceiling( sizeF.Height) );
			}
			return size;
		}

		public static void String_Draw( this Graphics g, string text, Font font, Brush brush, RectangleF rectF)
		{
			// Uses the same format as String_CalculateSize so drawn text matches the size that was
			// measured.
			StringFormat sf = StringFormat.GenericTypographic;
			sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			g.DrawString( text, font, brush, rectF, sf);
		}

		/// <summary>
		///  Version convert routine, converts version strings to datetimes.
		/// </summary>
		/// <param name="ver_str"></param>
		/// <returns></returns>
		public static DateTime FileVersion2DateTime( string ver_str)
		{
			// Return date encoded in version string, which is in the
			// form w.x.y.z, where x is a major version, and y is
			// encoded date (in days since 1/1/2000) and z is encoded
			// time of day info (seconds since midnight / 2), you need to
			// multiply by 2 to get the correct time because
			// the version scheme only allows 16 bits for each number.
			Trace.Assert( ver_str != null && Regex.IsMatch( ver_str, @"^\d+(?:\.\d+){3}$"), "Bad version string: " + ver_str);
			// The format is major.minor.days.halfSeconds, for example 1.2.8000.21600 gives
			// 2000-01-01 plus 8000 days at 12:00:00, because 21600 times 2 is 43200 seconds.
			string[] parts = ver_str.Split( ".".ToCharArray());
			int numDays = int.Parse( parts[2]);
			// The last field holds seconds divided by 2 so that a full day of 86400 seconds fits
			// in 16 bits; only even seconds come back.
			int numSec	= int.Parse( parts[3]) * 2;
			int seconds	= numSec % 60;
			int minutes = ( numSec - seconds ) / 60;
			int hours	= minutes / 60;
			minutes = minutes % 60;
			DateTime startDate = new DateTime( 2000, 1, 1);
			TimeSpan timeSpan = new TimeSpan( numDays, hours, minutes, seconds);
			return startDate + timeSpan; 
		}

		/// <summary>
		/// 返回一个版本号，时间编码为自2000/1/1起的天数和当日秒数的一半
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		public static string DateTime2VersionString( int majorVer, int minorVer, DateTime dateTime )	
		{	
			// Args are SW version major and minor ranges, 1-9.
			// Return w.x.y.z where 
			// x - major version
			// y - minor version
			// z - is encoded as:  days.seconds since midnight
			// Note that seconds since midnight is divided by 2,
			// because version scheme only allows 16 bits for each number,
			// so we cut off the last bit of the seconds value.
			DateTime startDate	= new DateTime( 2000, 1, 1);
			DateTime now		= dateTime;
			TimeSpan days		= now - startDate;
			TimeSpan timeOfDay	= now - new DateTime( now.Year, now.Month, now.Day);

			// This produces the version as major.minor.days.halfSeconds; odd seconds round down,
			// and a date before 2000 gives a negative day count.
			return majorVer +"." +  minorVer + "." +  days.Days + "." +  Convert.ToInt32( timeOfDay.TotalSeconds) / 2;
		}

		public static string EntryAssemblyBuildTimeString()
		{
			// Only meaningful when the entry assembly's file version was produced by
			// DateTime2VersionString; any other version scheme yields an unrelated date.
			DateTime buildTime = FileVersion2DateTime( FileVersionInfo.GetVersionInfo( Assembly.GetEntryAssembly().Location).FileVersion);
			return string.Format( "{0}/{1:d2}/{2:d2} {3:d2}:{4:d2}:{5:d2}", buildTime.Year, buildTime.Month, buildTime.Day, buildTime.Hour, buildTime.Minute, buildTime.Second );
		}

		public static void NumericUpDown_SetValue( this NumericUpDown control, decimal value, Color outOfRange_BackColor)
		{
			decimal controlValue = value;

			bool isOutOfRange = false;
			// A value outside the range is clamped, since assigning NumericUpDown.Value outside
			// Minimum and Maximum throws.
			if (controlValue < control.Minimum)
			{
				controlValue = control.Minimum;
				isOutOfRange = true;
			}
			else if (controlValue > control.Maximum)
			{
				controlValue = control.Maximum;
				isOutOfRange = true;
			}
			control.Value = controlValue;
			if ( isOutOfRange)
			{
				// The back color is only set here and never restored when a later value is in
				// range.
				control.BackColor = outOfRange_BackColor;
			}
		}

		public static void NumericUpDown_SetValue( this NumericUpDown control, decimal value)
		{
			decimal controlValue = value;

			// Clamps silently into [Minimum, Maximum] with no visual signal.
			controlValue = Math.Min( controlValue, control.Maximum);
			controlValue = Math.Max( controlValue, control.Minimum);

			control.Value = controlValue;
		}

		/// <summary>
		/// 计算文件路径相对于目录路径的相对路径
		///		此函数不能改成静态属性，两个耦合的参数只有一个属性表达出来也怪(null.ToLower())
		/// </summary>
		/// <param name="fileFullPath"></param>
		/// <param name="dirFullPath"></param>
		/// <returns></returns>
		public static string RelativeDir_Get( string fileFullPath, string dirFullPath)
		{
			// A trailing separator is appended so that "C:\ab" is not treated as a prefix of
			// "C:\abc\file".
			if ( !dirFullPath.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
			{
				dirFullPath += Path.DirectorySeparatorChar;
			}

			// 比较不区分大小写
			if ( !fileFullPath.ToLower().StartsWith( dirFullPath.ToLower() ) )
			{
				throw new CustomApplicationException(  "FilePath = " + fileFullPath + ",Dir = " + dirFullPath);
			}
			
			// The result has no leading separator, for example "C:\Data\sub\a.txt" against
			// "C:\Data" gives "sub\a.txt".
			return fileFullPath.Substring( dirFullPath.Length);
		}

		#region 使用第三方库
		private static Icon Bitmap_2_Icon( Bitmap bitmap)
		{
			return Icon.FromHandle( bitmap.GetHicon() );
		}

		/// <summary>
		/// 数组转STRING
		/// </summary>
		/// <param name="arr"></param>
		/// <param name="separator"></param>
		/// <returns></returns>
		public static string Array2String( Array arr, string separator)
		{
			if ( arr == null)
			{
				return "null";
			}
			string str = string.Empty;
			foreach ( object obj in arr)
			{
				// An element whose ToString is empty keeps str empty, so no separator is written
				// before the next element.
				if ( string.IsNullOrEmpty( str) )
				{
				}
				else
				{
					str += separator;
				}
				// A null element throws NullReferenceException.
				str += obj.ToString();
			}
			return str;
		}

		/// <summary>
		/// 递归搜索文件夹，并返回文件列表，效率慢
		/// </summary>
		/// <param name="fullDir"></param>
		/// <returns></returns>
		public static List<string> AllFilePathList_Get( string fullDir)
		{
			List<string> fileList = new List<string>();
			if ( !Directory.Exists( fullDir) )
			{
				return fileList;
			}

			string[] files = null;
			try
			{
				// A folder whose listing fails is logged and skipped, so the returned list can be
				// incomplete without any exception reaching the caller.
				files = Directory.GetFiles( fullDir);
			}
			catch ( UnauthorizedAccessException error)
			{
				log.Error( error);
				log.Info( "UnauthorizedAccessException : " + fullDir);
			}
			catch ( Exception error)
			{
				log.Error( error);
			}

			if ( files != null)
			{
				fileList.AddRange( files);
			}

			string[] dirs = null;
			try
			{
				dirs = Directory.GetDirectories( fullDir);
			}
			catch ( UnauthorizedAccessException error)
			{
				log.Error( error);
				log.Info( "UnauthorizedAccessException : " + fullDir);
			}
			catch ( Exception error)
			{
				log.Error( error);
			}

			if ( dirs != null)
			{
				foreach ( string dir in dirs)
				{
					// The recursion has no depth or cycle guard, so a junction pointing back up
					// the tree can recurse until the stack overflows.
					List<string> tempFileList = AllFilePathList_Get( dir);
					if ( tempFileList != null)
					{
						fileList.AddRange( tempFileList);
					}
				}
			}

			return fileList;
		}
		#endregion

		#region 文件操作
		/// <summary>
		/// 尝试占据整个文件，以查看文件结合是否结束
		/// </summary>
		/// <param name="fileFullPath"></param>
		/// <returns></returns>
		public static bool TryOccupyFile( string fileFullPath)
		{
			bool result = false;
			FileInfo file_info = new FileInfo( fileFullPath);
			try
			{								
				// FileShare.None succeeds only when no other handle is open on the file, which
				// shows that a writer has finished.
				using ( file_info.Open( FileMode.Open,FileAccess.Read,FileShare.None) ){}
				result = true;
			}
			catch ( Exception error)
			{
				log.Error( error);				
			}
			return result;
		}
		#endregion

		#region Struct - Bytes 转换
		/// <summary>
		/// 结构体转换为字节数组
		/// </summary>
		/// <param name="structObj"></param>
		/// <returns></returns>
		public static byte[] StructToBytes( object structObj)
		{
			//得到结构体的大小
			int size = Marshal.SizeOf( structObj);

			// Unlike the generic MarshalHelper version this path has no try/finally, so an
			// exception in StructureToPtr leaves the buffer allocated.
			byte[] bytes = new byte[size];
			//分配结构体大小的内存空间
			IntPtr structPtr = Marshal.AllocHGlobal( size);
			//将结构体拷到分配好的内存空间
			Marshal.StructureToPtr( structObj, structPtr, false);
			//从内存空间拷到byte数组
			Marshal.Copy( structPtr, bytes, 0, size);
			//释放内存空间
			Marshal.FreeHGlobal( structPtr);
			//返回byte数组
			return bytes;
		}

		/// <summary>
		/// byte数组转换为结构体
		/// </summary>
		/// <param name="bytes"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static object BytesToStruct( byte[] bytes, Type type)
		{
			//得到结构体的大小
			int size = Marshal.SizeOf( type);
			//byte数组长度小于结构体的大小
			if ( size > bytes.Length )
			{
				//返回空
				return null;
			}
			//分配结构体大小的内存空间
			IntPtr structPtr = Marshal.AllocHGlobal( size);
			//将byte数组拷到分配好的内存空间
			Marshal.Copy( bytes, 0, structPtr, size);
			//将内存空间转换为目标结构体
			object obj = Marshal.PtrToStructure( structPtr, type);
			//释放内存空间
			Marshal.FreeHGlobal( structPtr);
			//返回结构体
			return obj;
		}

		/// <summary>
		/// 指针地址IntPtr 转 单精度浮点数
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
		public static float IntPtr_2_Float32( IntPtr buffer)
		{
			// Reads four bytes at buffer as a float; the address needs no alignment because of
			// Pack = 1.
			return ( (SCustomData_Float32)Marshal.PtrToStructure( buffer, typeof( SCustomData_Float32) ) ).fValue;
		}
		#endregion

		#region 安全类	
		/// <summary>
		/// 判断当前WIN账户是否有管理员权限
		/// </summary>
		/// <returns></returns>
		public static bool IsRunAsAdmin()
		{
			WindowsIdentity id = WindowsIdentity.GetCurrent();
			WindowsPrincipal p = new WindowsPrincipal(id);
			return p.IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// 提升权限
		/// </summary>
		public static void Elevate_2_Administrator()
		{
			// 如果管理账户 直接返回
			if ( IsRunAsAdmin() )
			{return;}

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.UseShellExecute = true;
			processInfo.WorkingDirectory = Environment.CurrentDirectory;
			processInfo.FileName = Application.ExecutablePath;
			// The "runas" verb needs UseShellExecute to be true and brings up the UAC prompt; the
			// current process keeps running, so the caller decides whether to exit.
			processInfo.Verb = "runas";
			try
			{
				// Declining the UAC prompt throws, which is logged here rather than rethrown.
				Process.Start(processInfo);
			}
			catch (Exception error)
			{
				log.Error( "Elevate 2 administrator failure.");
				log.Error( error);
			}
		}
		#endregion

		/// <summary>
		/// 文件编码格式转换[按目录搜索，指定文件扩展名]
		/// </summary>
		/// <param name="dir_src"></param>
		/// <param name="fileExtensionName"></param>
		/// <param name="encoding_dst"></param>
		/// <returns></returns>
		public static bool FileEncoding_Convert_ByDir( string dir_src, string fileExtensionName, Encoding encoding_dst)
		{
			bool result = false;
			if ( !Directory.Exists( dir_src) )
			{
				return result;
			}
			//  检查源目录下的文件
			string[] filePathList = Directory.GetFiles( dir_src);
			if ( filePathList != null)
			{
				foreach ( string fileFullPath in filePathList )
				{
					FileInfo fileInfo = new FileInfo( fileFullPath);
					// fileExtensionName is expected without the leading dot and is compared
					// case-insensitively.
					if ( "." + fileExtensionName.ToLower() != fileInfo.Extension.ToLower() )
					{continue;}
					// Stops at the first failure, and files already converted stay converted.
					if ( !FileEncoding_Convert( fileFullPath, encoding_dst) )
					{return result;}
				}
			}
			//	遍历目录
			string[] dirPathList = Directory.GetDirectories( dir_src);
			if ( dirPathList != null)
			{
				foreach ( string dir in dirPathList )
				{
					if ( !FileEncoding_Convert_ByDir( dir, fileExtensionName, encoding_dst) )
					{return result;}
				}
			}

			return true;
		}

		/// <summary>
		/// 文件编码格式转换
		/// </summary>
		/// <param name="fileFullPath_src"></param>
		/// <param name="fileFullPath_dst"></param>
		/// <param name="encoding_dst"></param>
		/// <returns></returns>
		public static bool FileEncoding_Convert( string fileFullPath_src, string fileFullPath_dst, Encoding encoding_dst)
		{
			if ( !File.Exists( fileFullPath_src) )
			{
				return false;
			}

			// The source encoding is detected from its byte order mark, with UTF-8 as the
			// fallback.
			using ( StreamReader srcStreamReader = new StreamReader( fileFullPath_src) )
			{
				using ( StreamWriter dstStreamWriter = new StreamWriter( fileFullPath_dst, false, encoding_dst) )
				{
					while ( !srcStreamReader.EndOfStream )
					{
						// Lines are rewritten with WriteLine, so original line endings become CRLF
						// and a final newline is always added.
						dstStreamWriter.WriteLine( srcStreamReader.ReadLine() );
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 文件编码格式转换(覆盖原始文件)
		/// </summary>
		/// <param name="fileFullPath"></param>
		/// <param name="encoding_dst"></param>
		/// <returns></returns>
		public static bool FileEncoding_Convert( string fileFullPath, Encoding encoding_dst)
		{
			if ( !File.Exists( fileFullPath) )
			{
				return false;
			}
			List<string> lineStrList = new List<string>();
			//  允许重复读取， Encoding.Default 为windows系统的默认系统
			using ( StreamReader streamReader = new StreamReader( fileFullPath, Encoding.Default) )
			{
				while ( !streamReader.EndOfStream )
				{
					lineStrList.Add( streamReader.ReadLine() );
				}
			}
			using ( StreamWriter streamWriter = new StreamWriter( fileFullPath, false, encoding_dst))
			{
				foreach ( string str in lineStrList )
				{
					streamWriter.WriteLine( str);
				}
			}
			return true;
		}

		public static void AdjustControlSize( Control control)
		{			
			// Sets the generic preferred size first; ComboBox and TabControl then get their own
			// sizing.
			Size size = control.GetPreferredSize( Size.Empty);
			// Mono measures a NumericUpDown without its text (about 20 by 4 pixels): it keeps its own size then.
			if ( control is NumericUpDown && size.Width < 40)
			{ size = control.Size;}
			// Mono gives a button, check box or radio button its default size whatever its text, and draws no text in a
			// button lower than its text plus a margin: it is sized to the text.
			if ( control is ButtonBase)
			{ Size text = TextRenderer.MeasureText( control.Text, control.Font); size = new Size( Math.Max( size.Width, text.Width + 24), Math.Max( size.Height, text.Height + 8));}
			control.Size = size;
			
			if ( control is ComboBox)
			{ AdjustSize( control as ComboBox);}
			else if ( control is TabControl)
			{ AdjustSize( control as TabControl);}


		}

		private static void AdjustSize( TabControl tabControl)
		{
			// 调整Pages头的大小
			int header_height = 0;
			Size tabpage_size = Size.Empty;
			foreach ( TabPage pageItem in tabControl.TabPages)
			{
				//是否文字会溢出控件？
				header_height = Math.Max( header_height, String_CalculateSize( pageItem, pageItem.Text, tabControl.Font).Height);
				tabpage_size = new Size( Math.Max( pageItem.Width, tabpage_size.Width), Math.Max( pageItem.Height, tabpage_size.Height));
			}
			
			// The 15 pixels are padding for borders and the tab strip, added to the largest page
			// size plus the tallest tab header text.
			tabpage_size.Height += header_height + 15;
			tabpage_size.Width +=  15;
			tabControl.Size = tabpage_size;
		}

		private static void AdjustSize( ComboBox comboBox)
		{
			Size size = Size.Empty;
			foreach ( var comboItem in comboBox.Items )
			{
				// A temporary Label measures each item with the combo's font; these labels are
				// never disposed.
				Label label = new Label();
				label.Text = comboItem.ToString();
				label.Font = comboBox.Font;
				label.Size = label.GetPreferredSize( Size.Empty);
				size.Width = Math.Max( size.Width, label.Size.Width);
				size.Height = Math.Max( size.Height, label.Size.Height);
			}
			// The extra 30 pixels leave room for the drop-down button, and the height becomes that
			// of the tallest item label.
			size.Width += 30;
			comboBox.Size = size;
		}

		#region 字符处理
		/// <summary>
		/// 提取字符串中所有16进制字符（过滤空格、ox、-，用于当TextBox输入HEX时）
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static string String_ExtractHexStr( string input)
		{
			if ( input == null)
			{
				return input;
			}

			// 将16进制字符以外的字符全部过滤
			input = Regex.Replace( input, "[^a-fA-F0-9]", "");			
			return input;
		}

		/// <summary>
		/// 按字符间隔插入新字符
		/// </summary>
		/// <param name="input"></param>
		/// <param name="interval"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string String_InsertFormat( string input, int interval, string value)
		{
			if ( input == null)
			{
				return input;
			}
			// The step is interval + 1 to skip past the inserted text, which is right only for a
			// one-character value; for example "AABBCC" with interval 2 and " " gives "AA BB CC".
			for ( int i = interval ; i < input.Length; i += interval + 1 )
			{
				input = input.Insert( i, value);
			}
			return input;
		}	
		#endregion
	}
}
