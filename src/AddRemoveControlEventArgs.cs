using System;

namespace Sage.Windows.Forms.CompositeControls
{
	/// <summary>
	/// Summary description for AddRemoveControlEventArgs.
	/// </summary>
	public class AddRemoveControlEventArgs : EventArgs
	{
		#region ' Member variables '

		/// <summary>
		/// Holds the cancel decision that is shared by every handler, so a later handler can see or
		/// override what an earlier one set.
		/// </summary>
		private bool _bCancel;

		#endregion

		#region ' Constructor '

		/// <summary>
		/// Initializes a new instance of the <see cref="AddRemoveControlEventArgs"/> class.
		/// </summary>
		/// <param name="bCancel">if set to <c>true</c> [b cancel].</param>
		public AddRemoveControlEventArgs(bool bCancel)
		{
			// The caller supplies the starting value, which handlers may then change.
			this._bCancel = bCancel;

		}

		#endregion

		#region ' Properties '

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AddRemoveControlEventArgs"/> is cancel.
		/// </summary>
		/// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
		public bool Cancel
		{
			get
			{
				return _bCancel;
			}
			set
			{
				_bCancel = value;
			}
		}

		#endregion
	}

}
