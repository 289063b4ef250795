/*
 * Tests GenericWizard with three pages. Each test can replace a page's Next and Back hooks, and
 * each page logs its DisplayingPage calls with the direction and the host's "shared" property. Run
 * opens the wizard modally, hands it to a script through Modal.Drive and returns ShowDialog's
 * result. The tests check which page is shown, which buttons are enabled, the order of display
 * calls, redirection, and the rules for adding and finding pages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Xunit;

namespace Sage.Windows.Forms.AOF.Tests
{
	public class GenericWizardTests
	{
		private class Page : UserControl, IWizardPage
		{
			private readonly string _name;
			private readonly List<string> _log;
			/// <summary>
			/// By default both hooks accept the planned target index.
			/// </summary>
			public Func<IWizardHost, int, int> OnNext = (host, planned) => planned;
			public Func<IWizardHost, int, int> OnBack = (host, planned) => planned;

			public Page(string name, List<string> log)
			{
				_name = name;
				_log = log;
			}

			public UserControl GetControl() { return this; }
			public string PageName { get { return _name; } }
			public int Next(IWizardHost host, int plannednext) { return OnNext(host, plannednext); }
			public int Back(IWizardHost host, int plannedback) { return OnBack(host, plannedback); }
			public void DisplayingPage(IWizardHost host, PageDisplayDirection direction)
			{
				// A missing "shared" value adds nothing, so entries such as "two BACK " end in a
				// space.
				_log.Add(_name + " " + direction + " " + host.GetProperty("shared"));
			}
		}

		private readonly List<string> _log = new List<string>();
		private readonly GenericWizard _wizard = new GenericWizard();
		private readonly Page[] _pages;

		public GenericWizardTests()
		{
			_pages = new[] { new Page("one", _log), new Page("two", _log), new Page("three", _log) };
			foreach (Page page in _pages)
			{
				_wizard.AddPage(page);
			}
		}

		private DialogResult Run(Action<GenericWizard> script)
		{
			DialogResult result = DialogResult.None;
			Modal.Drive<GenericWizard>(() => result = _wizard.ShowDialog(), script);
			return result;
		}

		private static void AssertButtons(GenericWizard wizard, bool next, bool back, bool finish)
		{
			Assert.Equal(new[] { next, back, finish }, new[] {
				Modal.Find<Button>(wizard, "Next").Enabled,
				Modal.Find<Button>(wizard, "Back").Enabled,
				Modal.Find<Button>(wizard, "Finish").Enabled });
		}

		/// <summary>
		/// A page counts as shown when it is parented and visible; exactly the page at index must
		/// qualify.
		/// </summary>
		private void AssertShown(int index)
		{
			for (int i = 0; i < _pages.Length; i++)
			{
				Assert.Equal(i == index, _pages[i].Parent != null && _pages[i].Visible);
			}
		}

		[Fact]
		public void NextBackAndFinishWalkThePagesAndSharePropertiesFinishReturnsOK()
		{
			// Page one stores "shared" when leaving forward, and page three removes it when going
			// back, so later log entries lose the value.
			_pages[0].OnNext = (host, planned) => { host.SetProperty("shared", "from one"); return planned; };
			_pages[2].OnBack = (host, planned) => { host.RemoveProperty("shared"); return planned; };

			DialogResult result = Run(wizard =>
			{
				AssertShown(0);
				// The first page enables only Next; the last page enables Back and Finish but not
				// Next.
				AssertButtons(wizard, true, false, false);
				Modal.Find<Button>(wizard, "Next").PerformClick();
				AssertShown(1);
				AssertButtons(wizard, true, true, false);
				Modal.Find<Button>(wizard, "Next").PerformClick();
				AssertShown(2);
				AssertButtons(wizard, false, true, true);
				Modal.Find<Button>(wizard, "Back").PerformClick();
				AssertShown(1);
				AssertButtons(wizard, true, true, false);
				Modal.Find<Button>(wizard, "Next").PerformClick();
				AssertButtons(wizard, false, true, true);
				Modal.Find<Button>(wizard, "Finish").PerformClick();
			});

			Assert.Equal(DialogResult.OK, result);
			// No entry names page one, so showing the first page on opening is not logged here.
			Assert.Equal(new[] { "two NEXT from one", "three NEXT from one", "two BACK ", "three NEXT " }, _log);
		}

		[Fact]
		public void APageRedirectsOrStaysWithMinusOneCancelReturnsCancel()
		{
			int nextCalls = 0;
			// The first Next returns -1 and stays without any display call; the second returns 2,
			// skipping page two.
			_pages[0].OnNext = (host, planned) => nextCalls++ == 0 ? -1 : 2;
			// Back from page three returns -1, so the page stays and its buttons do not change.
			_pages[2].OnBack = (host, planned) => -1;

			DialogResult result = Run(wizard =>
			{
				Modal.Find<Button>(wizard, "Next").PerformClick();
				AssertShown(0);
				AssertButtons(wizard, true, false, false);
				Assert.Empty(_log);
				Modal.Find<Button>(wizard, "Next").PerformClick();
				AssertShown(2);
				AssertButtons(wizard, false, true, true);
				Modal.Find<Button>(wizard, "Back").PerformClick();
				AssertShown(2);
				AssertButtons(wizard, false, true, true);
				Modal.Find<Button>(wizard, "Cancel").PerformClick();
			});

			Assert.Equal(DialogResult.Cancel, result);
			Assert.Equal(new[] { "three NEXT " }, _log);
		}

		[Fact]
		public void AddPageRefusesNullAndDuplicateNamesFindPageByName()
		{
			// Null is refused with ArgumentNullException, and a second page named "two" with
			// ArgumentException.
			Assert.Throws<ArgumentNullException>(() => _wizard.AddPage(null));
			Assert.Throws<ArgumentException>(() => _wizard.AddPage(new Page("two", _log)));
			// Indexes are zero-based in the order added, and an unknown name gives PAGE_NOT_FOUND.
			Assert.Equal(2, _wizard.FindPage("three"));
			Assert.Equal(GenericWizard.PAGE_NOT_FOUND, _wizard.FindPage("four"));
		}
	}
}
