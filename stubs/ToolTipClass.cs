// Stand-in for Interop.HoverTool, a COM balloon-tip library that no registry serves: shows the tip
// text in a small borderless window. Written from the library's calls alone.
using System.Drawing;
using System.Windows.Forms;

namespace Interop.HoverTool
{
    public enum BALLOON_TYPE
    {
        BALLOON_STARSHINE
    }

    public enum ICON_TYPE
    {
        ICON_NONE
    }

    public class ToolTipClass
    {
        readonly TipForm _window = new TipForm();

        public BALLOON_TYPE BalloonType { get; set; }

        public ICON_TYPE IconType { get; set; }

        public void SetTip(string text)
        {
            _window.Tip.Text = text;
            _window.ClientSize = _window.Tip.PreferredSize;
        }

        /// <summary>
        /// Shows the tip at screen point (x, y), or just below the mouse pointer where the tip would
        /// cover it: a window under the pointer takes it from the control that hovers.
        /// </summary>
        public void Show(int x, int y, int width, int height, int ownerHandle)
        {
            Point pointer = Cursor.Position;
            bool covers = new Rectangle(x, y, _window.Width, _window.Height).Contains(pointer);
            _window.Location = new Point(x, covers ? pointer.Y + 16 : y);
            _window.Show();
        }

        public void Hide()
        {
            _window.Hide();
        }

        /// <summary>1 while the tip shows, else 0.</summary>
        public int IsVisible()
        {
            return _window.Visible ? 1 : 0;
        }

        class TipForm : Form
        {
            public readonly Label Tip = new Label();

            public TipForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                BackColor = SystemColors.Info;
                Tip.AutoSize = true;
                Tip.MaximumSize = new Size(300, 0);
                Tip.Padding = new Padding(4);
                Controls.Add(Tip);
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            // A popup window, which the window manager leaves where it is put.
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    cp.Style |= unchecked((int)0x80000000);
                    return cp;
                }
            }
        }
    }
}
