using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxtaTec.Tests
{
    /// <summary>
    /// Drives the program's forms through their own fields, handlers and controls, and the
    /// windows on the X display through xdotool.
    /// </summary>
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Members).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, Members).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, Members).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Clicks one of the form's controls as the mouse would.
        /// </summary>
        public static void Click(object form, string control)
        {
            Call(Get<Control>(form, control), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Lets the windows of forms that the tests closed go from the display, so that they are
        /// not taken for the program's.
        /// </summary>
        public static void Flush()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ixtatec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Xdotool(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// Returns the id of the window with this exact title once it shows, or null.
        /// </summary>
        public static string WaitForWindow(string title, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            do
            {
                string ids = Xdotool("search --onlyvisible --name \"^" + title + "$\"");
                if (ids != "")
                {
                    // Lets the window settle before it is clicked.
                    Thread.Sleep(1000);
                    return ids.Split('\n')[0];
                }
                Thread.Sleep(200);
            } while (DateTime.Now < end);
            return null;
        }

        /// <summary>
        /// Answers the message box with this title with its default button. Returns whether it
        /// showed within the time given.
        /// </summary>
        public static Task<bool> AnswerMessage(string title, int seconds = 20)
        {
            return Task.Run(() =>
            {
                string window = WaitForWindow(title, seconds);
                for (int i = 0; window != null && i < 10 && Xdotool("search --onlyvisible --name \"^" + title + "$\"") != ""; i++)
                {
                    Xdotool("key --window " + window + " Return");
                    Thread.Sleep(300);
                }
                // Under a window manager the box has the focus, so the key goes through the X test
                // extension, and the box closes before the key is let go.
                Xdotool("keyup Return");
                return window != null;
            });
        }

        /// <summary>
        /// Keeps this thread's forms answering, for calls that other threads hand to them, until
        /// the task ends.
        /// </summary>
        public static bool PumpUntil(Task<bool> task)
        {
            while (!task.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return task.Result;
        }

        /// <summary>
        /// Clicks a window at a point given in the form's designer coordinates, scaled to the size
        /// that the window has on the display.
        /// </summary>
        public static void ClickWindow(string window, Size designSize, int x, int y)
        {
            string[] shell = Xdotool("getwindowgeometry --shell " + window).Split('\n');
            Func<string, int> value = key => int.Parse(Array.Find(shell, l => l.StartsWith(key + "=")).Substring(key.Length + 1));
            int screenX = value("X") + x * value("WIDTH") / designSize.Width;
            int screenY = value("Y") + y * value("HEIGHT") / designSize.Height;
            Xdotool("mousemove " + screenX + " " + screenY + " click 1");
            Thread.Sleep(300);
        }
    }
}
