using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// A dialog that hosts tab pages.
	/// </summary>
	public class TabHostDialog : Form, ITabHost
	{
		private System.Windows.Forms.TabControl pageHost;
		private TabPage _previousPage;
		private Hashtable _properties = new Hashtable();
		private Hashtable _pages = new Hashtable();
		private System.ComponentModel.Container components;

		public TabHostDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pageHost = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// pageHost
			// 
			this.pageHost.Location = new System.Drawing.Point(0, 8);
			this.pageHost.Name = "pageHost";
			this.pageHost.SelectedIndex = 0;
			this.pageHost.Size = new System.Drawing.Size(490, 240);
			this.pageHost.TabIndex = 0;
			this.pageHost.SelectedIndexChanged += new System.EventHandler(this.pageHost_SelectedIndexChanged);
			// 
			// TabHostDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(490, 250);
			this.Controls.Add(this.pageHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TabHostDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		#region ITabHost Members

		public void SetProperty(string name, object property)
		{
			_properties[name] = property;
		}


		public object GetProperty(string name)
		{
			return _properties[name];
		}

		/// <summary>
		/// Titles are keys, and a duplicate title throws ArgumentException from Hashtable.Add
		/// before any tab is created.
		/// </summary>
		public void AddPage(string title, ITabPage page)
		{
			_pages.Add(title, page);
			System.Windows.Forms.TabPage tabPage = new TabPage(title);
			tabPage.Controls.Add(page.GetControl());
			this.pageHost.TabPages.Add(tabPage);
		}


		/// <summary>
		/// Empty titles mean a filler tab. Otherwise the previously shown page is told it is hiding
		/// before the new one is told it is displaying.
		/// </summary>
		public void Display(string title)
		{
			if (title == "") return; // indicates nothing to display, as it is a filler TabPage
			if (_previousPage != null)
			{
				((ITabPage) _pages[_previousPage.Text]).HidingPage();
			}
			((ITabPage) _pages[title]).DisplayingPage();
			foreach (TabPage page in this.pageHost.TabPages)
			{
				if (page.Text == title)
				{
					page.Show();
					_previousPage = page;
					// When this changes the tab, SelectedIndexChanged fires, and its handler skips
					// the page that is already displayed.
					this.pageHost.SelectedTab = page;
					break; // don't bother processing the rest.
				}
			}
		}

		#endregion

		private void pageHost_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.pageHost.SelectedTab != _previousPage) Display(this.pageHost.SelectedTab.Text);
		}
	}
}
