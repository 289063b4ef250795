using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Contract for a Tab Page.
	/// </summary>
	public interface ITabPage
	{
		/// <summary>
		/// Initializes the tab page.
		/// </summary>
		/// <param name="host">The <see cref="ITabHost"/> in which this object is being displayed.</param>
		/// <param name="data">An object containing initial data for that might be needed by the page.</param>
	 	void Initialize(ITabHost host, object data);

		/// <summary>
		/// Notifies the page that it is now being displayed.
		/// </summary>
		void DisplayingPage();

		/// <summary>
		/// Notifies the page that it is no longer being displayed.
		/// </summary>
		void HidingPage();

		/// <summary>
		/// Returns the top level control for the page.
		/// </summary>
		Control GetControl();
	}
}
