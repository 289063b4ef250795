/*
 * Tests the design-time editors against a Container holding an agent, a text box, a button and a
 * grid. The Designer object acts as edit context, change service and editor service at once.
 * Dialog editors are driven through Modal.Drive. Drop-down editors call Designer.DropDownControl,
 * which records what was listed and selects Choice before returning. Each test checks which sited
 * components are offered, what value comes back or is written, and which change notifications were
 * logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Sage.Windows.Forms.AOF.Tests
{
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// The component whose properties the editors edit.
		/// </summary>
		public class Agent : Component
		{
			/// <summary>
			/// Starts with _text in it, added in the test constructor, so the selector dialog opens
			/// with "text" checked.
			/// </summary>
			public ArrayList Targets { get; set; } = new ArrayList();
			/// <summary>
			/// Matches the name under which _grid is sited.
			/// </summary>
			public string Grid { get; set; } = "grid";
			public StringCollection Columns { get; set; } = new StringCollection();
			public string Column { get; set; } = "old";
			public Control Target { get; set; }
		}

		/// <summary>
		/// Plays the designer's part: the edit context, the change service and the drop-down
		/// service, which chooses the item named Choice.
		/// </summary>
		private class Designer : ITypeDescriptorContext, IComponentChangeService, IWindowsFormsEditorService
		{
			/// <summary>
			/// One "changing"/"changed" entry per IComponentChangeService notification, so tests
			/// can count how often an editor announced a change.
			/// </summary>
			public readonly List<string> Log = new List<string>();
			public object[] Listed;
			public string Choice;
			private readonly Agent _agent;
			private readonly PropertyDescriptor _property;

			public Designer(Agent agent, string property)
			{
				_agent = agent;
				_property = TypeDescriptor.GetProperties(agent)[property];
			}

			/// <summary>
			/// Editors reach the sited components through this, so only what is in _container can
			/// be listed.
			/// </summary>
			public IContainer Container { get { return _agent.Site.Container; } }
			public object Instance { get { return _agent; } }
			public PropertyDescriptor PropertyDescriptor { get { return _property; } }
			/// <summary>
			/// The context's own change methods log nothing; only the IComponentChangeService
			/// overloads below write to Log.
			/// </summary>
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			/// <summary>
			/// Returns this for any service interface the class implements, such as the editor
			/// service and the change service; any other request gets null.
			/// </summary>
			public object GetService(Type serviceType) { return serviceType.IsInstanceOfType(this) ? this : null; }

			public event ComponentEventHandler ComponentAdded { add { } remove { } }
			public event ComponentEventHandler ComponentAdding { add { } remove { } }
			public event ComponentChangedEventHandler ComponentChanged { add { } remove { } }
			public event ComponentChangingEventHandler ComponentChanging { add { } remove { } }
			public event ComponentEventHandler ComponentRemoved { add { } remove { } }
			public event ComponentEventHandler ComponentRemoving { add { } remove { } }
			public event ComponentRenameEventHandler ComponentRename { add { } remove { } }
			public void OnComponentChanging(object component, MemberDescriptor member) { Log.Add("changing " + member.Name); }
			public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
			{
				Log.Add("changed " + member.Name);
			}

			/// <summary>
			/// Runs in place of a real drop-down and returns at once, so the editor sees the Choice
			/// selection as soon as the call returns. The cast assumes the editor passes a ListBox.
			/// </summary>
			public void DropDownControl(Control control)
			{
				ListBox list = (ListBox)control;
				Listed = list.Items.Cast<object>().ToArray();
				list.SelectedItem = Choice;
			}
			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
		}

		private readonly Container _container = new Container();
		private readonly Agent _agent = new Agent();
		private readonly TextBox _text = new TextBox();
		private readonly Button _button = new Button();
		private readonly GridDataBoundGrid _grid = new GridDataBoundGrid();

		/// <summary>
		/// The site names are what the editors list, and the assertions expect them in the order
		/// added.
		/// </summary>
		public EditorTests()
		{
			_container.Add(_agent, "agent");
			_container.Add(_text, "text");
			_container.Add(_button, "button");
			_container.Add(_grid, "grid");
			_agent.Targets.Add(_text);
		}

		public void Dispose()
		{
			_container.Dispose();
		}

		/// <summary>
		/// Builds an unsited grid whose bound columns carry the given mapping names; tests site it
		/// under a name of their own.
		/// </summary>
		private static GridDataBoundGrid Grid(params string[] mappingNames)
		{
			GridDataBoundGrid grid = new GridDataBoundGrid();
			foreach (string name in mappingNames)
			{
				grid.GridBoundColumns.Add(new GridBoundColumn { MappingName = name });
			}
			return grid;
		}

		/// <summary>
		/// Returns all items or only the checked ones, as strings, in list order.
		/// </summary>
		private static string[] Items(CheckedListBox list, bool checkedOnly)
		{
			return (checkedOnly ? (IEnumerable)list.CheckedItems : list.Items).Cast<string>().ToArray();
		}

		[Fact]
		public void ControlSelectorWritesTheCheckedControlsAndCancelChangesNothing()
		{
			Designer designer = new Designer(_agent, "Targets");
			ArrayList targets = _agent.Targets;
			object result = null;

			Modal.Drive<ControlsSelectionDialog>(() => result = new ControlSelector().EditValue(designer, designer, targets), dialog =>
			{
				CheckedListBox list = Modal.Find<CheckedListBox>(dialog, "ControlList");
				// Only "text" and "button" are offered: neither the grid nor the agent is listed.
				Assert.Equal(new[] { "text", "button" }, Items(list, false));
				Assert.Equal(new[] { "text" }, Items(list, true));
				list.SetItemChecked(0, false);
				list.SetItemChecked(1, true);
				Modal.Find<Button>(dialog, "OK_Button").PerformClick();
			});

			// The same ArrayList comes back, edited in place, so _agent.Targets now holds only the
			// button.
			Assert.Same(targets, result);
			Assert.Equal(new object[] { _button }, _agent.Targets.ToArray());
			// OK produces exactly one changing and one changed notice for Targets.
			Assert.Equal(new[] { "changing Targets", "changed Targets" }, designer.Log);

			// Cancel after checking "text" leaves Targets as it was and logs nothing new.
			Modal.Drive<ControlsSelectionDialog>(() => result = new ControlSelector().EditValue(designer, designer, targets), dialog =>
			{
				Modal.Find<CheckedListBox>(dialog, "ControlList").SetItemChecked(0, true);
				Modal.Find<Button>(dialog, "_CancelButton").PerformClick();
			});

			Assert.Equal(new object[] { _button }, _agent.Targets.ToArray());
			Assert.Equal(2, designer.Log.Count);
		}

		[Fact]
		public void GridColumnSelectionEditorWritesTheCheckedMappingNames()
		{
			_container.Add(Grid("Name", "City"), "customers");
			_container.Add(Grid("Total"), "orders");
			_agent.Columns.Add("City");
			Designer designer = new Designer(_agent, "Columns");

			Modal.Drive<ColumnSelector>(() => new GridColumnSelectionEditor().EditValue(designer, designer, _agent.Columns), dialog =>
			{
				Assert.Equal(new object[] { "grid", "customers", "orders" }, Modal.Find<ComboBox>(dialog, "GridCombo").Items.Cast<object>().ToArray());
				// Index 1 is "customers", whose columns are Name and City; City starts checked
				// because Columns already holds it.
				Modal.Find<ComboBox>(dialog, "GridCombo").SelectedIndex = 1;
				CheckedListBox list = Modal.Find<CheckedListBox>(dialog, "ColumnList");
				Assert.Equal(new[] { "Name", "City" }, Items(list, false));
				Assert.Equal(new[] { "City" }, Items(list, true));
				list.SetItemChecked(0, true);
				Modal.Find<Button>(dialog, "OK_Button").PerformClick();
			});

			// The result follows list order, Name then City, not the order in which the boxes were
			// checked.
			Assert.Equal(new[] { "Name", "City" }, _agent.Columns.Cast<string>().ToArray());
			Assert.Equal(new[] { "changing Columns", "changed Columns" }, designer.Log);
		}

		[Fact]
		public void ColumnSelectorFromAListLeavesExactlyTheCheckedColumns()
		{
			// "Gone" is not among all columns, so it is not offered and is dropped from Results,
			// leaving A and C.
			StringCollection selected = new StringCollection { "A", "Gone" };
			StringCollection all = new StringCollection { "A", "B", "C" };
			ColumnSelector selector = new ColumnSelector(selected, all, "Pick them");

			Modal.Drive<ColumnSelector>(() => selector.ShowDialog(), dialog =>
			{
				Assert.Equal("Pick them", Modal.Find<Label>(dialog, "InstructionsLabel").Text);
				CheckedListBox list = Modal.Find<CheckedListBox>(dialog, "ColumnList");
				Assert.Equal(new[] { "A" }, Items(list, true));
				list.SetItemChecked(2, true);
				Modal.Find<Button>(dialog, "OK_Button").PerformClick();
			});

			Assert.Equal(new[] { "A", "C" }, selector.Results.Cast<string>().ToArray());
		}

		[Fact]
		public void GridSingleColumnSelectionEditorReturnsTheChosenMappingName()
		{
			Designer designer = new Designer(_agent, "Column") { Choice = "City" };
			// No GridBoundColumn is sited yet, so the current value "old" comes back unchanged.
			Assert.Equal("old", new GridSingleColumnSelectionEditor().EditValue(designer, designer, "old"));

			_container.Add(new GridBoundColumn { MappingName = "Name" }, "nameColumn");
			_container.Add(new GridBoundColumn { MappingName = "City" }, "cityColumn");
			// The sited bound columns are listed by mapping name in container order, and Choice
			// picks "City".
			Assert.Equal("City", new GridSingleColumnSelectionEditor().EditValue(designer, designer, "old"));
			Assert.Equal(new object[] { "Name", "City" }, designer.Listed);
		}

		[Fact]
		public void SingleControlSelectorReturnsTheChosenControl()
		{
			Designer designer = new Designer(_agent, "Target") { Choice = "button" };
			Assert.Same(_button, new SingleControlSelector().EditValue(designer, designer, _text));
			// Every sited Control is listed, including the grid; the agent is not.
			Assert.Equal(new object[] { "text", "button", "grid" }, designer.Listed);

			_container.Remove(_text);
			_container.Remove(_button);
			_container.Remove(_grid);
			// With no controls left in the container, the current value comes back.
			Assert.Same(_text, new SingleControlSelector().EditValue(designer, designer, _text));
		}
	}
}
