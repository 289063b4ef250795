// Stand-in for the combo box base class of a licensed third-party tools package that is not
// served here: a control with a bindable SelectedValue.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A combo box control whose selected value can be bound.
	/// </summary>
	public class ComboBoxBase : Control
	{
		private object _selectedValue;

		/// <summary>
		/// The value of the selected item.
		/// </summary>
		public object SelectedValue
		{
			get { return _selectedValue; }
			set { _selectedValue = value; }
		}
	}
}
