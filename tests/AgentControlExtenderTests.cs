/*
 * Tests AgentControlExtender on a shown form with a name text box, a caption label and a check box
 * mapped to a Customers table, plus next and previous buttons. xUnit builds a fresh form in the
 * constructor for each test and disposes it afterwards. The tests feed tables made by Customers.
 * They check the first row and the captions, navigation that stops at both ends, rebinding to a
 * new table of the same name, and values written into combos and a date picker. They also check
 * that input-control lookup passes over the caption label. Parallel runs are turned off because
 * Windows Forms state such as Application.Idle and OpenForms is shared.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.SyncfusionExtensions;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Windows.Forms.AOF.Tests
{
	public class AgentControlExtenderTests : IDisposable
	{
		private readonly Form _form = new Form();
		private readonly TextBox _name = new TextBox();
		private readonly Label _nameLabel = new Label();
		private readonly CheckBox _active = new CheckBox();
		private readonly Button _next = new Button();
		private readonly Button _previous = new Button();
		private readonly AgentControlExtender _extender = new AgentControlExtender();

		// Wires the form the way designer code does.
		public AgentControlExtenderTests()
		{
			_extender.BeginInit();
			Map(_name, "Name", "Customer name");
			Map(_nameLabel, "Name", "Customer name");
			Map(_active, "Active", "Is active");
			_nameLabel.Text = "Name";
			_active.Text = "Active";
			_extender.NextButtons.Add(new NavigationButton { Table = "Customers", Button = _next });
			_extender.PreviousButtons.Add(new NavigationButton { Table = "Customers", Button = _previous });
			_extender.EndInit();
			_form.Controls.AddRange(new Control[] { _name, _nameLabel, _active, _next, _previous });
			// Shown so the controls are created and visible, as on a running form.
			_form.Show();
		}

		public void Dispose()
		{
			_form.Dispose();
		}

		private void Map(Control control, string mappingName, string columnName)
		{
			_extender.SetMappingName(control, mappingName);
			_extender.SetTableName(control, "Customers");
			_extender.SetColumnName(control, columnName);
		}

		/// <summary>
		/// Row i gets Active true only for odd i and Since set to 1 January of year 2020 + i; for
		/// ("Ann", "Bob") that is Ann/false/2020 and Bob/true/2021.
		/// </summary>
		private static DataTable Customers(params string[] names)
		{
			DataTable table = new DataTable("Customers");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Active", typeof(bool));
			table.Columns.Add("Since", typeof(DateTime));
			for (int i = 0; i < names.Length; i++)
			{
				table.Rows.Add(names[i], i % 2 == 1, new DateTime(2020 + i, 1, 1));
			}
			return table;
		}

		[Fact]
		public void UseDataTableShowsTheFirstRowAndFriendlyCaptions()
		{
			_extender.UseDataTable(Customers("Ann", "Bob"));

			Assert.Equal("Ann", _name.Text);
			Assert.False(_active.Checked);
			// Both captions are replaced by the column names given to SetColumnName.
			Assert.Equal("Customer name", _nameLabel.Text);
			Assert.Equal("Is active", _active.Text);
			_extender.NextRow("Customers");
			Assert.Equal("Bob", _name.Text);
			Assert.True(_active.Checked);
		}

		[Fact]
		public void NavigationButtonsAndSetPositionStayInsideTheRows()
		{
			_extender.UseDataTable(Customers("Ann", "Bob", "Cy"));

			// Previous on the first row stays on Ann, and Next past the last row stays on Cy.
			_previous.PerformClick();
			Assert.Equal("Ann", _name.Text);
			_next.PerformClick();
			Assert.Equal("Bob", _name.Text);
			_next.PerformClick();
			_next.PerformClick();
			Assert.Equal("Cy", _name.Text);
			_previous.PerformClick();
			Assert.Equal("Bob", _name.Text);

			// Position 9 is beyond the three rows and lands on the last row, Cy.
			_extender.SetPosition("Customers", 9);
			Assert.Equal("Cy", _name.Text);
			// Both moves land on Bob, and the test expects 2 from each.
			Assert.Equal(2, _extender.PreviousRow("Customers"));
			Assert.Equal("Bob", _name.Text);
			_extender.SetPosition("Customers", 0);
			Assert.Equal("Ann", _name.Text);
			Assert.Equal(2, _extender.NextRow("Customers"));
			Assert.Equal("Bob", _name.Text);

			DataTable empty = Customers();
			// With no rows, both moves are expected to return 0 without throwing.
			_extender.UseDataTable(empty);
			Assert.Equal(0, _extender.PreviousRow("Customers"));
			Assert.Equal(0, _extender.NextRow("Customers"));
		}

		[Fact]
		public void UseDataTableWithANewTableOfTheSameNameRebinds()
		{
			_extender.UseDataTable(Customers("Ann", "Bob"));
			_extender.NextRow("Customers");

			// The new table shows its own first row even though the old one sat on Bob, and the
			// buttons now step the new rows.
			_extender.UseDataTable(Customers("Dee", "Eve"));
			Assert.Equal("Dee", _name.Text);
			_next.PerformClick();
			Assert.Equal("Eve", _name.Text);
		}

		[Fact]
		public void ListCombosBindSelectedValueAndTheDatePickerValue()
		{
			// The list has its own data source with ValueMember "Name", so the extender can select
			// the "Bob" item by value.
			ComboBox list = new ComboBox { DataSource = Customers("Ann", "Bob"), DisplayMember = "Name", ValueMember = "Name" };
			ComboBoxBase combo = new ComboBoxBase();
			DateTimePickerExt2 since = new DateTimePickerExt2();
			Map(list, "Name", "Customer name");
			Map(combo, "Name", "Customer name");
			Map(since, "Since", "Customer since");
			_form.Controls.AddRange(new Control[] { list, combo, since });

			_extender.UseDataTable(Customers("Ann", "Bob"));
			_next.PerformClick();

			Assert.Equal("Bob", list.SelectedValue);
			Assert.Equal("Bob", combo.SelectedValue);
			// Bob is row 1, so Since is 2020 + 1.
			Assert.Equal(new DateTime(2021, 1, 1), since.Value);
		}

		[Fact]
		public void LocateInputControlSkipsTheCaptionLabel()
		{
			// The label also maps "Name", yet the text box is returned; an unknown mapping gives
			// null.
			Assert.Same(_name, _extender.LocateInputControl("Name"));
			Assert.Same(_active, _extender.LocateInputControl("Active"));
			Assert.Null(_extender.LocateInputControl("Missing"));
		}
	}
}
