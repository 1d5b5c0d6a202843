using System;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.UI.Motion;
using Xunit;

namespace Pelvilia.Tests.Motion
{
    /// <summary>
    /// The motion tester as the Tools menu opens it, over the native stand-ins.
    /// </summary>
    public class MotionTesterTests
    {
        [Fact]
        public void AMotorMoveChangesThePositionTheBoardReports()
        {
            using (var form = new MotionTesterForm())
            {
                var move = form.MotorControl.MotorMoveControl;
                move.MotorId_Control.SelectedItem = EMotorIdType.Y;
                move.RadioButton_OrderDir.Checked = true;
                move.Distance_Control.Value = 1200;

                int before = 0;
                Assert.True(Command_CommonDLL.MotorPosition_Get(ref before, EMotorIdType.Y));

                Assert.True(move.MotorMove());

                int after = 0;
                Assert.True(Command_CommonDLL.MotorPosition_Get(ref after, EMotorIdType.Y));
                Assert.Equal(1200, Math.Abs(after - before));

                // The reverse direction brings the motor back to where it was.
                move.RadioButton_ReverseDir.Checked = true;
                Assert.True(move.MotorMove());
                int back = 0;
                Assert.True(Command_CommonDLL.MotorPosition_Get(ref back, EMotorIdType.Y));
                Assert.Equal(before, back);
            }
        }
    }
}
