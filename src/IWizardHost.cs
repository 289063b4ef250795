using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Defines the contract for the Wizard object that is hosting an instance of 
	/// <see cref="IWizardPage" />.
	/// </summary>
	public interface IWizardHost
	{
		/// <summary>
		/// Add an <see cref="IWizardPage"/> to the <see cref="IWizardHost"/>.
		/// </summary>
		/// <param name="page">The <see cref="IWizardPage"/> to insert.</param>
		/// <returns>The index where the page is inserted.</returns>
		int AddPage(IWizardPage page);

		/// <summary>
		/// Remove an <see cref="IWizardPage"/> from the <see cref="IWizardHost"/>.
		/// </summary>
		/// <remarks>This does not dispose of the page.</remarks>
		/// <param name="page"><see cref="IWizardPage"/> to remove.</param>
		void RemovePage(IWizardPage page);

		/// <summary>
		/// Find the index into the <see cref="IWizardHost"/> of the page with the specified <paramref name="name"/>.
		/// </summary>
		/// <param name="name">The name of the page to search for.</param>
		/// <returns>The index of the insertion or -1 if that page was not found.</returns>
		int FindPage(string name);

		/// <summary>
		/// Access the page at a specified index.
		/// </summary>
		IWizardPage this[int index] { get; set;}

		/// <summary>
		/// Save a property object to the <see cref="IWizardHost"/> so that each page can access it.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		/// <param name="property">The instance of the property to save.</param>
		void SetProperty(string name, object property);

		/// <summary>
		/// Remove the property from <see cref="IWizardHost"/> by name.
		/// </summary>
		/// <param name="name">The name of the property to remove.</param>
		void RemoveProperty(string name);

		/// <summary>
		/// Retrieve a property from the <see cref="IWizardHost"/>.
		/// </summary>
		/// <param name="name">The name of the property to retrieve.</param>
		/// <returns>The property or null if not found.</returns>
		object GetProperty(string name);
	}
}
