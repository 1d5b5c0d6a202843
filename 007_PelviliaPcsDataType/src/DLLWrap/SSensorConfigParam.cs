/*
 * Describes one sensor setting for native code: the motor, the position, the trigger type and the
 * sensor index. With Pack = 1 and every field marshalled as a 4-byte integer, the record is 16
 * bytes in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SSensorConfigParam
    {
        /// <summary>
        /// 电机Id
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public EMotorIdType motorId;

        /// <summary>
        /// 位置方向
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public ESensorPositionType positionType;

        /// <summary>
        /// 触发类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public ESensorTriggerType triggerType;

        /// <summary>
        /// 传感器Index
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 sensorIndex;       // SENSOR_CROSS & SENSOR_ORG
    }
}
