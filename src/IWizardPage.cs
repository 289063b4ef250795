using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Notification of which method of navigation is being used to view this page.
	/// </summary>
	public enum PageDisplayDirection
	{
		/// <summary>
		/// The back button was pressed on the previous page.
		/// </summary>
		BACK,

		/// <summary>
		/// The next button was pressed on the previous page.
		/// </summary>
		NEXT
	}

	/// <summary>
	/// Contract for pages of a wizard.
	/// </summary>
	public interface IWizardPage
	{
		/// <summary>
		/// Retrieve the actual user interface control that will be placed on the <see cref="IWizardHost"/>.
		/// </summary>
		/// <returns>A user control to be displayed on the <see cref="IWizardHost"/>.</returns>
		UserControl GetControl();

		/// <summary>
		/// The name of the page, this will be used to uniquely identify the page.
		/// </summary>
		string PageName { get;}

		/// <summary>
		/// Move to the next page. This method is called before
		/// actually moving forward to give the page a chance to
		/// abort the movement forward or change the page to go to.
		/// </summary>
		/// <param name="plannednext">The next page planned to be displayed.</param>
		/// <returns>-1 for a no op, or an alternative page index to travel to.</returns>
		int Next(IWizardHost host, int plannednext);

		/// <summary>
		/// Move to the previous page. This method is called before
		/// actually moving to give the page a chance to
		/// abort the movement backwards or change the page to go to.
		/// </summary>
		/// <param name="plannedback">The previous page.</param>
		/// <returns>-1 for a no op, or an alternative page index to travel to.</returns>
		int Back(IWizardHost host, int plannedback);

		/// <summary>
		/// The page is beginning to be displayed.
		/// </summary>
		/// <param name="direction">The way in which we were navigated to this page</param>
		void DisplayingPage(IWizardHost host, PageDisplayDirection direction);
	}
}
