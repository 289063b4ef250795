// Stand-in for the maker's extended date picker, which is not available here: Windows Forms'
// DateTimePicker already holds the bindable Value.
using System.Windows.Forms;

namespace Sage.Windows.Forms.SyncfusionExtensions
{
	/// <summary>
	/// A date picker whose Value can be bound.
	/// </summary>
	public class DateTimePickerExt2 : DateTimePicker
	{
	}
}
