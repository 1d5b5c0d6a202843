using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 轴启用禁用参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAxisEnableParam
    {   
        /// <summary>
        /// X轴
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool x;
        /// <summary>
        /// Y轴
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool y;
        /// <summary>
        /// Z轴
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool z;
        /// <summary>
        /// 擦拭轴
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m5;
    }

    /// <summary>
    /// 轴速度频率边界参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAxisSpeedFreqRange
    {
        /// <summary>
        /// 最小频率
        /// </summary>
        public int min;
        /// <summary>
        /// 最大频率
        /// </summary>
        public int max;
    }

    /// <summary>
    /// 基础通用
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SBasicCommonParam
    {
        /// <summary>
        /// x轴反向配置
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool jumpWhite_x;
        /// <summary>
        /// y轴反向配置
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool jumpWhite_y;
    }

    /// <summary>
    /// 板卡错误状态
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SBoardErrorInfo
    {
        /// <summary>
        /// DDR2溢出
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b2_ddr2Overflow;
        /// <summary>
        /// FIFO数据校验错误
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b3_L2_Rd_DDR2_FIFO_Verr;
        /// <summary>
        /// FIFO读帧头错误，应该为:0xffff + 包序号
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b4_L2_Rd_DDR2_FIFO_ZhenTou; 
        /// <summary>
        /// FIFO单个数据帧丢失
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b5_L2_Rd_DDR2_FIFO_Lose; 
        /// <summary>
        /// FIFO单个数据帧为空(用于过滤)
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b6_L2_Rd_DDR2_FIFO_Epty; 
        /// <summary>
        /// 查询DDR2数据时，FIFO全空了
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b7_Rd_DDR2_FIFO; 
        /// <summary>
        /// 光纤同步热插拔时帧格式错误（应该为0xfffe + 长度 + 包序号）
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b8_HB_Fiber_ReData_Zhentou; 
        /// <summary>
        /// 光纤同步热插拔时短包（字数错误）[应该为0xfffe + 长度 + 包序号]
        /// </summary>	
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b9_HB_Fiber_ReData_Lose; 
        /// <summary>
        /// 光纤同步热插拔时CRC校验错误(字发送完成包会被清除)
        /// </summary>	
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b10_HB_Fiber_ReData_Verify; 
        /// <summary>
        /// 首帧有效数据包位置错误
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b11_FirstFrame_FifoAddress_Error; 
        /// <summary>
        /// 数据包送数错误(1:4RAM,3:FIFO)
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b12_FifoAdress_None_Sequence; 
        /// <summary>
        /// 查询DDR2数据时，DDR2全空了,说明DDR2没有数据了
        /// </summary>	
        [MarshalAs(UnmanagedType.I1)]
        public bool m_b13_DDR2_Empty; 
    }

    /// <summary>
    /// 墨量计算参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCalculateInkQuantity
    {
        /// <summary>
        /// 像素深度(位数)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int bitsPerPixel;
        /// <summary>
        /// 1位(固定值)，墨滴pl
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long bit1_fixed;
        /// <summary>
        /// 2位(小)，墨滴pl
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long bit2_small;
        /// <summary>
        /// 2位(中)，墨滴pl
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long bit2_middle;
        /// <summary>
        /// 2位(大)，墨滴pl
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long bit2_big;
    }

    /// <summary>
    /// 检查喷头校准参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCaliParam_CheckNozzle
    {   
        /// <summary>
        /// 打印速度
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int printSpeed;
        /// <summary>
        /// 日期字符的颜色索引 0开始
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int colorIndexOfDate;
        /// <summary>
        /// 日期字符大小
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float fontSize;
        /// <summary>
        /// 2bit双线间距 mm
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float twoBitLine_interval_mm;
        /// <summary>
        /// 全喷单次总长度 mm
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float spitAll_Len_mm;
        /// <summary>
        /// 单列每段循环次数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int spitOne_LoopCount;
        /// <summary>
        /// 单列单次长度
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float spitOne_Len_mm;
        /// <summary>
        /// 列间隔
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float interval_mm;
    }

    /// <summary>
    /// 横向校准参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCaliParam_Horizontal
    {
        /// <summary>
        /// 具体的横向校准子类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public ECaliHorizonSubType type;
        /// <summary>
        /// 正面对齐的颜色索引 0开始
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int colorIndexOfBase;
        /// <summary>
        /// 速度模式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EPrintSpeedMode speedMode;
        /// <summary>
        /// X轴打印分辨率 DPI [x坐标:校准图案绘制方向]
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int xResolution;
        /// <summary>
        /// 波形模式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EWaveformMode waveformMode;
        /// <summary>
        /// 双向校准的颜色索引 0开始
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int colorIndexOfBidir;
    }

    /// <summary>
    /// 校准图案的配置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCaliPatternConfig
    {
        /// <summary>
        /// 水平分辨率
        /// </summary>
        public int xResolution;
        /// <summary>
        /// 像素深度
        /// </summary>
        public int bitsPerPixel;
        /// <summary>
        /// 打印速度
        /// </summary>
        public int speed;
    }
 
    /// <summary>
    /// 喷头底板的基础信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCartHeadBaseInfo
    {
        /// <summary>
        /// 喷头底板上的喷头数量，取值1-4
        /// </summary>
        public int unitCount;
        /// <summary>
        /// 每一路单位单元的喷咀数量，取值384；
        /// </summary>
        public int unitNozzleLength;
        /// <summary>
        /// 喷头底板承载的正向打印分辨率
        /// </summary>
        public int unitYResolution;
    }

    /// <summary>
    /// 单位单元信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCartUnitInfo
    {
        /// <summary>
        /// 单位单元ID，取值1-4
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int unitId;
        /// <summary>
        /// 单位单元的颜色代码
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EColorCode colorCode;
        /// <summary>
        /// 单位单元的颜色代码的序号后缀（同一种颜色有多个单位单元）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nameSuffix;
        /// <summary>
        /// 单位单元的喷咀方向
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EUnitDirection unitDir;
        /// <summary>
        /// 单位单元与最左边的单位单元之间的水平偏移单位mm
        /// </summary>
        [MarshalAs(UnmanagedType.R8)]
        public double xOffset_Right2Left_mm;
        /// <summary>
        /// 单位单元与最靠前的单位单元之间的垂直偏移单位mm
        /// </summary>
        [MarshalAs(UnmanagedType.R8)]
        public double yOffset_Front2Back_mm;
    }

    /// <summary>
    /// 某种传感器参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCertainSensorParam
    {
        /// <summary>
        /// 传感器通道
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int bottomSensorIndex;
        /// <summary>
        /// 触发类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public ESensorTriggerType sensorSignalType;
    }

    /// <summary>
    /// 关闭的颜色通道列表参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCloseColorChannelParam
    {
        /// <summary>
        /// 长度
        /// </summary>
        public Int32 nSize;
        /// <summary>
        /// 关闭的颜色通道列表-数据
        /// </summary>
        public IntPtr pCloseColorChannelList;
    }

    /// <summary>
    /// 关闭的颜色通道参数 - 单项
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCloseColorChannelParam_Single
    {
        /// <summary>
        /// 颜色类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EColorCode eColor;
        /// <summary>
        /// 是否关闭该颜色通道
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool closeChannel;
    }

    /// <summary>
    /// 校准模式下对色图片参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SColorAlignment_Image
    {
        /// <summary>
        /// 相邻图板的间距
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float imageInterval_mm;
        /// <summary>
        /// 色带上用于对齐的线条宽度
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineWidth_mm;
        /// <summary>
        /// 色带上两条用于对齐的线条的间距
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineInterval_mm;
        /// <summary>
        /// 比较基准颜色索引
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int colorIndexOfBase;
    }

    /// <summary>
    /// 色带数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SColorBarData
    {
        /// <summary>
        /// 色带形式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EColorBarShowMode type;
    }

    /// <summary>
    /// 颜色通道的墨位信息参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SColorChannelInkLevelParam
    {
        /// <summary>
        /// 长度
        /// </summary>
        public Int32 nSize;
        /// <summary>
        /// 颜色通道的墨位信息参数列表-数据
        /// </summary>
        public IntPtr pColorChannelInkLevelInfo;
    }

    /// <summary>
    /// 颜色通道的墨位信息参数 - 单项
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SColorChannelInkLevelParam_Single
    {
        /// <summary>
        /// 颜色类型
        /// </summary>
        public EColorCode eColor;
        /// <summary>
        /// 墨位值
        /// </summary>
        public Int32 nLevel;
    }

    /// <summary>
    /// 通用的读写喷头板芯参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCommonHeadParam
    {
        /// <summary>
        /// 喷头类型
        /// </summary>
        public Int32 headType;
        /// <summary>
        /// forma喷头值
        /// </summary>
        public Int32 headId;
        /// <summary>
        /// 传入数据
        /// </summary>
        public IntPtr buffer;
        /// <summary>
        /// 数据长度
        /// </summary>
        public Int32 bufferLen;
    }

    /// <summary>
    /// 复制 - 参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCopyConfig
    {
        /// <summary>
        /// x方向复制份数
        /// </summary>
        public Int32 xCopyCount;
        /// <summary>
        /// y方向复制份数
        /// </summary>
        public Int32 yCopyCount;
        /// <summary>
        /// x方向复制单位之间间距, 单位mm
        /// </summary>
        public float xCopySpace_mm;
        /// <summary>
        /// y方向复制单位之间间距  , 单位mm
        /// </summary>
        public float yCopySpace_mm;
    }

    /// <summary>
    /// 复制 - 范围参数
    /// 针对测试图和发布图
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SCopyRegionConfig
    {
        /// <summary>
        /// 复制配置
        /// </summary>
        public SCopyConfig copyConfig;
        /// <summary>
        /// 区域配置(用于发布图的区域修改)
        /// </summary>
        public SRegionConfig regionConfig;
    }

    /// <summary>
    /// 打印头固件文件头结构
    /// version - 1.0 版本说明
    /// 客户端 UdpCmdType.UPDATE_FIRMWARE 类指令构建：
    ///     (固件文件头 + 固件数据) - 封装为MsgBase + SDK接口func_Board_SetHeadFirmware_File(int,byte[])
    /// 固件文件头        --- 64 byte
    /// 固件数据          --- n * 22 + 32
    ///     ------ 分包定长 --- 每包22byte ---- 目前为4*192
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SFirmwareFileHeader
    {
        /// <summary>
        /// 板卡类型 此固件适用的板卡类型
        /// </summary>
        public byte m_boardType;
        /// <summary>
        /// Together with the one-byte m_boardType, these 63 bytes make the header exactly 64 bytes,
        /// as the summary above requires. Pack = 1 leaves no padding between the two fields.
        /// Changing SizeConst changes the header size the board reads, so keep it at 64 minus the
        /// size of every field placed before it. Allocate the array with exactly 63 elements before
        /// marshaling, because ByValArray copies a fixed count of SizeConst bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 63, ArraySubType = UnmanagedType.I1)]
        public byte[] m_reserve;
    }

    /// <summary>
    /// 固件版本
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SFirmwareVersion
    {
        /// <summary>
        /// 喷头固件版本
        /// </summary>
        public UInt16 head;
        /// <summary>
        /// 运动固件版本
        /// </summary>
        public UInt16 motion;
        /// <summary>
        /// 主控固件版本
        /// </summary>
        public UInt16 main;
    }

    /// <summary>
    /// 通用的进度条参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SGeneralProgress
    {
        /// <summary>
        /// 进度标识
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EGeneralProgressId progressId;
        /// <summary>
        /// 进度百分数
        /// </summary>
        public Int32 progress_percent;
    }

    /// <summary>
    /// 喷头水平对齐打印图案参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHACH_Image
    {
        /// <summary>
        /// 喷头整体图的图像间距 mm
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float headImageInterval_mm;
        /// <summary>
        /// 线的宽度
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineWidth_mm;
        /// <summary>
        /// 多条线之间的间距
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineInterval_mm;
        /// <summary>
        /// 空间上两段打印图案的间距
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float loopInterval_mm;
        /// <summary>
        /// 重复打印次数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int loopCount;
    }

    /// <summary>
    /// 新的图案参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHACV_Image
    {
        /// <summary>
        /// 线的宽度 (mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineWidth_mm;
        /// <summary>
        /// 线之间的重叠部分 （百分数，范围0-99）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int overlapPercent;
        /// <summary>
        /// 喷头块与边缘矩形之间的距离(mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float distanceBlock2Rectangle_mm;
        /// <summary>
        /// 空间上两段打印图案的间距 (mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float loopInterval_mm;
        /// <summary>
        /// 重复打印次数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int loopCount;
    }

    /// <summary>
    /// 喷头板信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHeadBoardInfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        public byte version;
        /// <summary>
        /// 喷头板类型
        /// </summary>
        public byte headBoardType;
        /// <summary>
        /// 喷头板存储信息
        /// </summary>
        public SHeadMemory headMemory;
    }

    /// <summary>
    /// 喷头布局信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHeadLayoutInfo
    {
        /// <summary>
        /// 行号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int lineIndex;
        /// <summary>
        /// 喷头号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int headIndex;
        /// <summary>
        /// 单位单元序号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int unitIndex;
        /// <summary>
        /// 单位单元ID
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int unitId;
    }

    /// <summary>
    /// 喷头板存储信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHeadMemory
    {
        /// <summary>
        /// 板卡的ID
        /// </summary>
        public UInt32 boardId;
        /// <summary>
        /// 用户ID
        /// </summary>
        public UInt16 userId;
        /// <summary>
        /// 语言ID
        /// </summary>
        public byte languageId;
        /// <summary>
        /// 预留
        /// </summary>
        public byte reserved;
    }

    /// <summary>
    /// 喷头保护参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHeadProtectParam
    {
        /// <summary>
        /// X轴精度 (像素)
        /// </summary>
        public Int32 xPrecision_pixel;
        /// <summary>
        /// 是否存在喷头保湿装置
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool existHeadMoisturizingDevice;
        /// <summary>
        /// 空闲时是否保湿喷头
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool headMoisturizingWhenIdle;
    }

    /// <summary>
    /// 头内垂直对齐打印图案参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHeadVertical_Image
    {
        /// <summary>
        /// 相邻喷头线之间的打印线数 （取值范围：1-64）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int lineCount;
        /// <summary>
        /// 线与线之间的间距 (mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineInterval_mm;
        /// <summary>
        /// 线的宽度 (mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float lineWidth_mm;
        /// <summary>
        /// 线之间的重叠部分 （百分数，范围0-99）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int overlapPercent;
        /// <summary>
        /// 打印单元中的的整体块之间的间距 (mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float interval_mm;
        /// <summary>
        /// 空间上两段打印图案的间距 (mm)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float loopInterval_mm;
        /// <summary>
        /// 重复打印次数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int loopCount;
    }

    /// <summary>
    /// 横向校准信息 - key
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHorizonCaliInfo_Key
    {
        /// <summary>
        /// 速度
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 speed;
        /// <summary>
        /// X分辨率
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 xResolution;
        /// <summary>
        /// 波形模式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EWaveformMode waveformMode;
    }

    /// <summary>
    /// 横向校准信息 - 单个小车的
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHorizonCaliInfo_Unit
    {
        /// <summary>
        /// 小车ID
        /// </summary>
        public Int32 unitId;
        /// <summary>
        /// 左往右
        /// </summary>
        public Int32 left2Right;
        /// <summary>
        /// 右往左
        /// </summary>
        public Int32 right2Left;
    }

    /// <summary>
    /// 墨水通道信息结构体 - 用于与RIP对接
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SInkChannelInfo
    {
        /// <summary>
        /// 喷头号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 headIndex;
        /// <summary>
        /// 单位单元sequence号, reserved
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 unitIndex;
        /// <summary>
        /// 打印通道号（单位单元ID，与芯板绑定），reserved
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 unitId;
    }

    /// <summary>
    /// 墨水通道配置信息结构体（包含多个行，每行有一个SInkChannelInfo列表）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SInkChannelMapInfo
    {
        /// <summary>
        /// 行的数量
        /// </summary>
        public Int32 nLineNum;
        /// <summary>
        /// 行上颜色通道的具体配置 - SInkChannelInfo数组
        /// </summary>
        public IntPtr pLineChannelColorMapInfoList;
    }

    /// <summary>
    /// 墨水通道配置信息结构体 - 一行上颜色通道的具体配置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SInkChannelMapInfo_Line
    {
        /// <summary>
        /// 具体配置 - SInkChannelInfo数组 的长度
        /// </summary>
        public Int32 nSize;
        /// <summary>
        /// 具体配置- SInkChannelInfo数组
        /// </summary>
        public IntPtr pColorChannelInfoList;
    }

    /// <summary>
    /// 墨滴尺寸
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SInkSize
    {
        /// <summary>
        /// 小 (PL)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float small_pl;
        /// <summary>
        /// 中 (PL)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float middle_pl;
        /// <summary>
        /// 大 (PL)
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float big_pl;
    }

    /// <summary>
    /// 墨条的配置参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SInkStripeParam
    {
        /// <summary>
        /// 墨条图案的样式 （分辨率）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EColorBarShowMode showMode;
        /// <summary>
        /// 墨条图案密度
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EColorBarDensity density;
        /// <summary>
        /// 墨条放置的偏移量
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float offset_mm;
        /// <summary>
        /// 打印墨条放置的宽度
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float width_mm;
        /// <summary>
        /// 墨条是否完全重叠
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool overlap;
        /// <summary>
        /// 墨条与图案是否对齐
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool alignmentWithPicture;
    }

    /// <summary>
    /// 墨盒的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SInkTankParam
    {
        /// <summary>
        /// 颜色类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EColorCode colorCode;
        /// <summary>
        /// 墨盒通道(位置)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 sensorIndex;
        /// <summary>
        /// 墨盒宽度
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 width_pixel;
        /// <summary>
        /// 墨盒高度
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 height_pixel;
    }

    /// <summary>
    /// lcd清洗的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SLcdCleanData
    {
        /// <summary>
        /// 清洗类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EPWCConfigCleanType type;
        /// <summary>
        /// 具体哪一个配置 - 下标关系
        /// </summary>
        public Int32 indexOfSubItem;
    }

    /// <summary>
    /// lcd打印图标的信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SLcdPrintData
    {
        /// <summary>
        /// 校准步骤信息
        /// </summary>
        public Int32 cali_Step;
        /// <summary>
        /// 双向校准参数
        /// </summary>
        public float cali_Bidirection;
        /// <summary>
        /// 打印百分比
        /// </summary>
        public float percent;
    }

    /// <summary>
    /// lcd打印图标的信息 - 使用指针形式
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SLcdPrintData_Ptr
    {
        /// <summary>
        /// 校准步骤信息
        /// </summary>
        public IntPtr cali_Step;
        /// <summary>
        /// 双向校准参数
        /// </summary>
        public IntPtr cali_Bidirection;
        /// <summary>
        /// 打印百分比
        /// </summary>
        public IntPtr percent;
    }

    /// <summary>
    /// lcd打印速度图标的信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SLcdPrintSpeedData
    {
        /// <summary>
        /// 速度类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EPrintSpeedMode type;
    }

    /// <summary>
    /// MN数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMnData
    {
        /// <summary>
        /// eeprom中保存的mn数值
        /// </summary>
        public byte mnValue;
        /// <summary>
        /// CPLD计算的音叉周期，单位us
        /// </summary>
        public float time_us;
    }

    /// <summary>
    /// 电机运动的参数，使用ramping模式
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMotorMoveParam
    {
        /// <summary>
        /// 加速到的速度，Pulses/10ms
        /// </summary>
        public UInt32 maxFreq;
        /// <summary>
        /// 现实中无法达到这个速度，Pulses/10ms
        /// </summary>
        public UInt32 minFreq;
        /// <summary>
        /// The number of pulses to generate in this move,this parameter must greater than 1280
        /// </summary>
        public UInt32 pwmCount;
        /// <summary>
        /// 加速时间，单位ms，仅仅当pwmCount为0时有效，为1时无效
        /// </summary>
        public UInt32 accelerateTime_ms;
    }

    /// <summary>
    /// 电机原点位置类型
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMotorOriginType
    {
        /// <summary>
        /// X轴原点类型
        /// </summary>
        public ELocationType_X x;
        /// <summary>
        /// Y轴原点类型
        /// </summary>
        public ELocationType_Y y;
        /// <summary>
        /// Z轴原点类型
        /// </summary>
        public ELocationType_Z z;
        /// <summary>
        /// m5轴原点类型
        /// </summary>
        public ELocationType_M5 m5;
    }

    /// <summary>
    /// 电机运动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMotorParam
    {
        /// <summary>
        /// Field order sets the byte offsets, and Pack = 1 packs the fields with no gaps.
        /// Reordering or retyping any field therefore shifts every field after it. After motorId,
        /// the four UInt32 fields follow the same order as SMotorMoveParam, which lets values be
        /// copied across field by field.
        /// </summary>
        public EMotorIdType motorId;
        /// <summary>
        /// The frequency the motor accelerates to, counted in pulses per 10 ms rather than per
        /// second. For example, 5000 here is 5000 × 100 = 500000 pulses per second.
        /// </summary>
        public UInt32 maxFreq; //Pulses/10ms
        /// <summary>
        /// This is in the same pulses-per-10 ms unit as maxFreq. Per the note on
        /// SMotorMoveParam.minFreq, the motor does not actually run at this value in practice.
        /// </summary>
        public UInt32 minFreq;   //Pulses/10ms
        /// <summary>
        /// The total number of pulses to output for this move. The matching field in
        /// SMotorMoveParam is documented as having to be greater than 1280.
        /// </summary>
        public UInt32 pwmCount;
        /// <summary>
        /// The unit is not stated here. The matching SMotorMoveParam.accelerateTime_ms is in
        /// milliseconds and is documented as applying only for certain pwmCount values. Because
        /// this field is UInt32, a negative time cannot be expressed.
        /// </summary>
        public UInt32 accelerateTime;
    }

    /// <summary>
    /// 升级固件消息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMsgUpdateFirmware
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public EUpdateFWMsgIdType m_msgId;
        /// <summary>
        /// 升级进度 0-100
        /// </summary>
        public Int32 m_progress;
    }

    /// <summary>
    /// Y轴原点参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOriginParam_Y
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool exist;
        /// <summary>
        /// 打印前移动的位置
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EAxisPosition positionBeforePrint;

        /// <summary>
        /// 本次打印的Y轴原点
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float yOrigin_mm;
        /// <summary>
        /// Y轴最小齿条偏差
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float yOffset_mm;
        /// <summary>
        /// 打印后移动的位置
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EAxisPosition positionAfterPrint;
        /// <summary>
        /// 需要与上次打印的内容隔开的距离
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        public float jobSpace_mm;
    }

    /// <summary>
    /// 电子秘钥中保存的关键信息 - PWC用
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPasswordInfo
    {
        /// <summary>
        /// 电子秘钥所属人
        /// </summary>
        public EUserId userId;
        /// <summary>
        /// 板卡的ID
        /// </summary>
        public UInt32 boardId;
        /// <summary>
        /// 电子秘钥格式化时候的时间信息
        /// </summary>
        public UInt32 formatDate;
        /// <summary>
        /// 本次电子秘钥在芯片中剩余的工作时间 - 小时
        /// </summary>
        public UInt32 availableHour;
        /// <summary>
        /// 电子秘钥本次要增加的工作时间 - 小时
        /// </summary>
        public UInt32 increaseHour;
    }

    /// <summary>
    /// 电子秘钥中保存的关键信息(读取信息中的参数内容) - 测试用
    /// - - - 此功能最终永久解除
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPasswordInfoALL
    {
        /// <summary>
        /// 电子秘钥所属人
        /// </summary>
        public EUserId userId;
        /// <summary>
        /// 板卡的ID
        /// </summary>
        public UInt32 boardId;
        /// <summary>
        /// 电子秘钥格式化时候的时间信息
        /// </summary>
        public UInt32 formatDate;
        /// <summary>
        /// 本次电子秘钥在芯片中剩余的工作时间 - 小时
        /// </summary>
        public UInt32 availableHour_1;
        /// <summary>
        /// 与availableHour_1相比,只有少许不同
        /// </summary>
        public UInt32 availableHour_2;
        /// <summary>
        /// 本次电子秘钥在芯片中已经使用的工作时间 - 小时
        /// </summary>
        public UInt32 usedHour;
        /// <summary>
        /// 本次电子秘钥在芯片中已经使用的工作时间 - 分钟，取值范围 0-59
        /// </summary>
        public byte usedMinute;
    }

    /// <summary>
    /// 准备以太网数据包时的配置参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPreparePacketParam
    {
        /// <summary>
        /// 是否添加了对方的MAC地址
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool addDestMac;
        /// <summary>
        /// 是否添加了自己的MAC地址
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool addSrcMac;
        /// <summary>
        /// 是否添加了CRC32校验
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool addChecksum;
    }

    /// <summary>
    /// 打印过程中的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPrintParam
    {
        /// <summary>
        /// X轴减速和加速点误差百分占比（运动减速、加速点可能存在的误差,×100%,取值范围0.01~0.05）
        /// </summary>
        public Int32 accDistance_Error_Percent;
        /// <summary>
        /// 是否换条带前等待Y轴停止
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool waitYAxisStopBeforeNextBand;
    }

    /// <summary>
    /// 打印机的公共信息
    /// - 固件根据此信息，来操作对应的程序流程与数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPrinterCommonInfo
    {
        /// <summary>
        /// 一行数据的宽度，相同颜色不包括墨滴文件头(DPI)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int dataWidth;

        /// <summary>
        /// 数据传送方式（单向或双向）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EDataPushStyle dataPushStyle;

        /// <summary>
        /// 第一个bit代表:1--从左端开始打印；2--从右端开始打印
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EFirstBitStyle firstBitStyle;

        /// <summary>
        /// 喷头是否支持小墨滴
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EPrinterSupportBits printerSupportBits;

        /// <summary>
        /// 不同分辨率下的浓度等级（小墨滴情况下 x2）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EDotSizeMode dotSizeMode;

        /// <summary>
        /// 数据排布方式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EDataMapStyle dataMapStyle;

        /// <summary>
        /// RIP服务端端口数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int ripServerPrintPort;

        /// <summary>
        /// 打印前是否先测量所有喷头的板卡高度
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool measureHeight_BeforePrint;
    }

    /// <summary>
    /// 打印机状态
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPrinterStatusData
    {
        /// <summary>
        /// 打印机状态
        /// </summary>
        public EPrinterStatus printerStatus;

        /// <summary>
        /// 是否为初次就绪
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool isFirstReady;

        /// <summary>
        /// 错误详细信息
        /// </summary>
        public EErrorInfoType errorInfoType;

        /// <summary>
        /// 应用程序故障具体信息，用于EErrorInfoType.APPLICATION_ERROR
        /// </summary>
        public EAppErrorInfoType appErrorInfoType;
    }

    /// <summary>
    /// 电子秘钥中保存的关键信息 - 用于厂家与客户交接
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPwdFixedData
    {
        /// <summary>
        /// 电子秘钥所属人
        /// </summary>
        public EUserId userId;
        /// <summary>
        /// 板卡的ID
        /// </summary>
        public UInt32 boardId;
        /// <summary>
        /// 电子秘钥格式化时候的时间信息
        /// </summary>
        public UInt32 formatDate;
        /// <summary>
        /// 本次电子秘钥在芯片中剩余的工作时间 - 小时
        /// </summary>
        public UInt32 availableHour;
    }

    /// <summary>
    /// 电子秘钥中保存的关键信息(读取信息中的参数内容) - 用于厂家交接目的
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPwdFixedDataALL
    {
        /// <summary>
        /// 电子秘钥所属人
        /// </summary>
        public EUserId userId;
        /// <summary>
        /// 板卡的ID
        /// </summary>
        public UInt32 boardId;
        /// <summary>
        /// 电子秘钥格式化时候的时间信息
        /// </summary>
        public UInt32 formatDate;
        /// <summary>
        /// 本次电子秘钥在芯片中剩余的工作时间 - 小时
        /// </summary>
        public UInt32 availableHour_1;
        /// <summary>
        /// 与availableHour_1相比,只有少许不同
        /// </summary>
        public UInt32 availableHour_2;
    }

    /// <summary>
    /// 范围配置
    /// 用于发布图的进度条文件规划
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SRegionConfig
    {
        /// <summary>
        /// 是否有效 - 颜色通道的区域还是总区域有效
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool enable;
        /// <summary>
        /// 与左边距离mm
        /// </summary>
        public float x_mm;
        /// <summary>
        /// 与上边距离mm
        /// </summary>
        public float y_mm;
        /// <summary>
        /// 宽度mm
        /// </summary>
        public float width_mm;
        /// <summary>
        /// 高度mm
        /// </summary>
        public float height_mm;
    }

    /// <summary>
    /// Rip文件头（另一种形式，RipFileHeadInfo_AT的具体结构）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SRipFileHeadInfo_AT_1
    {
        /// <summary>
        /// 打印类型
        /// (0:视频直喷)
        /// (1:RIP文件)
        /// (2:定制类)
        /// </summary>		
        public int type;
        /// <summary>
        /// 版本	
        /// </summary>
        public int version;
        /// <summary>
        /// 光栅数据宽度（并行打印时：包括墨滴文件头）	
        /// </summary>
        public int width; 			
        /// <summary>
        /// 图片高度
        /// </summary>
        public int height;    
        /// <summary>
        /// 颜色数	
        /// </summary>
        public int colorCount; 
        /// <summary>
        /// 32位素数据中实际使用的位数 (1 or 2)
        /// </summary>
        public int bitsPerPixel; 
        /// <summary>
        /// 分辨率 x (DPI)		
        /// </summary>
        public int resolutionX; 
        /// <summary>
        /// 分辨率 y (DPI)
        /// </summary>
        public int resolutionY; 
        /// <summary>
        /// 光栅数据压缩模式
        /// </summary>
        public int compressMode; 
        /// <summary>
        /// 一行中，每个颜色通道的字节数 (包括墨滴文件头)
        /// </summary>
        public int byteCountPerLine; 
        /// <summary>
        /// 第一个bit表示
        /// (1--从左端开始打印；2--从右端开始打印)
        /// </summary>
        public int printDirection;		
        /// <summary>
        /// Pass数
        /// </summary>
        public int passNum; 		
        /// <summary>
        /// 速度值
        /// </summary>
        public int speed;

        /// <summary>
        /// 预留字段（1--rip按此顺序给厂家发布的打印文件类型，其他文件类型均为0）
        /// nReserve[0] == 1： 等换向完成再打印下一Pass
        /// nReserve[1] == 1： 等换向（晾干墨水）完成后再打印头内延时和喷头间延时
        /// nReserve[2] == 范围（0-16,单位:mm）：超出此范围取大色带，默认为0
        /// nReserve[3] == 范围（0, 2）： 0:大中小墨滴；1:大小墨滴；2:小墨滴+自动墨滴文件头
        /// nReserve[4,5]：预留
        /// nReserve[6] == 1：从右至左打印，默认从左至右
        /// nReserve[7] == 1：APP262
        /// </summary>		
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] nReserve;
    }
}
