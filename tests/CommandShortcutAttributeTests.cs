/*
 * Checks that CommandShortcutAttribute on a private instance method can be read back by reflection
 * with its shortcut.
 */
using System.Reflection;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Xunit;

namespace Sage.Windows.Forms.AOF.Tests
{
	public class CommandShortcutAttributeTests
	{
		[CommandShortcut(Shortcut.CtrlW)]
		private void Command() { }

		[Fact]
		public void TheShortcutIsReadBackByReflection()
		{
			// NonPublic and Instance are both needed because Command is private and not static.
			object[] attributes = GetType().GetMethod("Command", BindingFlags.NonPublic | BindingFlags.Instance).GetCustomAttributes(typeof(CommandShortcutAttribute), false);

			Assert.Equal(Shortcut.CtrlW, Assert.IsType<CommandShortcutAttribute>(Assert.Single(attributes)).Shortcut);
		}
	}
}
