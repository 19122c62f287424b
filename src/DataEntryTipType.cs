namespace Sage.Windows.Forms.CompositeControls {
    using System.Windows.Forms;

    /// <summary>
    /// Defines the type of data entry tips. 
    /// </summary>
    public enum DataEntryTipType {
        /// <summary>
        /// Tip about using Cut, Copy and Paste.
        /// </summary>
        CutCopyPasteTip = 0,

        /// <summary>
        /// Tip for general useful information.
        /// </summary>
        DidYouKnow,

        /// <summary>
        /// Tip for highlighting important information.
        /// </summary>
        ImportantInfo,

        /// <summary>
        /// Tip for providing more details about using a control.
        /// </summary>
        ShowMeHow
    }
}
