/*
 * Plain holder of a form's location, size and window state, filled and read by
 * PersistWindowStateComponent as the data type of its PersistedSettings store.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CompositeControls
{
	/// <summary>
	/// Summary description for WindowState.
	/// </summary>
	public class WindowState
	{
		Point _location;
		Size _size;
		FormWindowState _formWindowState;

		public WindowState()
		{}

		public Point Location
		{
			get { return _location; }
			set { _location = value; }
		}

		public Size Size
		{
			get { return _size; }
			set { _size = value; }
		}

		public System.Windows.Forms.FormWindowState FormWindowState
		{
			get {	return _formWindowState;	}
			set {	_formWindowState = value;	}
		}
	}
}
