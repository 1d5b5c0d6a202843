/*
 * Finds the COM port name of a USB serial adapter through WMI. UsbSerialPort_Com_Name_Get asks
 * GetHarewareInfo for the Name of every Win32_PnPEntity. GetHarewareInfo builds the WQL query from
 * the enum member's name. UsbSerialPort_Com_Name_Get keeps names containing "usb serial port" and
 * cuts the port out of the parentheses. A WMI failure gives an empty list and so an empty result.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace Pelvilia.Common.Tools
{
    public class SerialPortHelper
    {
        /// <summary>
        /// Each member is spelled as a WMI class because GetHarewareInfo puts the enum's name
        /// straight into the query text. Renaming a member changes the class that is queried.
        /// </summary>
        public enum HardwareEnum
        {
            // 硬件
            Win32_Processor,    // CPU 处理器       
            Win32_PhysicalMemory,   // 物理内存条      
            Win32_Keyboard, // 键盘      
            Win32_PointingDevice,   // 点输入设备，包括鼠标。      
            Win32_FloppyDrive,  // 软盘驱动器      
            Win32_DiskDrive,    // 硬盘驱动器      
            Win32_CDROMDrive,   // 光盘驱动器
            Win32_BaseBoard,    // 主板      
            Win32_BIOS, // BIOS 芯片      
            Win32_ParallelPort, // 并口      
            Win32_SerialPort,   // 串口      
            Win32_SerialPortConfiguration,  // 串口配置      
            Win32_SoundDevice,  // 多媒体设置，一般指声卡。      
            Win32_SystemSlot,   // 主板插槽 (ISA & PCI & AGP)      
            Win32_USBController,    // USB 控制器      
            Win32_NetworkAdapter,   // 网络适配器      
            Win32_NetworkAdapterConfiguration,  // 网络适配器设置      
            Win32_Printer,  // 打印机      
            Win32_PrinterConfiguration, // 打印机设置      
            Win32_PrintJob, // 打印机任务      
            Win32_TCPIPPrinterPort, // 打印机端口      
            Win32_POTSModem,    // MODEM      
            Win32_POTSModemToSerialPort,    // MODEM 端口      
            Win32_DesktopMonitor,   // 显示器      
            Win32_DisplayConfiguration, // 显卡      
            Win32_DisplayControllerConfiguration,   // 显卡设置      
            Win32_VideoController,  // 显卡细节。      
            Win32_VideoSettings,    // 显卡支持的显示模式。      
            // 操作系统      
            Win32_TimeZone, // 时区      
            Win32_SystemDriver, // 驱动程序      
            Win32_DiskPartition,    // 磁盘分区      
            Win32_LogicalDisk,  // 逻辑磁盘      
            Win32_LogicalDiskToPartition,   // 逻辑磁盘所在分区及始末位置。      
            Win32_LogicalMemoryConfiguration,   // 逻辑内存配置      
            Win32_PageFile, // 系统页文件信息      
            Win32_PageFileSetting,  // 页文件设置      
            Win32_BootConfiguration,    // 系统启动配置      
            Win32_ComputerSystem,   // 计算机信息简要      
            Win32_OperatingSystem,  // 操作系统信息      
            Win32_StartupCommand,   // 系统自动启动程序      
            Win32_Service,  // 系统安装的服务      
            Win32_Group,    // 系统管理组      
            Win32_GroupUser,    // 系统组帐号      
            Win32_UserAccount,  // 用户帐号      
            Win32_Process,  // 系统进程      
            Win32_Thread,   // 系统线程      
            Win32_Share,    // 共享      
            Win32_NetworkClient,    // 已安装的网络客户端      
            Win32_NetworkProtocol,  // 已安装的网络协议      
            Win32_PnPEntity //all device
        }

        /// <summary>
		/// 获取USB串口的窜口名 [eg:com3]
		/// </summary>
		/// <returns></returns>
		public static string UsbSerialPort_Com_Name_Get()
		{
			// select * from Win32_PnPEntity where Service="usbser"
			string serialPortName = string.Empty;
			List<string> usbCommList = GetHarewareInfo( HardwareEnum.Win32_PnPEntity, "Name");
			// The loop does not stop at a match, so with several adapters the last one listed
			// wins. With no match the empty string is returned.
			foreach ( string portName in usbCommList)
			{
				if ( portName.ToLower().Contains( "usb serial port"))
				{								
					int index_right = portName.IndexOf(")");
					int index_left = portName.IndexOf("(");
					// Case is lowered only for the match, so the port keeps its original case. For
					// "USB Serial Port (COM3)" the '(' is at index 16 and the ')' at 21, giving
					// Substring(17, 4) = "COM3".
					serialPortName = portName.Substring( index_left + 1, index_right - index_left - 1);	
				}
			}

			return serialPortName;
		}

        /// <summary>
		/// 获取硬件标识信息
		/// </summary>
		/// <param name="hardType">硬件名称</param>
		/// <param name="propKey">硬件标识的Key</param>
		/// <returns></returns>     
		static List<string> GetHarewareInfo(HardwareEnum hardType, string propKey)
		{
            List<string> strs = new List<string>();

            try
            {
                using (var searcher = new ManagementObjectSearcher("select * from " + hardType))
                {
                    var hardInfos = searcher.Get();
                    foreach (var hardInfo in hardInfos)
                    {
                        // Devices with no value for propKey are skipped, so the list holds only
                        // non-null strings.
                        if (hardInfo.Properties[propKey].Value != null)
                        {
                            string val = hardInfo.Properties[propKey].Value.ToString();
                            strs.Add(val);
                        }
                    }
                }
            }
            catch
            {
                // Results gathered before an exception are dropped, so callers get all names or
                // none. They cannot tell a failure from having no devices.
                strs.Clear();
            }

            return strs;          
		}   
    }
}
