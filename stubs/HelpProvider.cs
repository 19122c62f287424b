// Stand-in for the help provider of an outside application framework (Sage.UI.Help) that no registry
// serves. Written from the library's calls alone; help opens through System.Windows.Forms.Help.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sage.UI.Help
{
    public class HelpProvider
    {
        readonly Dictionary<Control, string> _files = new Dictionary<Control, string>();
        readonly Dictionary<Control, string> _pages = new Dictionary<Control, string>();

        public Control Parent { get; set; }

        public string FormHelpFile { get; set; }

        public string FormHelpTopicPage { get; set; }

        /// <summary>Opens FormHelpFile at FormHelpTopicPage; nothing without a file.</summary>
        public void ShowFormHelp()
        {
            Show(FormHelpFile, FormHelpTopicPage);
        }

        /// <summary>F1 on the control opens its page in this file, or in FormHelpFile where it is null.</summary>
        public void SetHelpFile(Control control, string file)
        {
            Register(control);
            _files[control] = file;
        }

        /// <summary>F1 on the control opens this page.</summary>
        public void SetHelpPage(Control control, string page)
        {
            Register(control);
            _pages[control] = page;
        }

        void Register(Control control)
        {
            if (!_files.ContainsKey(control) && !_pages.ContainsKey(control))
                control.HelpRequested += OnHelpRequested;
        }

        void OnHelpRequested(object sender, HelpEventArgs e)
        {
            Control control = (Control)sender;
            string file, page;
            _files.TryGetValue(control, out file);
            _pages.TryGetValue(control, out page);
            e.Handled = Show(file ?? FormHelpFile, page);
        }

        bool Show(string file, string page)
        {
            if (string.IsNullOrEmpty(file))
                return false;
            System.Windows.Forms.Help.ShowHelp(Parent, file, string.IsNullOrEmpty(page) ? null : page);
            return true;
        }
    }
}
