/*
 * Edits a StringCollection of column names through a modal dialog with a checked list. The
 * design-time constructor takes the collection from the property being edited. It also fills the
 * combo with the names of every GridDataBoundGrid in the designer's container. Picking a grid
 * lists that grid's bound column MappingNames, and names already in the collection start checked.
 * The other constructor takes the selection and the candidate columns directly, and hides the grid
 * picker. OK rewrites the same collection object from the checked items, and Results hands that
 * object back.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Design
{
	/// <summary>
	/// Provides the capability to choose a list off columns in a grid control.
	/// </summary>
	public class ColumnSelector : System.Windows.Forms.Form
	{
		#region Constructors for use in forms
		/// <summary>
		/// Construct a new ColumnSelector object.
		/// 
		/// </summary>
		/// <param name="context">In designtime forms contains infromation about the collection to work with.</param>
		public ColumnSelector(ITypeDescriptorContext context)
		{
			// This is the property's own collection object, so OK changes it in place even before
			// any editor sets the property again.
			_collection = (StringCollection)context.PropertyDescriptor.GetValue(context.Instance);
			_sourceComponent = (IComponent)context.Instance;
			InitializeComponent();

			foreach (IComponent c in _sourceComponent.Site.Container.Components)
			{
				if (c is GridDataBoundGrid)
					GridCombo.Items.Add(TypeDescriptor.GetComponentName(c));
			}

			// Setting SelectedItem raises SelectedIndexChanged, which fills ColumnList for the
			// first grid. With no grids the list stays empty.
			if (GridCombo.Items.Count > 0)
				GridCombo.SelectedItem = GridCombo.Items[0];
		}

		/// <summary>
		/// Construct a new ColumnSelector object.
		/// </summary>
		/// <param name="selectedColumns">The value of the property being edited or an empty collection to start with.</param>
		/// <param name="allColumns">The columns available to select from.</param>
		/// <param name="instructions">The instructions for the selection.</param>
		public ColumnSelector(StringCollection selectedColumns, StringCollection allColumns, string instructions)
		{
			_collection = selectedColumns;
			InitializeComponent();

			foreach (string column in allColumns)
			{
				// Selected names that are not in allColumns are never listed, so OK drops them.
				ColumnList.Items.Add(column, _collection.Contains(column) ? CheckState.Checked : CheckState.Unchecked);
			}

			// This path never sets _sourceComponent, and the combo's handler depends on it.
			GridCombo.Hide();
			GridLabel.Hide();
			InstructionsLabel.Text = instructions;
	    }
		#endregion

		#region Properties
		/// <summary>
		/// Retrieve the selected collection of columns.
		/// </summary>
		public StringCollection Results { get { return _collection; } }
		#endregion

		#region Disposal methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.GridLabel = new System.Windows.Forms.Label();
            this.GridCombo = new System.Windows.Forms.ComboBox();
            this.SelectionInstructionLabel = new System.Windows.Forms.Label();
            this.ColumnList = new System.Windows.Forms.CheckedListBox();
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InstructionsLabel
            // 
            this.InstructionsLabel.Location = new System.Drawing.Point(8, 16);
            this.InstructionsLabel.Name = "InstructionsLabel";
            this.InstructionsLabel.Size = new System.Drawing.Size(336, 40);
            this.InstructionsLabel.TabIndex = 0;
            this.InstructionsLabel.Text = "Choose the grid this agent will be working with, then pick the columns that you w" +
                "ant to include.";
            // 
            // GridLabel
            // 
            this.GridLabel.Location = new System.Drawing.Point(8, 64);
            this.GridLabel.Name = "GridLabel";
            this.GridLabel.Size = new System.Drawing.Size(32, 16);
            this.GridLabel.TabIndex = 1;
            this.GridLabel.Text = "Grid:";
            // 
            // GridCombo
            // 
            this.GridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GridCombo.Location = new System.Drawing.Point(56, 64);
            this.GridCombo.Name = "GridCombo";
            this.GridCombo.Size = new System.Drawing.Size(288, 21);
            this.GridCombo.TabIndex = 2;
            this.GridCombo.SelectedIndexChanged += new System.EventHandler(this.GridCombo_SelectedIndexChanged);
            // 
            // SelectionInstructionLabel
            // 
            this.SelectionInstructionLabel.Location = new System.Drawing.Point(8, 104);
            this.SelectionInstructionLabel.Name = "SelectionInstructionLabel";
            this.SelectionInstructionLabel.Size = new System.Drawing.Size(336, 23);
            this.SelectionInstructionLabel.TabIndex = 3;
            this.SelectionInstructionLabel.Text = "Select the column to use:";
            // 
            // ColumnList
            // 
            this.ColumnList.CheckOnClick = true;
            this.ColumnList.Location = new System.Drawing.Point(8, 136);
            this.ColumnList.Name = "ColumnList";
            this.ColumnList.Size = new System.Drawing.Size(336, 169);
            this.ColumnList.TabIndex = 4;
            // 
            // OK_Button
            // 
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_Button.Location = new System.Drawing.Point(192, 312);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.TabIndex = 5;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Location = new System.Drawing.Point(272, 312);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.TabIndex = 6;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // ColumnSelector
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 344);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.ColumnList);
            this.Controls.Add(this.SelectionInstructionLabel);
            this.Controls.Add(this.GridCombo);
            this.Controls.Add(this.GridLabel);
            this.Controls.Add(this.InstructionsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Column Selector";
            this.ResumeLayout(false);
		}
		#endregion

		#region Events
		#region OK_Button.Click
		private void OK_Button_Click(object sender, System.EventArgs e)
		{
			// Clearing first keeps only the checked names, in list order.
			_collection.Clear();
			
			foreach (string column in ColumnList.CheckedItems)
			{
				_collection.Add(column);
			}

			Close();
		}
		#endregion

		#region Cancel_Button.Click
		private void Cancel_Button_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region GridCombo.SelectedIndexChanged
		private void GridCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The container's name indexer looks up the grid chosen in the combo.
			GridDataBoundGrid grid = (GridDataBoundGrid)_sourceComponent.Site.Container.Components[GridCombo.Text];
			ColumnList.Items.Clear();

			foreach (GridBoundColumn gbc in grid.GridBoundColumns)
			{
				// Check states come from _collection, which changes only on OK, so checks made
				// before switching grids are lost.
				ColumnList.Items.Add(gbc.MappingName, _collection.Contains(gbc.MappingName) ? CheckState.Checked : CheckState.Unchecked);
			}
		}
		#endregion
		#endregion

		#region Members
		private Label InstructionsLabel;
		private Label GridLabel;
		private ComboBox GridCombo;
		private Label SelectionInstructionLabel;
		private CheckedListBox ColumnList;
		private Button OK_Button;
		private Button Cancel_Button;

		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Holds the same object the caller passed in or the edited property held.
		/// </summary>
		private StringCollection _collection;
		private IComponent _sourceComponent;
		#endregion
	}
}
