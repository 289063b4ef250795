using System;
using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Defines an attribute used to specify shortcuts.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CommandShortcutAttribute : Attribute
	{
		/// <summary>
		/// Applies to methods only; the shortcut is fixed when the attribute is constructed.
		/// </summary>
		private Shortcut _shortcut;
		public CommandShortcutAttribute(Shortcut shortcut)
		{
			_shortcut = shortcut;
		}

		public Shortcut Shortcut
		{
			get { return _shortcut;}
		}
	}
}
