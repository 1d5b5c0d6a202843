/*
 * Exercises three custom WinForms pieces: the item-height combo box, a timer whose Elapsed handler
 * never overlaps itself, and a bitmap toolbar button. Each test builds the control in code and
 * drives it by setting a selection, running the timer for a fixed span of wall-clock time, or
 * sending mouse messages. It then checks the events counted by local handlers and what the control
 * reports or paints. DrawCentre renders a control off screen and samples its middle pixel.
 * ClickableToolbarButton creates its window handle so that mouse messages can go straight to
 * WndProc.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Common.UI.CustomButton;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Xunit;

namespace Pelvilia.Tests.Common
{
    public class CommonControlsTests
    {
        [Fact]
        public void ComboBoxExListsAndSelectsValues()
        {
            var combo = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.Add("mm");
            combo.Items.Add("inch");
            combo.Items.Add("cm");
            int changes = 0;
            combo.SelectedIndexChanged += (s, e) => changes++;

            // Setting SelectedItem to an item already in the list moves SelectedIndex to that
            // item's position, 1 here, and SelectedIndexChanged must fire exactly once.
            combo.SelectedItem = "inch";

            Assert.Equal(3, combo.Items.Count);
            Assert.Equal(1, combo.SelectedIndex);
            Assert.Equal("inch", combo.GetItemText(combo.SelectedItem));
            Assert.Equal(1, changes);
            // The list rows follow the font, so a larger font gives taller rows.
            int smallRow = combo.ItemHeight;
            combo.Font = new Font(FontFamily.GenericSansSerif, 24f);
            Assert.True(combo.ItemHeight > smallRow);
        }

        [Fact]
        public void TimerIgnoreRunTimeStartsNoTickWhileOneRuns()
        {
            var timer = new TimerIgnoreRunTime { Interval_Milliseconds = 10, AutoReset = true };
            // running counts the handlers in progress and maxRunning keeps the highest count seen,
            // so any two overlapping handlers would leave maxRunning at 2 or more.
            int running = 0, maxRunning = 0, ticks = 0;
            timer.Elapsed += (s, e) =>
            {
                int now = Interlocked.Increment(ref running);
                if (now > maxRunning) maxRunning = now;
                Interlocked.Increment(ref ticks);
                Thread.Sleep(100);
                Interlocked.Decrement(ref running);
            };

            timer.Start();
            // With a 100 ms handler and a 10 ms interval, the 550 ms window fits about five
            // back-to-back handler runs. The pause after Stop lets a handler in progress finish
            // before the counters are read.
            Thread.Sleep(550);
            timer.Stop();
            Thread.Sleep(200);

            Assert.Equal(1, maxRunning);
            // About one tick per 100 ms handler, not one per 10 ms interval.
            Assert.InRange(ticks, 2, 7);
        }

        [Fact]
        public void ToolbarButtonRaisesClickAndDrawsItsDisabledState()
        {
            // A unique temp file name keeps parallel runs from sharing the image, and the finally
            // block deletes it.
            string imagePath = Path.Combine(Path.GetTempPath(), "toolbar_button_" + Guid.NewGuid().ToString("N") + ".png");
            using (var image = new Bitmap(20, 20))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Red);
                }
                image.Save(imagePath, ImageFormat.Png);
            }
            try
            {
                // DisableImageWhenDisableButton asks for a greyed image once Enabled turns false,
                // which the second half checks.
                var button = new ClickableToolbarButton(new CustomToolbarButtonParam
                {
                    ImageFileFullPath = imagePath,
                    DisableImageWhenDisableButton = true,
                });
                int clicks = 0;
                button.Click += (s, e) => clicks++;

                button.LeftClick();
                Assert.Equal(1, clicks);
                Assert.Equal(Color.Red.ToArgb(), DrawCentre(button).ToArgb());

                button.Enabled = false;
                Assert.Equal(BmpButtonState.Disabled, button.BmpButtonState);
                Color disabled = DrawCentre(button);
                // Greyed: no longer pure red, and red, green and blue close together.
                Assert.NotEqual(Color.Red.ToArgb(), disabled.ToArgb());
                Assert.True(Math.Abs(disabled.R - disabled.G) < 60 && Math.Abs(disabled.R - disabled.B) < 60);
            }
            finally
            {
                File.Delete(imagePath);
            }
        }

        /// <summary>
        /// Renders the whole control into a bitmap of its own size and reads the pixel at the
        /// integer centre, for example (10, 10) for a 20x20 control. Color is a value type, so
        /// returning it after the bitmap is disposed is fine.
        /// </summary>
        private static Color DrawCentre(Control control)
        {
            using (var bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                return bitmap.GetPixel(control.Width / 2, control.Height / 2);
            }
        }

        /// <summary>Sends the button the mouse messages of a left click, as Windows would.</summary>
        private class ClickableToolbarButton : CustomToolbarButton
        {
            public ClickableToolbarButton(CustomToolbarButtonParam param) : base(param)
            {
                // Creates the window handle in the constructor, before any message is sent to the
                // control.
                CreateControl();
            }

            public void LeftClick()
            {
                // The click point puts half the height in the high 16 bits and half the width in
                // the low 16 bits. For a button 40 wide and 24 high that is (12 << 16) | 20.
                IntPtr point = (IntPtr)((this.Height / 2 << 16) | (this.Width / 2));
                Message down = Message.Create(this.Handle, 0x0201, (IntPtr)1, point);
                // Down is sent before up, as in a real click. Calling WndProc directly handles
                // each message at once, so Click has been raised by the time LeftClick returns.
                WndProc(ref down);
                Message up = Message.Create(this.Handle, 0x0202, IntPtr.Zero, point);
                WndProc(ref up);
            }
        }
    }
}
