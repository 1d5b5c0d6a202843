using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 闪喷参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SSpitParam
    {
        /// <summary>
        /// 间隔时间 (us)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 m_interval_us;
        /// <summary>
        /// 喷射次数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 m_spitTimes;
        /// <summary>
        /// 喷射周期 (us)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 m_cycle_us;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：墨盘吸墨参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAbsorbInkParam
    {
        /// <summary>
        /// 吸墨时间 (ms)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 duration_ms;
        /// <summary>
        /// 底部设备序号的组合值
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 indexCombineValue;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：喷头吸墨参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAbsorbInkOfHeadParam
    {
        public SAbsorbInkParam absorbInkParam;
        /// <summary>
        /// 墨盘高度 (脉冲)
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 inkTrayHeight_pulse;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：刮墨参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SWipeInkParam
    {
        /// <summary>
        /// 准备位置的移动距离 (像素)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 headMoveDistance_Prepare_pixel;
        /// <summary>
        /// 刮墨的移动距离 (像素)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 headMoveDistance_Wipe_pixel;
        /// <summary>
        /// 刮片位置
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 brushPosition;
        /// <summary>
        /// 墨盘高度 (脉冲)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 inkTrayHeight_pulse;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：等待参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCWaitParam
    {
        /// <summary>
        /// 等待时间 (ms)
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 duration_ms;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：简单闪喷参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCSpitParam_Simple
    {
        public SSpitParam spitParam;
        /// <summary>
        /// 闪喷模式序号的组合值
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 spitModeIndexCombineValue;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：闪喷参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCSpitParam
    {
        public SPWCSpitParam_Simple simpleParam;
        /// <summary>
        /// 时间 (ms)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 duration_ms;
        /// <summary>
        /// 墨盘高度 (脉冲)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 inkTrayHeight_pulse;
        /// <summary>
        /// 吸墨设备序号的组合值
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 absorbInkIndexCombineValue;
        /// <summary>
        /// 闪喷位置 (像素)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 spitPosition_pixel;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：压墨参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCPurgeInkParam
    {
        /// <summary>
        /// 底部设备序号的组合值
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 indexCombineValue;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：X轴移动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCMove_X_Param
    {
        /// <summary>
        /// 移动距离 (像素)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 distance_pixel;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：Y轴移动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCMove_Y_Param
    {
        /// <summary>
        /// 移动距离 (脉冲)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 distance_pulse;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：Z轴移动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCMove_Z_Param
    {
        /// <summary>
        /// 移动距离 (脉冲)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 distance_pulse;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：M5轴移动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPWCMove_M5_Param
    {
        /// <summary>
        /// 移动距离 (脉冲)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 distance_pulse;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：电机连续运动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMotorContinueMoveParam
    {
        /// <summary>
        /// 电机
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EMotorIdType motorId;
        /// <summary>
        /// 方向
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EDirectionGeneralType direction;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// 维护操作：设备驱动参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SDeviceDriveParam
    {
        /// <summary>
        /// 驱动序号的组合值
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 indexCombineValue;

        public override string ToString() { return SPWCOperationParam_Text.Fields(this); }
    }

    /// <summary>
    /// The parameter text that the step lists of the clean and general operation tools show
    /// beside the operation type: each field as name=value.
    /// </summary>
    static class SPWCOperationParam_Text
    {
        internal static string Fields(object param)
        {
            return string.Join(", ", param.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(param)));
        }
    }
}
