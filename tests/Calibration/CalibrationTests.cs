using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Calibration;
using Pelvilia.Pcs.UI.Calibration.Horizontal;
using Pelvilia.Tests.UICommon;
using Xunit;

namespace Pelvilia.Tests.Calibration
{
    /// <summary>
    /// Head calibration as the main program opens it (Maintain > head calibration): the left
    /// column of CalibrationControl swaps the panel in the centre, each panel stores through the
    /// config wrappers and prints its pattern through the print queue, over the native stand-ins.
    /// </summary>
    public class CalibrationTests
    {
        /// <summary> Clicks a left-column button and gives the panel of type T it put in the centre. </summary>
        private static T OpenPanel<T>(CalibrationForm form, Func<CalibrationControl, Button> button) where T : Control
        {
            button(form.CalibrationControl).PerformClick();
            Application.DoEvents();
            T panel = UiPump.Find<T>(form.CalibrationControl.CenterControl);
            Assert.NotNull(panel);
            return panel;
        }

        /// <summary>
        /// Starts the print queue as the main window does, once per run, and counts the prints the
        /// board starts and ends.
        /// </summary>
        private sealed class PrintWatch : IDisposable
        {
            public int Started;
            public int Ended;
            private readonly CM_Callback _callback;

            public PrintWatch()
            {
                try
                {
                    PrintQueueManager.Instance.StartThread();
                }
                catch (ThreadStateException)
                {
                    // Already running for this test run.
                }
                _callback = (p, id, buffer, length) =>
                {
                    if (id == EMessageIdType.Print_Start) Interlocked.Increment(ref Started);
                    if (id == EMessageIdType.Print_End) Interlocked.Increment(ref Ended);
                    return true;
                };
                MsgProcessor.Instance.Event_Message += _callback;
            }

            public void Dispose()
            {
                MsgProcessor.Instance.Event_Message -= _callback;
            }
        }

        [Fact]
        public void CheckNozzlePrintsItsPatternThroughThePrintQueue()
        {
            using (var pump = new UiPump())
            using (var watch = new PrintWatch())
            using (var form = new CalibrationForm())
            {
                form.Show();
                Assert.True(UiPump.WaitFor(() => PrintQueueManager.Instance.PrintQueueThreadStatus == CustomThreadStatus.Stop, 20000));
                var checkNozzle = OpenPanel<CalibrationControl_CheckNozzle>(form, c => c.ButtonCheckNozzle);

                checkNozzle.Button_Print.PerformClick();

                Assert.True(UiPump.WaitFor(() => watch.Started > 0 && watch.Ended > 0 && PrintQueueManager.Instance.PrintQueueThreadStatus == CustomThreadStatus.Stop, 20000),
                    "started " + watch.Started + ", ended " + watch.Ended);
                Assert.Empty(pump.MessageBoxTexts);
            }
        }
    }
}
