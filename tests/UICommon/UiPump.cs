using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Pelvilia.Tests.UICommon
{
    /// <summary>
    /// Runs the window messages while a test waits for what the native stand-ins post from their
    /// own threads, and answers the message boxes the screens show, keeping their texts.
    /// </summary>
    internal sealed class UiPump : IDisposable
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();

        /// <summary> The answer given to each message box. </summary>
        public DialogResult Answer { get; set; }

        /// <summary> The texts of the message boxes shown while this pump was alive, in order. </summary>
        public List<string> MessageBoxTexts { get; } = new List<string>();

        public UiPump(DialogResult answer = DialogResult.OK)
        {
            Answer = answer;
            _timer.Interval = 50;
            _timer.Tick += (s, e) => CloseMessageBoxes();
            _timer.Start();
        }

        private void CloseMessageBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                MessageBoxTexts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                box.DialogResult = Answer;
                box.Close();
            }
        }

        /// <summary> Pumps messages until the condition holds or the time is up; gives the condition. </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            Application.DoEvents();
            return condition();
        }

        /// <summary> The first control of type T under root, depth first. </summary>
        public static T Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>
    /// Writes a RIP job file as the README lays it out: the SRipJobInfo fields (Int32, in order),
    /// then the image data, height lines of colorCount x bytesPerLine bytes. 720 dpi, 2 bits a
    /// pixel, one colour for each byte given, whose lines are all that byte.
    /// </summary>
    internal static class JobFile
    {
        public static string Write(string path, int width, int height, params byte[] colorBytes)
        {
            int bytesPerLine = (width * 2 + 7) / 8;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                foreach (int field in new[] { width, height, 2, 720, 720, colorBytes.Length, bytesPerLine, 4, 1, 1, 44 })
                {
                    writer.Write(field);
                }
                for (int line = 0; line < height; line++)
                {
                    foreach (byte colorByte in colorBytes)
                    {
                        writer.Write(Enumerable.Repeat(colorByte, bytesPerLine).ToArray());
                    }
                }
            }
            return path;
        }
    }
}
