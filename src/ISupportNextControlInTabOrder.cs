namespace Sage.Windows.Forms.CompositeControls {
    using System;
    using System.Windows.Forms;
    using Sage.Windows.Forms;
    using Sage.Windows.Forms.AOF;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Allows a class to limit the next tab focus to certain controls.
    /// </summary>
    public interface ISupportNextControlInTabOrder  {
        /// <summary>
        /// Fire when the currently selecting controls tries to find the next control to focus.
        /// </summary>
        event EventHandler<NextControlInTabOrderEventArgs> NextControlInTabOrder;
    }
}
