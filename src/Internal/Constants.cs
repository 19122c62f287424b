namespace Sage.Windows.Forms.CompositeControls.Internal
{
	/// <summary>
	/// Names shared inside the library.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// The parameter name of a component's container.
		/// </summary>
		internal const string Container = "container";
	}
}
