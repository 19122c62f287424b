// Stand-in for the controls library of an outside application framework (Sage.Windows.Forms.Controls)
// that no registry serves. Written from the library's calls alone.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Sage.Windows.Forms.Controls
{
    public static class ResourceHelpers
    {
        /// <summary>The embedded resource as an Image; an .ico as its bitmap.</summary>
        public static Image LoadImageFromResource(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                if (name.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                {
                    using (Icon icon = new Icon(stream))
                        return icon.ToBitmap();
                }
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
        }
    }

    public class TaskMessageBoxOptions
    {
        public MessageBoxDefaultButton DefaultButton { get; set; }
    }

    public static class TaskMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, new TaskMessageBoxOptions());
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, TaskMessageBoxOptions options)
        {
            return MessageBox.Show(text, caption, buttons, icon, options.DefaultButton);
        }

        /// <summary>Shows the error under the title; fits Sage.Diagnostics.ReportError.</summary>
        public static void ReportError(string title, Exception exception)
        {
            MessageBox.Show(exception.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>The wait cursor while it lives; the previous cursor back on Dispose.</summary>
    public sealed class LifetimeManagedWaitCursor : IDisposable
    {
        readonly Cursor _previous = Cursor.Current;

        public LifetimeManagedWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous;
        }
    }

    public class RichTextBoxWithPrint : RichTextBox
    {
        /// <summary>Whether the box has a context menu with Copy.</summary>
        public bool ProvideContextMenu
        {
            get { return ContextMenuStrip != null; }
            set
            {
                if (!value)
                {
                    ContextMenuStrip = null;
                }
                else if (ContextMenuStrip == null)
                {
                    ContextMenuStrip = new ContextMenuStrip();
                    ContextMenuStrip.Items.Add("Copy", null, delegate { Copy(); });
                }
            }
        }
    }

    /// <summary>Applies the border and scroll bar settings to a browser.</summary>
    public class BrowserHostUIHandler
    {
        readonly AxSHDocVw.AxWebBrowser _browser;

        public BrowserHostUIHandler(AxSHDocVw.AxWebBrowser browser)
        {
            _browser = browser;
        }

        public bool ShowBorder
        {
            get { return _browser.BorderStyle != BorderStyle.None; }
            set { _browser.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        public bool ShowScrollBars
        {
            get { return _browser.AutoScroll; }
            set { _browser.AutoScroll = value; }
        }
    }
}
