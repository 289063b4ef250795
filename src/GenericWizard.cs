/*
 * Shows a list of wizard pages one at a time in a single panel and moves between them with the
 * Back, Next, Finish and Cancel buttons. AddPage rejects null pages and duplicate page names, and
 * _currentPage holds the index of the page on screen, starting at 0. On load the current page is
 * placed in the panel and the buttons are set from the page count. Each Back or Next asks the
 * current page for the target index, hides the current page, then shows the target page and resets
 * the buttons. A string-keyed property table lets pages share values through the host.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// A wizard form that hosts a sequence of wizard pages.
	/// </summary>
	public class GenericWizard : Form, IWizardHost
	{
		private System.Windows.Forms.GroupBox divider;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Next;
		private System.Windows.Forms.Button Back;
		private System.Windows.Forms.Button Finish;
		private System.Windows.Forms.Panel targetPanel;
		private int _currentPage;
		private ArrayList _pages = new ArrayList();
		private Hashtable _properties = new Hashtable();
		/// <summary>
		/// FindPage returns this when no page has the given name.
		/// </summary>
		public const int PAGE_NOT_FOUND = -1;
		private System.ComponentModel.Container components;

		public GenericWizard()
		{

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
			this.divider = new System.Windows.Forms.GroupBox();
			this.Cancel = new System.Windows.Forms.Button();
			this.Next = new System.Windows.Forms.Button();
			this.Back = new System.Windows.Forms.Button();
			this.Finish = new System.Windows.Forms.Button();
			this.targetPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// divider
			// 
			this.divider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.divider.Location = new System.Drawing.Point(0, 368);
			this.divider.Name = "divider";
			this.divider.Size = new System.Drawing.Size(512, 8);
			this.divider.TabIndex = 1;
			this.divider.TabStop = false;
			// 
			// Cancel
			// 
			this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Cancel.Location = new System.Drawing.Point(168, 384);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Next
			// 
			this.Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Next.Location = new System.Drawing.Point(352, 384);
			this.Next.Name = "Next";
			this.Next.TabIndex = 3;
			this.Next.Text = "&Next >";
			this.Next.Click += new System.EventHandler(this.Next_Click);
			// 
			// Back
			// 
			this.Back.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Back.Enabled = false;
			this.Back.Location = new System.Drawing.Point(272, 384);
			this.Back.Name = "Back";
			this.Back.TabIndex = 4;
			this.Back.Text = "< &Back";
			this.Back.Click += new System.EventHandler(this.Back_Click);
			// 
			// Finish
			// 
			this.Finish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Finish.Enabled = false;
			this.Finish.Location = new System.Drawing.Point(432, 384);
			this.Finish.Name = "Finish";
			this.Finish.TabIndex = 6;
			this.Finish.Text = "&Finish";
			this.Finish.Click += new System.EventHandler(this.Finish_Click);
			// 
			// targetPanel
			// 
			this.targetPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.targetPanel.Location = new System.Drawing.Point(0, 0);
			this.targetPanel.Name = "targetPanel";
			this.targetPanel.Size = new System.Drawing.Size(504, 368);
			this.targetPanel.TabIndex = 7;
			// 
			// GenericWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 413);
			this.Controls.Add(this.targetPanel);
			this.Controls.Add(this.Finish);
			this.Controls.Add(this.Back);
			this.Controls.Add(this.Next);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.divider);
			this.Name = "GenericWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GenericWizard";
			this.Load += new System.EventHandler(this.GenericWizard_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region IWizardHost Members

		public int AddPage(IWizardPage page)
		{
			if (page == null)
			{
				throw new ArgumentNullException("page", "Cannot be null.");
			}
			string name = page.PageName;
			foreach (IWizardPage p in _pages)
			{
				if (p.PageName == name)
				{
					throw new ArgumentException(string.Format("{0} is already a page in here.  Pages must have unique names.", page));
				}
			}

			// ArrayList.Add returns the new page's index, so the first page added gets 0, the
			// value _currentPage starts at.
			return _pages.Add(page);
		}

		public void RemovePage(IWizardPage page)
		{
			_pages.Remove(page);
		}

		public IWizardPage this[int index]
		{
			get { return (IWizardPage) _pages[index];}
			// Unlike AddPage, the setter does not check that page names stay unique.
			set { _pages[index] = value;}
		}

		public int FindPage(string name)
		{
			for (int i = 0; i < _pages.Count; i++)
			{
				if (((IWizardPage) _pages[i]).PageName == name)
				{
					return i;
				}
			}
			return PAGE_NOT_FOUND;
		}

		public void SetProperty(string name, object property)
		{
			_properties[name] = property;
		}

		public void RemoveProperty(string name)
		{
			_properties.Remove(name);
		}

		public object GetProperty(string name)
		{
			// A name that was never set, or was removed, gives null.
			return _properties[name];
		}

		#endregion

		private void GenericWizard_Load(object sender, System.EventArgs e)
		{
			// With one page, 0 equals Count - 1, so Next is disabled and Finish enabled. With no
			// pages, Count - 1 is -1, no branch before the last one matches, and all three buttons
			// are disabled.
			if (_currentPage == (_pages.Count -1))
			{
				Next.Enabled = false;
				Finish.Enabled = true;
			}
			else if (_pages.Count > 0)
			{
				Next.Enabled = true;
				Back.Enabled = false;
				Finish.Enabled = false;
			}
			else
			{
				Next.Enabled = false;
				Back.Enabled = false;
				Finish.Enabled = false;
			}

			// don't display anything if no pages
			if (_pages.Count == 0)
			{
				return;
			}
			((IWizardPage) _pages[_currentPage]).GetControl().Parent = targetPanel;
			((IWizardPage) _pages[_currentPage]).GetControl().Show();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Back_Click(object sender, System.EventArgs e)
		{
			// The proposed index is only a hint. The page's Back return value becomes the current
			// page; -1 keeps the wizard where it is.
			int proposedPage = _currentPage - 1;
			int newPage = ((IWizardPage) _pages[_currentPage]).Back(this, proposedPage); // send a notice that we passed thru here.
			// A return of -1 leaves the current page shown and the buttons unchanged.
			if (newPage == -1) return;
			((IWizardPage) _pages[_currentPage]).GetControl().Hide();
			_currentPage = newPage;
			// Reset the buttons
			if (_currentPage == 0)
			{
				// Back is disabled only at index 0, while Next and Finish are reset after every
				// move back.
				Back.Enabled = false;
			}
			Next.Enabled = true;
			Finish.Enabled = false;
			((IWizardPage) _pages[_currentPage]).GetControl().Parent = targetPanel;
			((IWizardPage) _pages[_currentPage]).DisplayingPage(this, PageDisplayDirection.BACK);
			((IWizardPage) _pages[_currentPage]).GetControl().Show();
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			// The page may skip ahead by returning a different index, or return -1 to stay. The
			// buttons follow the returned value, not the proposed one.
			int proposedPage = _currentPage + 1;
			int newPage = ((IWizardPage) _pages[_currentPage]).Next(this, proposedPage); // sends in a hint as to what the next page appears to be.
			if (newPage == -1) return;
			((IWizardPage) _pages[_currentPage]).GetControl().Hide();
			_currentPage = newPage;
			// reset the buttons
			if (_currentPage == (_pages.Count -1))
			{
				Next.Enabled = false;
				Finish.Enabled = true;
				// On the last page, Back stays enabled only when that page is not also the first
				// one.
				Back.Enabled = _currentPage > 0;
			}
			else
			{
				Back.Enabled = true;
			}
			((IWizardPage) _pages[_currentPage]).GetControl().Parent = targetPanel;
			((IWizardPage) _pages[_currentPage]).DisplayingPage(this, PageDisplayDirection.NEXT);
			((IWizardPage) _pages[_currentPage]).GetControl().Show();
		}

		private void Finish_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so that a caller of ShowDialog gets OK;
			// Cancel_Click does the same with Cancel.
			DialogResult = DialogResult.OK;
			Close();
		}

	}
}
