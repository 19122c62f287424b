using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    /// <summary>Runs the message loop and answers the dialogs that a path opens.</summary>
    static class Ui
    {
        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs the action, pressing the given button of each message box it opens, in order; returns
        /// the texts of the boxes. A box beyond the answers given gets Cancel (or its one button) and fails the test.
        /// </summary>
        public static List<string> Answering(Action action, params string[] buttons)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null)
                    return;
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                string answer = texts.Count <= buttons.Length ? buttons[texts.Count - 1] : "Cancel";
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer)
                    ?? box.Controls.OfType<Button>().First();
                button.PerformClick();
            };
            timer.Start();
            try
            {
                action();
                Pump();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.True(texts.Count <= buttons.Length, "Unexpected message box: " + texts.LastOrDefault());
            return texts;
        }

        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        /// <summary>Sends the window a message as the window system does (WM_CLOSE: the close box, WM_HELP: F1).</summary>
        public static void Post(Control control, uint msg, int wParam = 0, int lParam = 0)
        {
            PostMessage(control.Handle, msg, wParam, lParam);
            Pump();
        }

        public const uint WM_CLOSE = 0x10, WM_HELP = 0x53, WM_KEYDOWN = 0x100;

        /// <summary>Clicks (or double-clicks) the grid's data row (from 0) in a column (-1: the row header), as the mouse does.</summary>
        public static void ClickRow(DataGridView grid, int row, bool twice = false, int column = 0)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            int point = (cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2);
            Post(grid, 0x201, 1, point);
            Post(grid, 0x202, 0, point);
            if (twice)
            {
                Post(grid, 0x203, 1, point);
                Post(grid, 0x202, 0, point);
            }
        }

        /// <summary>Presses the key in the control, as the keyboard and the message loop do.</summary>
        public static void Press(Control control, Keys key)
        {
            control.Focus();
            Message message = Message.Create(control.Handle, (int)WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            if (!control.PreProcessMessage(ref message))
                Post(control, WM_KEYDOWN, (int)key);
            Pump();
        }

        /// <summary>
        /// Points MONO_HELP_VIEWER, the program through which Mono opens help, at a script that
        /// records what it is asked to open; returns a reader of those requests.
        /// </summary>
        public static Func<int, string[]> RecordHelp()
        {
            string log = System.IO.Path.GetTempFileName(), viewer = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> " + log + "\n");
            System.IO.File.Delete(log);
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            return count =>
            {
                for (int i = 0; i < 100 && (!System.IO.File.Exists(log) || System.IO.File.ReadAllLines(log).Length < count); i++)
                    System.Threading.Thread.Sleep(50);
                return System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log) : new string[0];
            };
        }

        public static T Find<T>(Control root, string name = null) where T : Control
        {
            return All(root).OfType<T>().First(c => name == null || c.Name == name);
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control descendant in All(child))
                    yield return descendant;
            }
        }

        public static ToolStripButton Button(Control root, string text)
        {
            return All(root).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>()).First(b => b.Text == text);
        }
    }
}
