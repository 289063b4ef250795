namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Contract for a host to display an <see cref="ITabPage"/>.
	/// </summary>
	public interface ITabHost
	{
		/// <summary>
		/// Set a property object on the host.
		/// </summary>
		/// <param name="name">The name of the property to set.</param>
		/// <param name="property">The property object to set on the host.</param>
		void SetProperty(string name, object property);

		/// <summary>
		/// Get the specified <paramref name="name"/> property from the host.
		/// </summary>
		/// <param name="name">The name of the property to get.</param>
		object GetProperty(string name);

		/// <summary>
		/// Add the <paramref name="page"/> to the host.
		/// </summary>
		/// <param name="title">The string that should be displayed as the page's title.</param>
		/// <param name="page"><see cref="ITabPage"/> to use as a page on the wizard.</param>
		void AddPage(string title, ITabPage page);

		/// <summary>
		/// Show the tabhost with the specified <paramref name="title"/>.
		/// </summary>
		/// <param name="title"><see cref="ITabPage"/> to show.</param>
		void Display(string title);
	}
}
