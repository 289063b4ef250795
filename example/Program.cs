/*
 * Builds a demo form that drives the library from one constructor. An AgentControlExtender is
 * told, between BeginInit and EndInit, which controls map to which columns of a "Customers" table
 * and which buttons step through its rows, but it only gets rows in OnLoad. A menu item opens a
 * two-page wizard, and its shortcut comes from the CommandShortcut attribute on the handler. Two
 * buttons open a tab host and throw on the UI thread; the chained exception handlers, the tab
 * pages and the wizard all append lines to one status label. A property grid edits a DesignedAgent
 * sited in the same container as the controls and a grid, so its editors have named components to
 * offer.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Example
{
	/// <summary>
	/// A program that calls the library: a customer form bound by an AgentControlExtender, a
	/// wizard, a tab host, the UI-thread exception chain, and a property grid whose properties
	/// use the design-time editors.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// Sites the grid, its bound columns, the controls and the agent under names, so the
		/// agent's design-time editors have named components to list when the property grid opens
		/// them.
		/// </summary>
		private IContainer components = new Container();
		private AgentControlExtender extender = new AgentControlExtender();
		private TextBox nameText = new TextBox();
		private Label nameLabel = new Label();
		private CheckBox activeCheck = new CheckBox();
		private Button previousButton = new Button();
		private Button nextButton = new Button();
		/// <summary>
		/// Shared log: the wizard result, tab page display and hide calls, and both exception
		/// handlers append lines to its Text.
		/// </summary>
		private Label status = new Label();

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread for its dialogs and OLE
		/// features such as the clipboard.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}

		public MainForm()
		{
			// Wired the way designer code wires the extender.
			extender.BeginInit();
			Bind(nameText, "Name", "Customer name");
			// The label shares the "Name" mapping with the text box; the extender tests show such
			// a label gets the column name "Customer name" as its caption instead of the row
			// value.
			Bind(nameLabel, "Name", "Customer name");
			Bind(activeCheck, "Active", "Is active");
			// The Table string must equal the DataTable name passed to UseDataTable in OnLoad;
			// that link lets these buttons step the rows.
			extender.NextButtons.Add(new NavigationButton { Table = "Customers", Button = nextButton });
			extender.PreviousButtons.Add(new NavigationButton { Table = "Customers", Button = previousButton });
			extender.EndInit();

			Place(nameLabel, "Name", 8, 8);
			// Left empty here; the extender fills it from the current row once data arrives.
			Place(nameText, "", 112, 8);
			Place(activeCheck, "Active", 8, 36);
			Place(previousButton, "< Previous", 8, 64);
			Place(nextButton, "Next >", 112, 64);
			// Place returns the control, so a click handler can be attached inline to buttons that
			// are kept in no field.
			Place(new Button(), "Tabs...", 8, 100).Click += new EventHandler(Tabs_Click);
			Place(new Button(), "Throw", 112, 100).Click += new EventHandler(Throw_Click);
			Place(status, "", 8, 136).Size = new Size(300, 200);

			MenuItem wizardItem = new MenuItem("&Wizard...", new EventHandler(ShowWizard));
			// GetMethod finds only public methods, so ShowWizard must stay public; indexing [0]
			// throws if the attribute is removed.
			wizardItem.Shortcut = ((CommandShortcutAttribute)GetType().GetMethod("ShowWizard").GetCustomAttributes(typeof(CommandShortcutAttribute), false)[0]).Shortcut;
			Menu = new MainMenu(new MenuItem[] { new MenuItem("&Commands", new MenuItem[] { wizardItem }) });

			// Both handlers stay registered; the chain tests show each one runs once per
			// exception, in the order added.
			ThreadExceptionHandlerChain.ThreadException += new ThreadExceptionEventHandler(FirstHandler);
			ThreadExceptionHandlerChain.ThreadException += new ThreadExceptionEventHandler(SecondHandler);

			// The property grid edits a component sited beside the controls and a grid.
			GridDataBoundGrid grid = new GridDataBoundGrid();
			// Each bound column is also sited under a name such as "NameColumn", so the
			// single-column editor can offer its mapping name, "Name" or "Active".
			foreach (string column in new string[] { "Name", "Active" })
			{
				GridBoundColumn boundColumn = new GridBoundColumn();
				boundColumn.MappingName = column;
				grid.GridBoundColumns.Add(boundColumn);
				components.Add(boundColumn, column + "Column");
			}
			// The name "customerGrid" equals DesignedAgent.Grid's default, so the agent starts out
			// pointing at this grid.
			components.Add(grid, "customerGrid");
			components.Add(nameText, "nameText");
			components.Add(activeCheck, "activeCheck");
			components.Add(previousButton, "previousButton");
			components.Add(nextButton, "nextButton");
			DesignedAgent agent = new DesignedAgent();
			components.Add(agent, "agent");
			PropertyGrid propertyGrid = new PropertyGrid();
			propertyGrid.SelectedObject = agent;
			Place(propertyGrid, "", 320, 8).Size = new Size(300, 330);

			Text = "Example";
			ClientSize = new Size(630, 346);
		}

		/// <summary>
		/// Sets the mapping name, the table name and the caption column name for one control;
		/// Program and its tests use this same three-call pattern.
		/// </summary>
		private void Bind(Control control, string mappingName, string columnName)
		{
			extender.SetMappingName(control, mappingName);
			extender.SetTableName(control, "Customers");
			extender.SetColumnName(control, columnName);
		}

		private Control Place(Control control, string text, int x, int y)
		{
			control.Text = text;
			control.Location = new Point(x, y);
			Controls.Add(control);
			return control;
		}

		/// <summary>
		/// Rows are supplied only after base.OnLoad; per the extender tests, the first row, Ann,
		/// appears as soon as UseDataTable runs.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DataTable customers = new DataTable("Customers");
			customers.Columns.Add("Name", typeof(string));
			customers.Columns.Add("Active", typeof(bool));
			customers.Rows.Add("Ann", true);
			customers.Rows.Add("Bob", false);
			customers.Rows.Add("Cy", true);
			extender.UseDataTable(customers);
		}

		/// <summary>
		/// The constructor reads this attribute by reflection to set the menu shortcut to Ctrl+W.
		/// </summary>
		[CommandShortcut(Shortcut.CtrlW)]
		public void ShowWizard(object sender, EventArgs e)
		{
			// The using block disposes the wizard and its pages after ShowDialog returns.
			using (GenericWizard wizard = new GenericWizard())
			{
				// The asking page comes first; the read-only greeting page only displays the name
				// the asking page stored.
				wizard.AddPage(new WizardPage("Ask", false));
				wizard.AddPage(new WizardPage("Greet", true));
				// Per the wizard tests, Finish yields OK and Cancel yields Cancel; the result is
				// logged by its enum name.
				status.Text += "Wizard: " + wizard.ShowDialog() + "\n";
			}
		}

		private void Tabs_Click(object sender, EventArgs e)
		{
			using (TabHostDialog dialog = new TabHostDialog())
			{
				dialog.AddPage("General", new StatusTabPage("General", status));
				dialog.AddPage("Details", new StatusTabPage("Details", status));
				// Selects the General tab before the dialog opens, so that page gets its
				// displaying call first.
				dialog.Display("General");
				dialog.ShowDialog();
			}
		}

		private void Throw_Click(object sender, EventArgs e)
		{
			// An unhandled exception in a click handler reaches Application's thread-exception
			// event, and from there the chained handlers.
			throw new InvalidOperationException("Thrown on the UI thread");
		}

		private void FirstHandler(object sender, ThreadExceptionEventArgs e)
		{
			status.Text += "First handler: " + e.Exception.Message + "\n";
		}

		private void SecondHandler(object sender, ThreadExceptionEventArgs e)
		{
			status.Text += "Second handler: " + e.Exception.Message + "\n";
		}
	}

	/// <summary>
	/// A wizard page with one text box: the asking page stays until the box holds a name and hands
	/// it on; the greeting page shows it.
	/// </summary>
	public class WizardPage : UserControl, IWizardPage
	{
		/// <summary>
		/// ReadOnly on this box also marks the page as the greeting page; DisplayingPage tests it.
		/// </summary>
		private TextBox text = new TextBox();
		private string name;

		public WizardPage(string name, bool greets)
		{
			this.name = name;
			text.ReadOnly = greets;
			text.Width = 300;
			Controls.Add(text);
		}

		public UserControl GetControl()
		{
			return this;
		}

		public string PageName
		{
			get { return name; }
		}

		/// <summary>
		/// Returning -1 keeps the wizard on this page, as the wizard tests show, so Next does
		/// nothing until a name is typed. Otherwise the name is stored in the host under "Name" for
		/// later pages.
		/// </summary>
		public int Next(IWizardHost host, int plannednext)
		{
			if (text.Text.Length == 0)
			{
				return -1;
			}
			host.SetProperty("Name", text.Text);
			return plannednext;
		}

		public int Back(IWizardHost host, int plannedback)
		{
			return plannedback;
		}

		/// <summary>
		/// Only the greeting page reacts; it reads the "Name" value that the asking page's Next
		/// stored in the host.
		/// </summary>
		public void DisplayingPage(IWizardHost host, PageDisplayDirection direction)
		{
			if (text.ReadOnly)
			{
				text.Text = "Hello, " + host.GetProperty("Name");
			}
		}
	}

	/// <summary>
	/// A tab page that reports to the status label when it is displayed or hidden.
	/// </summary>
	public class StatusTabPage : Label, ITabPage
	{
		private Label status;

		public StatusTabPage(string title, Label status)
		{
			Text = title + " page";
			this.status = status;
		}

		/// <summary>
		/// Needs no host or data; the page only reports display and hide calls.
		/// </summary>
		public void Initialize(ITabHost host, object data)
		{
		}

		public void DisplayingPage()
		{
			status.Text += "Displaying " + Text + "\n";
		}

		public void HidingPage()
		{
			status.Text += "Hiding " + Text + "\n";
		}

		public Control GetControl()
		{
			return this;
		}
	}

	/// <summary>
	/// The component whose properties the design-time editors edit.
	/// </summary>
	public class DesignedAgent : Component
	{
		/// <summary>
		/// Lets the property grid pick any number of controls from the agent's container.
		/// </summary>
		[Editor(typeof(ControlSelector), typeof(UITypeEditor))]
		public ArrayList CancelControls { get; set; } = new ArrayList();

		/// <summary>
		/// Names the sited grid whose bound columns Columns is picked from.
		/// </summary>
		public string Grid { get; set; } = "customerGrid";

		[Editor(typeof(GridColumnSelectionEditor), typeof(UITypeEditor))]
		public StringCollection Columns { get; set; } = new StringCollection();

		/// <summary>
		/// Holds one column mapping name picked from a drop-down.
		/// </summary>
		[Editor(typeof(GridSingleColumnSelectionEditor), typeof(UITypeEditor))]
		public string KeyColumn { get; set; }

		[Editor(typeof(SingleControlSelector), typeof(UITypeEditor))]
		public Control FocusControl { get; set; }
	}
}
