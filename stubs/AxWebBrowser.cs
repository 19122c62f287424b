// Stand-in for AxSHDocVw.AxWebBrowser, the ActiveX Internet Explorer control: a renderer this machine
// lacks, so a plain control that shows the address it was sent to. Mono's AxHost makes no window, so
// this is no AxHost.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class AxWebBrowser : Panel, ISupportInitialize
    {
        public ContainerControl ContainingControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Goes to the address: shows it.</summary>
        public void Navigate2(ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
        {
            Text = (string)url;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
