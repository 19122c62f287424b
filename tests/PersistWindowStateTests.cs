/*
 * Checks that the window state component saves a form's bounds when the form closes and restores
 * them when it opens again. A saved window that reaches past the working area is pulled back
 * inside it. The tests also check that folder and file names that are not valid in a path are
 * refused. Each test instance uses a folder named from a new GUID, so saved state from other runs
 * cannot leak in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    public class PersistWindowStateTests
    {
        /// <summary>
        /// A window that the window manager leaves alone (a popup without caption), so that its bounds
        /// are its own: the test's window manager makes every managed window fill the screen.
        /// </summary>
        class UnmanagedForm : Form
        {
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    cp.Style = unchecked((int)0x80000000) | (cp.Style & ~0x00C00000);
                    return cp;
                }
            }
        }

        readonly string _folder = "Tests" + Guid.NewGuid().ToString("N");

        Form Open()
        {
            // A manual start position with a set location means that bounds different from these
            // after Show can only come from restored state.
            Form form = new UnmanagedForm { StartPosition = FormStartPosition.Manual, Location = new Point(10, 10), Size = new Size(300, 200) };
            PersistWindowStateComponent persist = new PersistWindowStateComponent(new Container());
            persist.SettingsFolderName = _folder;
            persist.Form = form;
            form.Show();
            Ui.Pump();
            return form;
        }

        void SaveBounds(Rectangle bounds)
        {
            using (Form form = Open())
            {
                form.Bounds = bounds;
                Ui.Pump();
                form.Close();
            }
        }

        [Fact]
        public void SizeAndPlaceComeBackWithinTheWorkingArea()
        {
            SaveBounds(new Rectangle(40, 50, 320, 240));
            using (Form form = Open())
            {
                Assert.Equal(new Rectangle(40, 50, 320, 240), form.Bounds);
            }

            int right = Screen.PrimaryScreen.WorkingArea.Right;
            // The window is saved with its left edge 20 px before the working area's right edge.
            // It comes back at right - 100, 80 px further left, with its width, height and top
            // kept.
            SaveBounds(new Rectangle(right - 20, 50, 320, 240));
            using (Form form = Open())
            {
                Assert.Equal(new Rectangle(right - 100, 50, 320, 240), form.Bounds);
            }
        }

        [Fact]
        public void NamesThatAreNotValidInAFileNameAreRefused()
        {
            PersistWindowStateComponent persist = new PersistWindowStateComponent();
            Exception folder = Assert.Throws<Exception>(() => persist.SettingsFolderName = "a/b");
            Assert.Contains("SettingsFolderName", folder.Message);
            // A refused value is not stored, so SettingsFileName keeps WindowState.
            Assert.Throws<Exception>(() => persist.SettingsFileName = "a\0b");
            Assert.Equal("WindowState", persist.SettingsFileName);
        }
    }
}
