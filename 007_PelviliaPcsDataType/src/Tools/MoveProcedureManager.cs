using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.Tools
{
    /// <summary>
    /// 电机运动流程管理：one MoveProcedure per axis, shared by the toolbar, the keys and the LCD
    /// messages, so a second start on an axis already moving is refused.
    /// </summary>
    public class MoveProcedureManager
    {
        #region 单例模式
        private static MoveProcedureManager _instance = null;
        /// <summary>
        /// 单例模式
        /// </summary>
        public static MoveProcedureManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MoveProcedureManager();
                }
                return _instance;
            }
        }
        #endregion

        private MoveProcedure _moveProcedure_X = new MoveProcedure(EMotorParamType.X);
        /// <summary>
        /// X轴运动流程
        /// </summary>
        public MoveProcedure MoveProcedure_X { get { return _moveProcedure_X; } }

        private MoveProcedure _moveProcedure_Y = new MoveProcedure(EMotorParamType.Y);
        /// <summary>
        /// Y轴运动流程
        /// </summary>
        public MoveProcedure MoveProcedure_Y { get { return _moveProcedure_Y; } }

        private MoveProcedure _moveProcedure_Z = new MoveProcedure(EMotorParamType.Z);
        /// <summary>
        /// Z轴运动流程
        /// </summary>
        public MoveProcedure MoveProcedure_Z { get { return _moveProcedure_Z; } }
    }
}
