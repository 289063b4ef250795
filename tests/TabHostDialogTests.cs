/*
 * Tests TabHostDialog with two logging pages. It checks that a duplicate tab title is refused and
 * that properties round-trip. It also checks that Display hides the current page before showing
 * the next and selects its tab. A title that matches no tab is ignored, and choosing a tab on the
 * TabControl itself gives the same hide and display calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Xunit;

namespace Sage.Windows.Forms.AOF.Tests
{
	public class TabHostDialogTests
	{
		private class Page : ITabPage
		{
			private readonly string _name;
			private readonly List<string> _log;
			private readonly Control _control = new Panel();

			public Page(string name, List<string> log)
			{
				_name = name;
				_log = log;
			}

			public void Initialize(ITabHost host, object data) { }
			public void DisplayingPage() { _log.Add(_name + " displaying"); }
			public void HidingPage() { _log.Add(_name + " hiding"); }
			public Control GetControl() { return _control; }
		}

		[Fact]
		public void DisplayTellsThePagesAndSelectsTheTab()
		{
			List<string> log = new List<string>();
			using (TabHostDialog dialog = new TabHostDialog())
			{
				dialog.AddPage("First", new Page("first", log));
				dialog.AddPage("Second", new Page("second", log));
				Assert.Throws<ArgumentException>(() => dialog.AddPage("Second", new Page("again", log)));
				dialog.SetProperty("shared", 42);
				Assert.Equal(42, dialog.GetProperty("shared"));
				TabControl tabs = Modal.Find<TabControl>(dialog, "pageHost");
				// The dialog is shown and a first page displayed, and the log is cleared, so only
				// the switch that follows is checked.
				dialog.Show();
				dialog.Display("First");
				log.Clear();

				dialog.Display("Second");
				Assert.Equal(new[] { "first hiding", "second displaying" }, log);
				Assert.Equal("Second", tabs.SelectedTab.Text);

				log.Clear();
				// The empty title matches no tab, so no page is told anything and the selection
				// stays on Second.
				dialog.Display("");
				Assert.Empty(log);
				Assert.Equal("Second", tabs.SelectedTab.Text);

				// Setting the index directly on the TabControl triggers the hiding and displaying
				// calls too.
				tabs.SelectedIndex = 0;
				Assert.Equal(new[] { "second hiding", "first displaying" }, log);
			}
		}
	}
}
