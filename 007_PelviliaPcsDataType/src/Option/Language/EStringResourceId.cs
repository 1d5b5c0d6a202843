using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Pelvilia.Pcs.DataType.Option.Language
{
    /// <summary>
    /// 字符资源索引
    /// 与文件strings.zh-STL存在映射关系
    /// </summary>
    public enum EStringResourceId
    {
        /// <summary>
        /// 放弃
        /// </summary>
        Abandon,

        /// <summary>
        /// 终止
        /// </summary>
        Abort,

        /// <summary>
        /// 关于
        /// </summary>
        About,

        /// <summary>
        /// 打印头吸墨
        /// </summary>
        Absorb_Ink_Of_Head,

        /// <summary>
        /// 接墨盘吸墨
        /// </summary>
        Absorb_Ink_Of_Tray,

        /// <summary>
        /// 加速
        /// </summary>
        Accelerate,

        /// <summary>
        /// 实际
        /// </summary>
        Actual,

        /// <summary>
        /// 增加
        /// </summary>
        Add,

        /// <summary>
        /// 增加作业
        /// </summary>
        Add_Job,

        /// <summary>
        /// 地址
        /// </summary>
        Address,

        /// <summary>
        /// 调整
        /// </summary>
        Adjust,

        /// <summary>
        /// 高级设置
        /// </summary>
        Advanced_Setting,

        /// <summary>
        /// 定位校准
        /// </summary>
        Alignment,

        /// <summary>
        /// 全部
        /// </summary>
        All,

        /// <summary>
        /// 随意
        /// </summary>
        Any,

        /// <summary>
        /// 应用程序
        /// </summary>
        Application,

        /// <summary>
        /// 应用
        /// </summary>
        Apply,

        /// <summary>
        /// 应用并打印
        /// </summary>
        Apply_And_Print,

        /// <summary>
        /// 区域
        /// </summary>
        Area,

        /// <summary>
        /// 轴
        /// </summary>
        Axis,

        /// <summary>
        /// 授权
        /// </summary>
        Authorization,

        /// <summary>
        /// 授权时间已用完
        /// </summary>
        Authorized_Time_Is_Used_Up,

        /// <summary>
        /// 自动
        /// </summary>
        Auto,

        /// <summary>
        /// 返回
        /// </summary>
        Back,

        /// <summary>
        /// 大
        /// </summary>
        Big,

        /// <summary>
        /// 向后
        /// </summary>
        Backward,

        /// <summary>
        /// 基准
        /// </summary>
        Base,

        /// <summary>
        /// 基准值转步长值
        /// </summary>
        Base_Value_2_Step_Value_Are_You_Sure,

        /// <summary>
        /// 基本
        /// </summary>
        Basic,

        /// <summary>
        /// 双向
        /// </summary>
        Bidirection,

        /// <summary>
        /// 双向校准
        /// </summary>
        Bidirection_Correction,

        /// <summary>
        /// 位深
        /// </summary>
        Bit_Depth,

        /// <summary>
        /// 主板
        /// </summary>
        Board,

        /// <summary>
        /// 主板号
        /// </summary>
        Board_Mac,

        /// <summary>
        /// 双面
        /// </summary>
        Both_Side,

        /// <summary>
        /// 刷子
        /// </summary>
        Brush,

        /// <summary>
        /// 生产时间
        /// </summary>
        Build_Time,

        /// <summary>
        /// 计算
        /// </summary>
        Calculate,

        /// <summary>
        /// 校准
        /// </summary>
        Calibration,

        /// <summary>
        /// 取消
        /// </summary>
        Cancel,

        /// <summary>
        /// 截面区域
        /// </summary>
        Cancel_Area,

        /// <summary>
        /// 厘米
        /// </summary>
        Centimeter,

        /// <summary>
        /// 检查
        /// </summary>
        Check,

        /// <summary>
        /// 简体中文
        /// </summary>
        Chinese_Simplified,

        /// <summary>
        /// 清洗
        /// </summary>
        Clean,

        /// <summary>
        /// 先清洗
        /// </summary>
        Clean_Before_Print,

        /// <summary>
        /// 清洗操作列表
        /// </summary>
        Clean_Operation_List,

        /// <summary>
        /// 打印中清洗
        /// </summary>
        Clean_When_Print,

        /// <summary>
        /// 关闭
        /// </summary>
        Close,

        /// <summary>
        /// 颜色
        /// </summary>
        Color,

        /// <summary>
        /// 颜色渠道
        /// </summary>
        Color_Channel,

        /// <summary>
        /// 通信
        /// </summary>
        Communicate,

        /// <summary>
        /// This member has no summary, unlike its neighbours. Members are numbered implicitly by
        /// position and map to entries in the strings file, so inserting or removing one anywhere
        /// renumbers every later id and breaks that mapping.
        /// </summary>
        CompanyName_Valleno,

        /// <summary>
        /// 完成
        /// </summary>
        Complete,

        /// <summary>
        /// 配置
        /// </summary>
        Config,

        /// <summary>
        /// 内容
        /// </summary>
        Content,

        /// <summary>
        /// 复制
        /// </summary>
        Copy,

        /// <summary>
        /// 数量
        /// </summary>
        Count,

        /// <summary>
        /// X点
        /// </summary>
        Cross_Flag,

        /// <summary>
        /// 当前
        /// </summary>
        Current,

        /// <summary>
        /// 曲线
        /// </summary>
        Curve,

        /// <summary>
        /// 自定义
        /// </summary>
        Custom,

        /// <summary>
        /// 循环
        /// </summary>
        Cycle,

        /// <summary>
        /// 出厂日期
        /// </summary>
        Date_Of_Manufacture,

        /// <summary>
        /// 日
        /// </summary>
        Day,

        /// <summary>
        /// 解密
        /// </summary>
        Decrypt,

        /// <summary>
        /// 深
        /// </summary>
        Deep,

        /// <summary>
        /// 延时
        /// </summary>
        Delay,

        /// <summary>
        /// 删除
        /// </summary>
        Delete,

        /// <summary>
        /// 打印后删除作业文件
        /// </summary>
        Delete_Job_File_After_Print,

        /// <summary>
        /// 密度
        /// </summary>
        Density,

        /// <summary>
        /// 目的
        /// </summary>
        Destination,

        /// <summary>
        /// 设备
        /// </summary>
        Device,

        /// <summary>
        /// 方向
        /// </summary>
        Direction,

        /// <summary>
        /// 距离
        /// </summary>
        Distance,

        /// <summary>
        /// 向下
        /// </summary>
        Down,

        /// <summary>
        /// 点
        /// </summary>
        Dot,

        /// <summary>
        /// 双面打印
        /// </summary>
        Double_Print,

        /// <summary>
        /// 驱动
        /// </summary>
        Drive,

        /// <summary>
        /// 时长
        /// </summary>
        Duration,

        /// <summary>
        /// 编辑
        /// </summary>
        Edit,

        /// <summary>
        /// 效能
        /// </summary>
        Efficiency,

        /// <summary>
        /// 急停
        /// </summary>
        Emergency_Stop,

        /// <summary>
        /// 结束位置
        /// </summary>
        End_Point,

        /// <summary>
        /// 英文
        /// </summary>
        English,

        /// <summary>
        /// 错误
        /// </summary>
        Error,

        /// <summary>
        /// 执行
        /// </summary>
        Execute,

        /// <summary>
        /// 存在
        /// </summary>
        Exist,

        /// <summary>
        /// 退出
        /// </summary>
        Exit,

        /// <summary>
        /// 过期日期
        /// </summary>
        Expiration_Date,

        /// <summary>
        /// 导出
        /// </summary>
        Export,

        /// <summary>
        /// 失败
        /// </summary>
        Failure,

        /// <summary>
        /// 快速
        /// </summary>
        Fast,

        /// <summary>
        /// 羽化
        /// </summary>
        Feather,

        /// <summary>
        /// 英尺
        /// </summary>
        Feet,

        /// <summary>
        /// 文件
        /// </summary>
        File,

        /// <summary>
        /// 文件路径
        /// </summary>
        File_Path,

        /// <summary>
        /// 固定
        /// </summary>
        Fixed,

        /// <summary>
        /// 标志
        /// </summary>
        Flag,

        /// <summary>
        /// 字体
        /// </summary>
        Font,

        /// <summary>
        /// 格式
        /// </summary>
        Format,

        /// <summary>
        /// 频率
        /// </summary>
        Frequency,

        /// <summary>
        /// 自
        /// </summary>
        From,

        /// <summary>
        /// 向前
        /// </summary>
        Front,

        /// <summary>
        /// 传动比
        /// </summary>
        Gear_Ratio,

        /// <summary>
        /// 常规
        /// </summary>
        General,

        /// <summary>
        /// 全局
        /// </summary>
        Global,

        /// <summary>
        /// 回原点
        /// </summary>
        GotoOrigin,

        /// <summary>
        /// 组
        /// </summary>
        Group,

        /// <summary>
        /// 导航
        /// </summary>
        Guide,

        /// <summary>
        /// 头
        /// </summary>
        Head,

        /// <summary>
        /// 帮助
        /// </summary>
        Help,

        /// <summary>
        /// 高度
        /// </summary>
        Height,

        /// <summary>
        /// 高
        /// </summary>
        High,

        /// <summary>
        /// 高信号触发有效
        /// </summary>
        High_Signal_Enable,

        /// <summary>
        /// 历史
        /// </summary>
        History,

        /// <summary>
        /// 水平
        /// </summary>
        Horizontal,

        /// <summary>
        /// 热文件夹
        /// </summary>
        Hot_Folder,

        /// <summary>
        /// 时
        /// </summary>
        Hour,

        /// <summary>
        /// 编号
        /// </summary>
        Id,

        /// <summary>
        /// 导入
        /// </summary>
        Import,

        /// <summary>
        /// 英寸
        /// </summary>
        Inch,

        /// <summary>
        /// 信息
        /// </summary>
        Information,

        /// <summary>
        /// 初始化
        /// </summary>
        Initialize,

        /// <summary>
        /// 墨水
        /// </summary>
        Ink,

        /// <summary>
        /// 墨水通道配置
        /// </summary>
        Ink_Channel_Config,

        /// <summary>
        /// 墨水密度
        /// </summary>
        Ink_Density,

        /// <summary>
        /// 墨水次数
        /// </summary>
        Ink_Multiples,

        /// <summary>
        /// 墨水量
        /// </summary>
        Ink_Quantity,

        /// <summary>
        /// 墨水线
        /// </summary>
        Ink_Stripe,

        /// <summary>
        /// 墨箱
        /// </summary>
        Ink_Tank,

        /// <summary>
        /// 接墨盘
        /// </summary>
        Ink_Tray,

        /// <summary>
        /// 润墨水
        /// </summary>
        Ink_Water,

        /// <summary>
        /// 内侧
        /// </summary>
        Inside,

        /// <summary>
        /// 间隔
        /// </summary>
        Interval,

        /// <summary>
        /// 无效
        /// </summary>
        Invalid,

        /// <summary>
        /// 作业
        /// </summary>
        Job,

        /// <summary>
        /// 跳过白色
        /// </summary>
        Jump_White,

        /// <summary>
        /// 灯
        /// </summary>
        Lamp,

        /// <summary>
        /// 语言
        /// </summary>
        Language,

        /// <summary>
        /// 层
        /// </summary>
        Layer,

        /// <summary>
        /// 左
        /// </summary>
        Left,

        /// <summary>
        /// 从左到右
        /// </summary>
        Left_To_Right,

        /// <summary>
        /// 长度
        /// </summary>
        Length,

        /// <summary>
        /// 等级
        /// </summary>
        Level,

        /// <summary>
        /// 限位传感器
        /// </summary>
        Limited_Position_Sensor,

        /// <summary>
        /// 行
        /// </summary>
        Line,

        /// <summary>
        /// 列表
        /// </summary>
        List,

        /// <summary>
        /// 加载
        /// </summary>
        Load,

        /// <summary>
        /// 锁定
        /// </summary>
        Lock,

        /// <summary>
        /// 低
        /// </summary>
        Low,

        /// <summary>
        /// 低信号触发有效
        /// </summary>
        Low_Signal_Enable,

        /// <summary>
        /// 主板
        /// </summary>
        Main_Board,

        /// <summary>
        /// 维护
        /// </summary>
        Maintain,

        /// <summary>
        /// 手动
        /// </summary>
        Manual,

        /// <summary>
        /// 最大
        /// </summary>
        Maximum,

        /// <summary>
        /// 测量
        /// </summary>
        Measure,

        /// <summary>
        /// 机械
        /// </summary>
        Mechanical,

        /// <summary>
        /// 介质
        /// </summary>
        Media,

        /// <summary>
        /// 收藏
        /// </summary>
        Memo,

        /// <summary>
        /// 菜单
        /// </summary>
        Menu,

        /// <summary>
        /// 米
        /// </summary>
        Meter,

        /// <summary>
        /// 中
        /// </summary>
        Middle,

        /// <summary>
        /// 中羽化
        /// </summary>
        Middle_Feather,

        /// <summary>
        /// 毫米
        /// </summary>
        Millimeter,

        /// <summary>
        /// 最小
        /// </summary>
        Minimum,

        /// <summary>
        /// 分钟
        /// </summary>
        Minute,

        /// <summary>
        /// 镜像
        /// </summary>
        Mirror,

        /// <summary>
        /// 不匹配
        /// </summary>
        Mismatch,

        /// <summary>
        /// 模式
        /// </summary>
        Mode,

        /// <summary>
        /// 保湿
        /// </summary>
        Moisturizing,

        /// <summary>
        /// 电机
        /// </summary>
        Motor,

        /// <summary>
        /// 运动
        /// </summary>
        Motion,

        /// <summary>
        /// 移动
        /// </summary>
        Move,

        /// <summary>
        /// 向下移动
        /// </summary>
        Move_Down,

        /// <summary>
        /// 向左移动
        /// </summary>
        Move_Left,

        /// <summary>
        /// 向右移动
        /// </summary>
        Move_Right,

        /// <summary>
        /// 向上移动
        /// </summary>
        Move_Up,

        /// <summary>
        /// 名称
        /// </summary>
        Name,

        /// <summary>
        /// 网络
        /// </summary>
        Network,

        /// <summary>
        /// 没有
        /// </summary>
        None,

        /// <summary>
        /// 正常
        /// </summary>
        Normal,

        /// <summary>
        /// 喷嘴
        /// </summary>
        Nozzle,

        /// <summary>
        /// 偏移
        /// </summary>
        Offset,

        /// <summary>
        /// 确认
        /// </summary>
        OK,

        /// <summary>
        /// 打开
        /// </summary>
        Open,

        /// <summary>
        /// 选项
        /// </summary>
        Option,

        /// <summary>
        /// 原点
        /// </summary>
        Origin,

        /// <summary>
        /// 其他
        /// </summary>
        Other,

        /// <summary>
        /// 图像超出打印区域
        /// </summary>
        Out_Of_Print_Area,

        /// <summary>
        /// 输出
        /// </summary>
        Output,

        /// <summary>
        /// 外侧
        /// </summary>
        Outside,

        /// <summary>
        /// 交错
        /// </summary>
        Overlap,

        /// <summary>
        /// 页面计数
        /// </summary>
        Page_Count,

        /// <summary>
        /// 平行
        /// </summary>
        Parallel,

        /// <summary>
        /// 参数
        /// </summary>
        Parameter,

        /// <summary>
        /// 行间距
        /// </summary>
        Pass_Interval,

        /// <summary>
        /// 密码
        /// </summary>
        Password,

        /// <summary>
        /// 暂停
        /// </summary>
        Pause,

        /// <summary>
        /// 暂停恢复
        /// </summary>
        Pause_Resume,

        /// <summary>
        /// 计算机睡眠
        /// </summary>
        Pc_Hibernate,

        /// <summary>
        /// 每
        /// </summary>
        Per,

        /// <summary>
        /// 百分比
        /// </summary>
        Percent,

        /// <summary>
        /// 外设测试
        /// </summary>
        Peripheral_Tester,

        /// <summary>
        /// 平台
        /// </summary>
        Platform,

        /// <summary>
        /// 请
        /// </summary>
        Please,

        /// <summary>
        /// 端口
        /// </summary>
        Port,

        /// <summary>
        /// 位置
        /// </summary>
        Position,

        /// <summary>
        /// 打印后位置
        /// </summary>
        Position_After_Print,

        /// <summary>
        /// 位置差
        /// </summary>
        Position_Difference,

        /// <summary>
        /// 正向
        /// </summary>
        Positive,

        /// <summary>
        /// 偏好
        /// </summary>
        Preference,

        /// <summary>
        /// 预热
        /// </summary>
        Preheating,

        /// <summary>
        /// 准备
        /// </summary>
        Prepare,

        /// <summary>
        /// 预览
        /// </summary>
        Preview,

        /// <summary>
        /// 上个位置
        /// </summary>
        Previous_Position,

        /// <summary>
        /// 打印
        /// </summary>
        Print,

        /// <summary>
        /// 打印区域统计
        /// </summary>
        Print_Area_Statistics,

        /// <summary>
        /// 打印头模式
        /// </summary>
        Print_Head_Mode,

        /// <summary>
        /// 打印退回
        /// </summary>
        Print_Return,

        /// <summary>
        /// 打印机
        /// </summary>
        Printer,

        /// <summary>
        /// 打印机未就绪
        /// </summary>
        Printer_Is_Not_Ready,

        /// <summary>
        /// 打印中
        /// </summary>
        Printing,

        /// <summary>
        /// 进度
        /// </summary>
        Progress,

        /// <summary>
        /// 属性
        /// </summary>
        Property,

        /// <summary>
        /// 保护
        /// </summary>
        Protect,

        /// <summary>
        /// PWM数量
        /// </summary>
        PWM_Count,

        /// <summary>
        /// 脉冲
        /// </summary>
        Pulse,

        /// <summary>
        /// 脉宽
        /// </summary>
        Pulse_Width,

        /// <summary>
        /// 清洗
        /// </summary>
        Purge,

        /// <summary>
        /// 读取
        /// </summary>
        Read,

        /// <summary>
        /// 就绪
        /// </summary>
        Ready,

        /// <summary>
        /// 刷新
        /// </summary>
        Refresh,

        /// <summary>
        /// 区域
        /// </summary>
        Region,

        /// <summary>
        /// 移除
        /// </summary>
        Remove,

        /// <summary>
        /// 重启
        /// </summary>
        Reset,

        /// <summary>
        /// 分辨率
        /// </summary>
        Resolution,

        /// <summary>
        /// 休息
        /// </summary>
        Rest,

        /// <summary>
        /// 重启动
        /// </summary>
        Restart,

        /// <summary>
        /// 反转
        /// </summary>
        Reverse,

        /// <summary>
        /// 右
        /// </summary>
        Right,

        /// <summary>
        /// 从右到左
        /// </summary>
        Right_To_Left,

        /// <summary>
        /// 遥控
        /// </summary>
        Ripple,

        /// <summary>
        /// 保存
        /// </summary>
        Save,

        /// <summary>
        /// 锯齿
        /// </summary>
        Sawtooth,

        /// <summary>
        /// 扫描方式
        /// </summary>
        Scan_Mode,

        /// <summary>
        /// 秒
        /// </summary>
        Second,

        /// <summary>
        /// 传感
        /// </summary>
        Sensor,

        /// <summary>
        /// 顺序
        /// </summary>
        Sequence,

        /// <summary>
        /// 设置
        /// </summary>
        Set,

        /// <summary>
        /// 设置为原点
        /// </summary>
        Set_As_Origin,

        /// <summary>
        /// 设置
        /// </summary>
        Setting,

        /// <summary>
        /// 信号
        /// </summary>
        Signal,

        /// <summary>
        /// 简易
        /// </summary>
        Simple,

        /// <summary>
        /// 模拟
        /// </summary>
        Simulate,

        /// <summary>
        /// 尺寸
        /// </summary>
        Size,

        /// <summary>
        /// 槽
        /// </summary>
        Slot,

        /// <summary>
        /// 慢速
        /// </summary>
        Slow,

        /// <summary>
        /// 小
        /// </summary>
        Small,

        /// <summary>
        /// 光滑
        /// </summary>
        Smooth,

        /// <summary>
        /// 软键盘
        /// </summary>
        Soft_Keyboard,

        /// <summary>
        /// 软件
        /// </summary>
        Software,

        /// <summary>
        /// 间隙
        /// </summary>
        Space,

        /// <summary>
        /// 速度
        /// </summary>
        Speed,

        /// <summary>
        /// 加速时间
        /// </summary>
        Speed_Up_Time,

        /// <summary>
        /// 喷射
        /// </summary>
        Spit,

        /// <summary>
        /// 每秒喷射次数
        /// </summary>
        Spit_Times_Per_Second,

        /// <summary>
        /// 空闲喷射
        /// </summary>
        Spray_When_Idle,

        /// <summary>
        /// 平方米
        /// </summary>
        Square_Meter,

        /// <summary>
        /// 标准
        /// </summary>
        Standard,

        /// <summary>
        /// 开始
        /// </summary>
        Start,

        /// <summary>
        /// 状态
        /// </summary>
        Status,

        /// <summary>
        /// 步进
        /// </summary>
        Step,

        /// <summary>
        /// 步进校准
        /// </summary>
        Step_Correction,

        /// <summary>
        /// 识别尾空
        /// </summary>
        Step_For_Job_Last_White,

        /// <summary>
        /// 步长值
        /// </summary>
        Step_Value,

        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// 表面
        /// </summary>
        Surface,

        /// <summary>
        /// 目标
        /// </summary>
        Target,

        /// <summary>
        /// 温度
        /// </summary>
        Temperature,

        /// <summary>
        /// 测试
        /// </summary>
        Test,

        /// <summary>
        /// 时间
        /// </summary>
        Time,

        /// <summary>
        /// 次
        /// </summary>
        Times,

        /// <summary>
        /// 到
        /// </summary>
        To,

        /// <summary>
        /// 工具
        /// </summary>
        Tool,

        /// <summary>
        /// 触发
        /// </summary>
        Trigger,

        /// <summary>
        /// 类型
        /// </summary>
        Type,

        /// <summary>
        /// 单向
        /// </summary>
        Unidirection,

        /// <summary>
        /// 单位
        /// </summary>
        Unit,

        /// <summary>
        /// 无限制
        /// </summary>
        Unlimited,

        /// <summary>
        /// 解除保护
        /// </summary>
        Unprotect,

        /// <summary>
        /// 向上
        /// </summary>
        Up,

        /// <summary>
        /// 更新
        /// </summary>
        Update,

        /// <summary>
        /// 使用
        /// </summary>
        Use,

        /// <summary>
        /// 使用次数
        /// </summary>
        Used,

        /// <summary>
        /// 用户
        /// </summary>
        User,

        /// <summary>
        /// 值
        /// </summary>
        Value,

        /// <summary>
        /// 版本信息
        /// </summary>
        Version,

        /// <summary>
        /// 垂直
        /// </summary>
        Vertical,

        /// <summary>
        /// 电压
        /// </summary>
        Voltage,

        /// <summary>
        /// 等待
        /// </summary>
        Wait,

        /// <summary>
        /// 波形
        /// </summary>
        Waveform,

        /// <summary>
        /// 整体
        /// </summary>
        Whole,

        /// <summary>
        /// 宽度
        /// </summary>
        Width,

        /// <summary>
        /// 清洁
        /// </summary>
        Wipe,

        /// <summary>
        /// 清洁刷
        /// </summary>
        Wiper_Blade,

        /// <summary>
        /// X方向原点太小
        /// </summary>
        X_Origin_Is_Too_Small,

        // Ids the main window names by their number: the entries above of that number.
        _124 = 124,
        _135 = 135,
        _136 = 136,
        _145 = 145,
        _158 = 158,
        _180 = 180,
        _187 = 187,
        _205 = 205,
        _21 = 21,
        _220 = 220,
        _236 = 236,
        _238 = 238,
        _285 = 285,
        _296 = 296,
        _303 = 303,
        _39 = 39,
        _49 = 49,
        _5 = 5,
        _57 = 57,
        _74 = 74,
        _82 = 82,
        _91 = 91,
        // New ids go at the end, numbered on from the entries above, which keep their numbers.
        AbsorbInk = X_Origin_Is_Too_Small + 1,
        ActualDistance,
        AdjustRegion,
        Alert_RightParamValue,
        Already,
        Ass_Tip_Setting,
        Assembly_Data,
        BoradMacSendPort,
        CloseDisplay,
        CM_HiFi51_MaxHeadNoLimite,
        Color_Group,
        ColorGroupCustomColor,
        ColorSort,
        Common_EyeProtectedOperationNote,
        Common_HeadCalibration,
        Common_MaxRunFrequency,
        Common_RunPulseMax,
        Common_UpdateSoftwareFrom,
        CommonA_AA,
        CommonA_Style_1,
        Config_Software,
        ConfigCommon_SoftwareMac_Mode,
        ConfigType,
        const_StringResourceId_operateErrorOfInBusy,
        const_StringResourceId_path,
        const_StringResourceId_Terminal,
        Cross,
        DataError,
        Default,
        dianji,
        Display,
        DisplayInterval,
        DLLCommon_BothLogic,
        DLLCommon_NegativeLogic,
        DLLCommon_PositiveLogic,
        DLLCommon_Top,
        E00255_Screen_Layout,
        E_1421,
        E_1474,
        E_1494,
        E_CaliPage_DraftMode,
        E_CaliPage_HighQuality,
        E_CaliPage_HighSpeed,
        E_CaliPage_SpeedMode,
        E_PID_PWAYMULTIPLE_KEY,
        E_STR_HEAD_PARAMETER,
        E_STR_MACHINE,
        E_TEXT_STEP_DIRECTION,
        E_UI_LABEL_TEXT_COLOR_GROUP_NAME,
        E_UI_LABEL_TEXT_KEY,
        eCollection_P1,
        eColorTool,
        eCommonOperation,
        EdgeDistance,
        Edit_ColorGroup,
        eDotUseConfig,
        eExistCommand_P2,
        eFirst_Cali_Horizontal_Cali,
        eFirst_Cali_StepBase,
        eId_Menu_AllJob,
        eId_Menu_PrintRemedy,
        eJustifyTab_ColorAlignment,
        ELSRID_AutoCleanControl_BeforePrint,
        ELSRID_SetParamError,
        Enable,
        End,
        enStrRes_All_Ink,
        enStrRes_Ink_Area,
        enStrRes_Ink_StripeDensity,
        enStrRes_Ink_StripeWidth_mm,
        enStrRes_OverlapRitbon,
        enStrRes_Show_StripeMode,
        enStrRes_Varnish,
        enStrRes_Wihte_Ink,
        enumSR_073_ExpectDistance,
        enumSR_081_EmergencyNotCotinueNext,
        enumSR_171_MotorTest,
        enumSR_172_StartMove,
        enumSR_279_TestTool,
        eOpt_DotSize,
        eOpt_ModeColon,
        eOpt_OptionColon,
        ePCS_UI_Calibration_GrayBarRefineValue,
        ePCS_UI_Calibration_ResetConfirm_ClickYes,
        ePCS_UI_Cleaning_PulseLevel,
        ePCS_UI_Cleaning_UsePulseSpraying,
        ePCS_UI_Value_PulsePerInch,
        eSensorParam,
        eSensorSignalType,
        eSensortest_Setting_Bidir,
        eSetType_P2,
        ESRI_Column,
        ESRI_NO,
        eStr_AreYouSure,
        eStr_Feed,
        eStr_PrinterIsBusy,
        eStr_PrinterMayBeBusy,
        eStr_TryAgainLater,
        eStr_UI_Disable,
        eStr_UI_GroupNumber,
        eStringResourceId117,
        eStringResourceId135,
        eStringResourceId142,
        eStringResourceId160,
        eStringResourceId18,
        eStringResourceId215,
        eStringResourceId236,
        eStringResourceId262,
        eStringResourceId267,
        eStringResourceId280,
        eStringResourceId_111,
        eStringResourceId_122,
        eStringResourceId_130,
        eStringResourceId_168,
        eStringResourceId_186,
        eStringResourceId_194,
        EStringResourceId_AddMemo,
        eStringResourceId_AfterEvaluation,
        eStringResourceId_CopyCount,
        EStringResourceId_DropEdge,
        eStringResourceId_EstimatedTime,
        EStringResourceId_OperationOption,
        eStringResourceId_PrintTime1,
        EStringResourceId_PwcOperation,
        EStringResourceId_RisingEdge,
        eStringResourceId_Take1,
        EStringResourceId_TriggerType,
        eText_InkSensor_InkSensorSerialIndex,
        eTitile_InSignal,
        eTitle_InkExist,
        eTitleTrigger_Sensor,
        eUserLevels,
        Exception_RIP_CustomColorEnd_Title,
        Find,
        Forward,
        gs_ColorSelect,
        gs_PurgeInkParam,
        gs_SpitModeSetup,
        ID_BACKUP_FILE,
        ID_Common_Class_Parameter,
        ID_Common_ColonAndSpaceEveryLanguage,
        ID_Common_PermitDiffer,
        ID_ConfigFile,
        ID_Configuration_SetDPI,
        ID_Configuration_UnitMeasurement,
        ID_Ctrl_InkQuantityStatistic,
        ID_DiscardArea,
        ID_Flush,
        ID_Global_ConfigValue,
        ID_Global_MaximumDot,
        ID_Global_PrintWidthBasicSetting,
        ID_Global_Sort,
        ID_ImportExport,
        ID_MainFrm_CheckBox_UseFileSetting_Head,
        ID_MainFrm_CheckBox_UseFileSetting_Tail,
        ID_MainFrm_Label_Control_ConfigType_Jpn,
        ID_Mark_TowColumn,
        ID_Method,
        ID_OtherConfiguration,
        ID_Para_DisplaySplitter_SelfPlace,
        ID_PcsMainFrame_MenuItem_ImageEffect,
        ID_PcsMainFrame_ToolStripMenuItem_Image,
        Id_Pelvilia_Pcs_Config_PrintParamConfigControl_1_2,
        ID_Print_PrintColorPlan_PrintConfigControl_Label,
        ID_QUARLITY,
        ID_SOFTWARE_UPGRADE,
        ID_UPDATE_STATUS,
        ID_UPGRADE_FIRMWARE,
        ID_VERYFAST,
        IDC_LSTRING148,
        IdConifg_XOrigin,
        IdConnect,
        IdJia_Pelvilia_Pcs_Resource_MinResolution,
        IdJia_Pelvilia_Pcs_Resource_PrintExcessLength,
        IdJia_Pelvilia_Pcs_Resource_PrintExcessLengthInHead,
        IdJia_Pelvilia_Pcs_Resource_RipPort,
        IDS_Apply_value_2_whole_Head,
        IDS_AutoSpit,
        IDS_BeforePrint,
        IDS_CANCELLED,
        IDS_Cap_Position,
        IDS_COLON,
        IDS_Common_PrintMode,
        IDS_COMMON_TERM__HEAD_SEQ_NO,
        IDS_COMMON_TERM__UNIT_NAME,
        IDS_DECRYPT_STYLE,
        IDS_EUvLampMode_NoLamp,
        IDS_FONT_NAME_HOTKEY,
        IDS_if___appear,
        IDS_JAPANESE,
        IDS_JOB_NAME,
        IDS_LeftUV,
        IDS_mean_disable,
        IDS_Operation,
        IDS_OutInk_Title,
        IDS_PRINT_TIME,
        IDS_PRINTED_0,
        IDS_PRINTED_1,
        IDS_PWC_Clean_Type,
        IDS_RightUV,
        IDS_should_be_the_first_unit_in_the_Head,
        IDS_SIZE_HOTKEY,
        IDS_STR_EXPOSAL,
        IDS_Sub_Clean_Type,
        IDS_SubType_Used,
        IDS_SYSTEM_CONFIG,
        IDS_SYSTEM_CONFIG_HOTKEY,
        IDS_then_take_effect,
        IDS_TOTAL,
        IDS_UI_MechanicalJobBaseHead,
        IDS_UI_Title_PiecesConfig,
        IDS_USER_CONFORM,
        IDS_UV_DelayDistance,
        IDS_UV_WarmupDistance,
        IDS_UVWidth,
        IDS_WhenPrint,
        IDS_WipeDistance,
        INK_ADJUST,
        Ipa0Config_18,
        Ipa0Config_33,
        Ipa0Config_4,
        Ipa0Config_49,
        jingtousumu,
        JobSetting_DrawLine,
        KEY_ADJUST_CENTER_ALIGN,
        KEY_ADJUST_LEFT_ALIGN,
        kongxianshishumu,
        LeftPulseCountStr,
        Leo_Feather_Percent,
        Leo_Feather_Type,
        Leo_FeatherMode,
        Line_Width,
        LoaclStringId_ContentsPart,
        LoaclStringId_JobPrintTimes,
        LoaclStringId_JobSize,
        LoaclStringId_JobTitle,
        LocalId_CaliOperation,
        LocalId_CorrectStep,
        LocalId_CurrentOffset,
        LocalId_StandardOperation,
        LocalId_um,
        LocalId_Unit_VisionCamera_Y,
        LOCALSTR_InkSensor,
        LOCALSTR_LimitedSensorSet,
        LOCALSTR_RightBarPlusLeftBarMiddleBar,
        LocalString_ColorWheel_Title,
        LocalString_Scale,
        LocalStringId_FactorC,
        LocalStringId_IsPrint,
        Loop_Count,
        Main_PC,
        mainFAQ_InktTary,
        mainMotionTest,
        mainUpdateFW,
        Menu_PrintHistory,
        Menu_PrintLog,
        MenuTool_HeadMaintenance,
        mofengjianxinshijian,
        mot_OriginSettings,
        mot_strGroupTitle,
        Move_Distance,
        Not_Use,
        Num_0_Index_0_29,
        Num_0_Index_0_49,
        Operation_Type,
        Other_Exception,
        Pattern,
        PelviliaStringResourceId_Bottom,
        PelviliaStringResourceId_Detail,
        PelviliaStringResourceId_HackDots,
        PelviliaStringResourceId_SurfaceView,
        Pixel,
        Point,
        Print_Load,
        Print_Way,
        PrintType,
        PWC_GeneralOperation,
        PWC_HeadMaintenanceParam,
        PWC_HeadSpeedKeepParam,
        PWC_MeasureHeight,
        PWC_MediaOverlapSensorSignal,
        PWC_Original,
        PWC_SpitSum,
        PWCOperation_WipeInk_BrushPositionWipeStar_Label,
        QZ,
        RegionConfig,
        renxiaojing,
        RequestToResetTheBoard,
        Res_SettingTitle,
        save_success,
        Sheet,
        Sid_CalcurateInkQuantity,
        SoftwareMac,
        SoftwareMacAdrress,
        Stop,
        String_Fm_FAQ_TitleInkTray,
        String_OriginPosition,
        String_Precision,
        StringId_CalibrationLength_Height,
        StringId_CurrentLength_Height,
        StringId_CurrentValue,
        StringId_Dpi,
        StringId_MaxLength,
        StringId_Symbol_Colon,
        StringPart_Field,
        StringPart_Permit,
        StringResourceId__2_part,
        StringResourceId__CombinationDll_Version,
        StringResourceId__COMMON_RealValue,
        StringResourceId__Format_Time,
        StringResourceId__Head_board,
        StringResourceId__Hight_Use,
        StringResourceId__Machine_User,
        StringResourceId__MAINTAIN_AtherPage,
        StringResourceId__Max_Use,
        StringResourceId_CreateCommand_FAILED,
        StringResourceId_PrintDirectionControl_Label_PrintDirection,
        StringResourceId_ScanModeControl_Item_Cladding,
        StringResourceId_ScanModeControl_Item_Normal,
        StringResourceId_ScanModeControl_Item_Special,
        StrMsg_CheckGearRatio_OverLargeFail,
        SuccessToSetPara,
        TH_BUTTON_PWC_CLEAN_CLEAN,
        TH_PWC_PWC,
        TH_PWC_SPIT_WHEN_IDLE_AFTER_STARTED,
        TH_PWC_SPIT_WHEN_IDLE_AFTER_STARTED_DESCRIPTION,
        TH_PWC_SPITTING,
        ThreeCross,
        Tip_Ass_NozzleHead,
        TwoParallelLinesCross,
        UI_CailbrationLocation_Line_Location_Setting,
        UI_Calibration_Mechanical,
        UI_Calibration_Vertical,
        UI_CalibrationHorizontal,
        UI_CalibrationNozzleAbandon,
        UI_CalibrationStep,
        UI_Mechanical_Z,
        UI_Setting_CalibrationSetting,
        UI_Setting_Common,
        Utility_1029__TransmitSuccess,
        Warning_PrintWay,
        WJW_Rotate_Number_Not_1,
        xilushijian,
        xiluxian,
        XmlConfig_Manual_Calibration_Line_Location,
        XmlConfig_OffByHand_Value,
        XYZJOINTER_USE,
        MSG_墨滴尺寸,
        MSG_油墨量计算,
        PWC_Setting_PWC设置,
        PWC_Setting_工具,
        PWC_Setting_电机Id,
        PWC_Setting_设备驱动选择,
        PWC_Setting_驱动设置,
        主,
        工具_通用工具,
        底,
        所,
        持续单向运动_电机Id,
        操作,
        次,
        点动,
    }
}
