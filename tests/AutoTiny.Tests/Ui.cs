using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MouseKeyTiny;
using MainForm = AutoTiny.Main.WinAutoForm.AutoTiny;

namespace AutoTinyTests
{
    /// <summary>
    /// Drives the forms under Xvfb: pumps messages, reaches private members, answers dialogs.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static void Pump(Func<bool> done, int timeoutMs = 20000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done())
            {
                if (DateTime.Now > until) throw new TimeoutException("condition not met in time");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Settle(int ms = 300)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            Pump(() => DateTime.Now > until);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        public static void Click(object form, string item)
        {
            Get<ToolStripItem>(form, item).PerformClick();
        }

        /// <summary>Runs act, which opens a modal dialog, and hands the first visible form that matches to onShown.</summary>
        public static void WithDialog(Action act, Func<Form, bool> match, Action<Form> onShown)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            DateTime giveUp = DateTime.Now.AddSeconds(30);
            timer.Tick += (s, e) =>
            {
                if (DateTime.Now > giveUp)
                {
                    // Unblocks the test when the dialog never shows or something else opened.
                    timer.Stop();
                    foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) modal.Close();
                    return;
                }
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                onShown(form);
            };
            timer.Start();
            try { act(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// Shows form modal and runs one step a tick, then closes it. Command keys such as Tab reach
        /// ProcessCmdKey only in a real message loop, which Mono's Application.DoEvents is not.
        /// </summary>
        public static void RunModal(Form form, IList<Action> steps)
        {
            int next = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 400 };
            timer.Tick += (s, e) =>
            {
                if (next < steps.Count) steps[next++]();
                else form.Close();
            };
            timer.Start();
            try { form.ShowDialog(); } finally { timer.Dispose(); }
        }

        public static bool IsMessageBox(Form f) { return f.GetType().Name == "MessageBoxForm"; }

        /// <summary>Clicks the first button of a message box: OK.</summary>
        public static void Confirm(Form box)
        {
            box.Controls.OfType<Button>().OrderBy(b => b.Left).First().PerformClick();
        }

        public static void Press(params Keys[] keys)
        {
            foreach (Keys k in keys) Desktop.KeyEvent((byte)k, false);
            foreach (Keys k in keys.Reverse()) Desktop.KeyEvent((byte)k, true);
        }

        public static void ClickAt(Point p)
        {
            Desktop.MouseEvent(p.X, p.Y, Desktop.MOUSEEVENTF_LEFTDOWN, Desktop.MOUSEEVENTF_LEFTUP);
        }

        /// <summary>Shows a form at a fixed place on the screen.</summary>
        public static T Show<T>(T form, Point location) where T : Form
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
            form.Show();
            Pump(() => form.Visible);
            Settle(500);
            return form;
        }

        public static MainForm StartMain()
        {
            var form = new MainForm();
            form.Show();
            Pump(() => form.Visible);
            Settle();
            return form;
        }

        /// <summary>Closes every open window and drops the static handlers the main window added, as a process exit would.</summary>
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            typeof(TinyEngine.TinyEngine).GetField("LogChanged", Any).SetValue(null, null);
            typeof(AutoTiny.Main.WinAutoForm.DLink).GetField("MobileActionChanged", Any).SetValue(null, null);
            MainForm.isDgvAdd = true;
            Settle();
        }

        public static string Log(MainForm form)
        {
            return Get<RichTextBox>(form, "rtbLog").Text;
        }

        /// <summary>A noisy picture that template matching finds at one place only.</summary>
        public static Bitmap Noise(int width, int height, int seed)
        {
            var random = new Random(seed);
            var bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int i = 0; i < width * height / 40; i++)
                    using (var brush = new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))))
                        g.FillRectangle(brush, random.Next(width), random.Next(height), 4 + random.Next(12), 4 + random.Next(12));
            }
            return bitmap;
        }

        /// <summary>Shows a borderless window holding picture at a fixed place on the screen.</summary>
        public static Form ShowPicture(Bitmap picture, Point location)
        {
            return Show(new Form { FormBorderStyle = FormBorderStyle.None, ClientSize = picture.Size, BackgroundImage = picture, ShowInTaskbar = false }, location);
        }

        /// <summary>Points the adb stand-in at a fresh log; returns the log's path.</summary>
        public static string FreshAdbLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "adb-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ADB_STUB_DIR", dir);
            return Path.Combine(dir, "adb.log");
        }

        public static TinyEngine.TinyAction Step(string operation, string type, string content)
        {
            return new TinyEngine.TinyAction { Operation = operation, Type = type, Content = content, Src = Environment.CurrentDirectory + "/images/mouse.ico" };
        }

        public static string ReadAll(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }
}
