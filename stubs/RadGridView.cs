// Stand-in for Telerik's RadGridView (Telerik.WinControls.UI), a paid grid that no registry serves.
// The library names only its type.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadGridView : Control
    {
    }
}
