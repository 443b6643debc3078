using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches the designer fields of a form or control and clicks them as a user would.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds, so that WinForms timers and
        /// background worker completions run on this thread, as in the program; false after ten
        /// seconds.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return condition();
        }

        /// <summary>
        /// Stops the window's device, whose own timer would go on running its jobs (and showing
        /// their failures) in later tests, then disposes the window.
        /// </summary>
        public static void Dispose(Sydalix2Conf.MainForm form)
        {
            Get<Timer>(Get<object>(form, "m_usbDevice"), "timerUsbTaskSwitch").Stop();
            form.Dispose();
        }

        /// <summary>
        /// Runs the action while a timer answers every SydalixMessageBox with OK, as a user
        /// would; the tags of the boxes shown, in order, once there are at least count of them.
        /// </summary>
        public static List<string> Boxes(Action action, int count)
        {
            List<string> tags = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (CyraTro.Core.SydalixMessageBox box in Application.OpenForms.OfType<CyraTro.Core.SydalixMessageBox>().ToArray())
                {
                    tags.Add((string)box.Tag);
                    box.Close();
                }
            };
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            timer.Start();
            action();
            WaitFor(() => tags.Count >= count);
            timer.Stop();
            return tags;
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
