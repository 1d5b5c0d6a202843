/*
 * Starts and stops one motor whose parameter type is fixed when the object is built.
 * MotorMoveStart checks the emergency flag and a local moving flag, marks the motor as moving,
 * then hands off to a per-axis native call. MotorMoveStop clears the flag and issues the matching
 * stop. Both methods route by the same mapping: X and X_PrintReturn go to MoveRelative_XDLL, Y and
 * Z go to their own MoveCommonDLL calls, and any other type goes to the generic MoveCommonDLL
 * call.
 */
using System;
using Pelvilia.Pcs.DataType;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.Tools
{
    /// <summary>
    /// 电机运动的流程
    /// </summary>
    public class MoveProcedure
    {
		#region [....Log....]
		private ILog _log;
		private ILog log
		{
			get
			{
				if (_log == null)
				{
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(name);
				}
				return _log;
			}
		}
		#endregion [....Log....]

        /// <summary>
        /// The motor type can only be set here, so one object always drives the same motor type.
        /// </summary>
        public MoveProcedure(EMotorParamType motorParamType)
        {
            MotorParamType = motorParamType;
        }

        #region [....属性....]

        IntPtr _isAbort_IntPtr = IntPtr.Zero;

        /// <summary>
        /// 是否处于运动状态
        /// </summary>
        bool _isMoving = false;
        /// <summary>
        /// Tracks moves started through this object only; moves started elsewhere do not set it.
        /// </summary>
        bool IsMoving
        {
            get
            {
                return _isMoving;
            }
            set
            {
                _isMoving = value;
            }
        }

        private EMotorParamType _motorParamType;
        /// <summary>
        /// 电机类型
        /// </summary>
        EMotorParamType MotorParamType
        {
            get
            {
                return _motorParamType;
            }
            set
            {
                _motorParamType = value;
            }
        }

        #endregion [....属性....]

        #region [....Exposed....]

        #region [....电机运动开始及结束....]

        // 开始电机运动——通用
        bool MotorMoveStart_Internal(EMotorParamType type, UDirectionType dir, bool runInBackgroundThread, UInt32 millisecondTimeout, bool updatePrinterStatus)
        {
            bool ret = false;
            switch (type)
            {
                // X_PrintReturn falls through to the X call, which still receives the exact type
                // value.
                case EMotorParamType.X:
                case EMotorParamType.X_PrintReturn:
                    {
                        ret = MoveRelative_XDLL.MotorMoveStart_X(runInBackgroundThread, type, dir, IntPtr.Zero, updatePrinterStatus);
                        break;
                    }
                case EMotorParamType.Y:
                    {
                        ret = MoveCommonDLL.MotorMoveStart_Y(runInBackgroundThread, type, dir, IntPtr.Zero, updatePrinterStatus);
                        break;
                    }
                case EMotorParamType.Z:
                    {
                        ret = MoveCommonDLL.MotorMoveStart_Z(runInBackgroundThread, type, dir, IntPtr.Zero, updatePrinterStatus);
                        break;
                    }
                default:
                    {
                        // The generic start receives the type too, so one call serves every type
                        // that lacks its own case.
                        ret = MoveCommonDLL.MotorMoveStart(runInBackgroundThread, type, dir, IntPtr.Zero, updatePrinterStatus);
                        break;
                    }
            }


            return ret;
        }

        /// <summary>
        /// 开始电机运动
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public bool MotorMoveStart(UDirectionType dir, bool runInBackgroundThread, bool updatePrinterStatus)
        {
            // While the global emergency flag is set, no start is attempted and the moving flag is
            // left as it was.
            if (GlobalConfigDLL.IsEmergency)
            {
                return false;
            }
            // A second start is refused until MotorMoveStop clears the flag.
            if (IsMoving)
            {
                return false;
            }
            // The flag is set before the native call, and a false result from that call is passed
            // back to the caller as false.
            IsMoving = true;

            if (!MotorMoveStart_Internal(MotorParamType, dir, runInBackgroundThread, 9000, updatePrinterStatus))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 停止电机运动
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public bool MotorMoveStop(bool runInBackgroundThread)
        {
            // Cleared first and unconditionally, so a later start is allowed even if the native
            // stop reports failure.
            IsMoving = false;

            bool ret = false;
            // Same type-to-call mapping as the start path, so each stop goes to the library that
            // started the move.
            switch (MotorParamType)
            {
                case EMotorParamType.X:
                case EMotorParamType.X_PrintReturn:
                    {
                        ret = MoveRelative_XDLL.MotorMoveStop_X();
                        break;
                    }
                case EMotorParamType.Y:
                    {
                        ret = MoveCommonDLL.MotorMoveStop_Y();
                        break;
                    }
                case EMotorParamType.Z:
                    {
                        ret = MoveCommonDLL.MotorMoveStop_Z();
                        break;
                    }
                default:
                    {
                        ret = MoveCommonDLL.MotorMoveStop();
                        break;
                    }
            }

            return ret;
        }
        #endregion [....电机运动开始及结束....]
        #endregion [....Exposed....]
    }
}
