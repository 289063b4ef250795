using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Pairs a button with a table. Table must equal the TableName of a DataTable passed to
	/// AgentControlExtender.UseDataTable, or navigating with this button throws.
	/// </summary>
	public class NavigationButton : System.ComponentModel.Component
	{
        private string _table = "";
		/// <summary>
		/// The name of the Table
		/// </summary>
		public string Table
		{
			get { return _table; }
            set { _table = value; }
		}
        private System.Windows.Forms.Button _button = new System.Windows.Forms.Button();

		/// <summary>
		/// The Button that we navigate with
		/// </summary>
		public System.Windows.Forms.Button Button 
		{
			get { return _button;}
			set {_button = value;}
		}
	}


    /// <summary>
    /// This extender will handle populating the UI with values from the datatable your form is providing.
    /// </summary>
    [
        ProvideProperty("MappingName", typeof(Control)),
        ProvideProperty("TableName", typeof(Control)),
        ProvideProperty("SourceTableName", typeof(Control)),
        ProvideProperty("ColumnName", typeof(Control))]
    public class AgentControlExtender : System.ComponentModel.Component, IExtenderProvider, ISupportInitialize
    {
        /// <summary>
        /// Each Hashtable is keyed by the extended control. The mapping-name table also decides
        /// which controls UpdateControls visits.
        /// </summary>
        private Hashtable _mappingNames = new Hashtable();
        private Hashtable _sourceTableNames = new Hashtable();
        private Hashtable _columnNames = new Hashtable();
        private Hashtable _tableNames = new Hashtable();
        private ArrayList _tables = new ArrayList();
        /// <summary>
        /// Per-table row counter, 1-based: the binding position is the counter minus one. It only
        /// has an entry once UseDataTable has run for that table name, so earlier navigation throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> _currentRows = new Dictionary<string, int>();
        /// <summary>
        /// True only while UseDataTable is replacing a table of the same name, so that
        /// BindControlContents drops bindings that still point at the old table.
        /// </summary>
        private bool _refreshControls;
        /// <summary>
        /// Returns a boolean value indicating whether the property can be extended to the specified object.
        /// </summary>
        /// <param name="extendee">The object to be tested</param>
        /// <returns>True if the object can be extended, and false if it can not.</returns>
        public bool CanExtend(object extendee)
        {
            if (extendee is System.Windows.Forms.Control)
            {
                return true;
            }
            return false;
        }

        #region properties
        private ArrayList _nextButtonToTable = new ArrayList();

        /// <summary>
        /// Navigator Buttons for the Next Button - User must hook up the onclick call to one of the provided navigation methods.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArrayList NextButtons
        {
            get { return _nextButtonToTable; }
            set { _nextButtonToTable = value; }
        }

        private ArrayList _previousButtonToTable = new ArrayList();

        /// <summary>
        /// Navigator Buttons for the Previous Button - User must hook up the onclick call to one of the provided navigation methods.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArrayList PreviousButtons
        {
            get { return _previousButtonToTable; }
            set { _previousButtonToTable = value; }
        }


        /// <summary>
        /// Locates the control that corresponds to a mapping name.
        /// </summary>
        /// <param name="mappingName">The name of the column in datatable</param>
        /// <returns>a Control object that is the input control, or null.</returns>
        public Control LocateInputControl(string mappingName)
        {
            Control returnValue = null;
            // Labels are skipped because a caption label may share the mapping name of its input
            // control. Hashtable order is unspecified, so with two non-label matches either one
            // may be returned.
            foreach (Control c in _mappingNames.Keys)
            {
                if (_mappingNames[c].ToString() == mappingName && !(c is System.Windows.Forms.Label))
                {
                    returnValue = c;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the next row in a DataTable
        /// </summary>
        /// <param name="tableName">The name of the table</param>
        /// <returns>Current DataRow</returns>
        public int NextRow(string tableName)
        {
            // Example with 3 rows: the counter runs 1..3, and from 3 it goes to 4, exceeds Count
            // and returns to 3. With an empty table it goes 0, 1, then back to 0.
            _currentRows[tableName] = _currentRows[tableName] + 1;
            // GetTable returns null for an unknown name, which makes this line throw
            // NullReferenceException.
            if (_currentRows[tableName] > GetTable(tableName).Rows.Count)
            {
                _currentRows[tableName] = _currentRows[tableName] - 1;
            }
            if (_currentRows[tableName] < 0)
            {
                _currentRows[tableName] = 0;
            }
            UpdateControls();
            return _currentRows[tableName];
        }

        /// <summary>
        /// Uses the same 1-based counter as NextRow, so 1 selects the first row. Positions outside
        /// the table's rows are brought to the nearest row, and to 0 for an empty table.
        /// </summary>
        public void SetPosition(string tableName, int position)
        {
            _currentRows[tableName] = position;
            if (_currentRows[tableName] > GetTable(tableName).Rows.Count)
            {
                _currentRows[tableName] = GetTable(tableName).Rows.Count;
            }
            if (_currentRows[tableName] < 1)
            {
                _currentRows[tableName] = Math.Min(1, GetTable(tableName).Rows.Count);
            }
            UpdateControls();
        }
        /// <summary>
        /// Returns the previous row in a DataTable
        /// </summary>
        /// <param name="tableName">The name of the table</param>
        /// <returns>Current DataRow</returns>
        public int PreviousRow(string tableName)
        {
            _currentRows[tableName] = _currentRows[tableName] - 1;
            // The counter floors at the first row, 1, or at 0 for an empty table.
            if (_currentRows[tableName] < 1)
            {
                _currentRows[tableName] = Math.Min(1, GetTable(tableName).Rows.Count);
            }
            UpdateControls();
            return _currentRows[tableName];
        }

        /// <summary>
        /// Returns a specific table named.
        /// </summary>
        /// <param name="table">The name of a table you wish to use.</param>
        /// <returns>The table requested.  May return null if table does not exist.</returns>
        /// <remarks>If UseDataTable has not be called first for this table, you will need to do so first.</remarks>
        public System.Data.DataTable GetTable(string table)
        {
            System.Data.DataTable returnValue = null;
            foreach (System.Data.DataTable tbl in _tables)
            {
                if (tbl.TableName == table)
                {
                    returnValue = tbl;
                    break;
                }
            }

            return returnValue;

        }
        /// <summary>
        /// Indicates what DataTable we wish to use.
        /// </summary>
        /// <param name="table">The table we wish to use.</param>
        public void UseDataTable(System.Data.DataTable table)
        {

            // On a first load nothing is cleared. The flag is set only when a table with the same
            // name is being replaced.
            _refreshControls = false; // don't refresh the screen first-time, we don't have all the metadata yet.
            try
            {
                // The break after Remove is required. Continuing to enumerate an ArrayList after
                // changing it throws InvalidOperationException.
                foreach (System.Data.DataTable tbl in _tables)
                {
                    if (tbl.TableName == table.TableName)
                    {
                        _tables.Remove(tbl);
                        _refreshControls = true;
                        break;
                    }
                }
                _tables.Add(table);
                // The counter is reset to 0 and NextRow moves it to 1, which puts the bindings on
                // the first row, or on 0 for an empty table.
                _currentRows[table.TableName] = 0;
                NextRow(table.TableName);
            }
            finally
            {
                // Reset even if binding throws, so that later navigation never clears bindings.
                _refreshControls = false;
            }
        }
        /// <summary>
        /// This is  the name of the column as it appears in the datatable.  You need to ensure this is set properly to ensure binding and metadata discovery work properly.
        /// </summary>
        /// <param name="extendee">The current extendee.</param>
        /// <returns>The name of the column in the database.</returns>
        /// 
        [Category("AOF.Data")]
        [Description("This is the name of the column as it appears in the datatable.  You need to ensure this is set properly to ensure binding and metadata discovery work properly.")]
        public string GetMappingName(object extendee)
        {
            return (string)_mappingNames[extendee];
        }

        /// <summary>
        /// This is  the name of the column as it appears in the datatable.  You need to ensure this is set properly to ensure binding and metadata discovery work properly.
        /// </summary>
        /// <param name="extendee">The current extendee.</param>
        /// <param name="value">The new value of the property.</param>
        /// 
        [Category("AOF.Data")]
        [Description("This is the name of the column as it appears in the datatable.  You need to ensure this is set properly to ensure binding and metadata discovery work properly.")]
        public void SetMappingName(object extendee, object value)
        {
            // Null removes the entry, so the control drops out of UpdateControls. A non-null value
            // is stored as given, and UpdateControls casts it to string.
            if (value == null)
            {
                _mappingNames.Remove(extendee);
            }
            else
            {
                _mappingNames[extendee] = value;
            }
        }

        /// <summary>
        /// Gets the name of the table as needed by the metadata
        /// </summary>
        /// <param name="extendee">The current extendee.</param>
        /// <returns>Name of the table in the database.</returns>
        /// 
        [Category("AOF.Data")]
        [Description("This is the name of the table as needed by the metadata.  So if you are working with the ABM_MASTER_COMPANY table, then say that here.")]
        public string GetSourceTableName(object extendee)
        {
            return (string)_sourceTableNames[extendee];
        }

        /// <summary>
        /// Sets the data source for this control to a particular datasource.
        /// </summary>
        /// <param name="extendee">The current extendee.</param>
        /// <param name="value">The new value of the property.</param>
        /// 
        [Category("AOF.Data")]
        [Description("This is the name of the table as needed by the metadata.  So if you are working with the ABM_MASTER_COMPANY table, then say that here.")]
        public void SetSourceTableName(object extendee, object value)
        {
            if (value == null)
            {
                _sourceTableNames.Remove(extendee);
            }
            else
            {
                _sourceTableNames[extendee] = value;
            }
        }

        /// <summary>
        /// Obtains the table name for this column.
        /// </summary>
        /// <param name="extendee">The current extendee.</param>
        /// <returns>The current DataTable name as mapped.</returns>
        /// 
        [Category("AOF.Data")]
        [Description("This is the name of the data table - the actual datatable has a TableName property on it.  This is the name on that, which MAY be different than the physical database table name.  This is used by the .NET binding framework to know which DataTable to use.")]
        public string GetTableName(object extendee)
        {
            return (string)_tableNames[extendee];
        }
        /// <summary>
        /// Sets the table name for this given column.
        /// </summary>
        /// <param name="extendee">The current extendee.</param>
        /// <param name="value">The new value of the property.</param>
        /// 
        [Category("AOF.Data")]
        [Description("This is the name of the data table - the actual datatable has a TableName property on it.  This is the name on that, which MAY be different than the physical database table name.  This is used by the .NET binding framework to know which DataTable to use.")]
        public void SetTableName(object extendee, object value)
        {
            if (value == null)
            {
                _tableNames.Remove(extendee);
            }
            else
            {
                _tableNames[extendee] = value;
            }
        }
        /// <summary>
        /// Retrieves the column name for this control
        /// </summary>
        /// <param name="extendee">The current extendee</param>
        /// <returns>The current column name</returns>
        /// 
        [Category("AOF.Data")]
        [Description("The user friendly name of the column")]
        public string GetColumnName(object extendee)
        {
            return (string)_columnNames[extendee];
        }

        /// <summary>
        /// Sets the property of the current column name for this control
        /// </summary>
        /// <param name="extendee">The current extendee</param>
        /// <param name="value">The new column name.</param>
        /// 
        [Category("AOF.Data")]
        [Description("The user friendly name of the column")]
        public void SetColumnName(object extendee, object value)
        {
            if (value == null)
            {
                _columnNames.Remove(extendee);
            }
            else
            {
                _columnNames[extendee] = value;
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Runs on every navigation. Labels and check boxes whose Text still equals the mapping
        /// name get the friendly column name; once replaced, the text no longer matches, so this
        /// happens once. Labels are never data-bound.
        /// </summary>
        private void UpdateControls()
        {
            foreach (Control c in _mappingNames.Keys)
            {
                // just update the label if there is a mapping name
                if (((string)_mappingNames[c]).Length > 0)
                {
                    if (c is System.Windows.Forms.Label || c is System.Windows.Forms.CheckBox)
                    {
                        if (c.Text == (string)_mappingNames[c])
                        {
                            c.Text = (string)_columnNames[c];
                        }
                    }
                    if (!(c is System.Windows.Forms.Label))
                    {
                        BindControlContents(c);
                    }
                }
            }
        }


        /// <summary>
        /// Chooses the bound property by control type. List and Syncfusion combo controls use
        /// SelectedValue, check boxes Checked, the date picker Value, and everything else Text. The
        /// CheckBox and date picker tests must come before the Text fallback.
        /// </summary>
        private void BindControlContents(Control c)
        {
            if (_refreshControls)
            {
                c.DataBindings.Clear(); // remove existing databindings
            }
            System.Data.DataTable table = GetTable(GetTableName(c));
            if (table != null)
            {
                int current = _currentRows[table.TableName];
                if (c is ListControl || c is Syncfusion.Windows.Forms.Tools.ComboBoxBase)
                {
                    // A second binding to the same property throws ArgumentException, so a binding
                    // is added only when none exists.
                    if (c.DataBindings["SelectedValue"] == null)
                    {
                        c.DataBindings.Add("SelectedValue", table, (string)_mappingNames[c]);
                    }
                }
                else if (c is System.Windows.Forms.CheckBox) // it's a checkbox, so bind to checked
                {
                    if (c.DataBindings["Checked"] == null)
                    {
                        c.DataBindings.Add("Checked", table, (string)_mappingNames[c]);
                    }
                }
                else if(c is Sage.Windows.Forms.SyncfusionExtensions.DateTimePickerExt2)
                {
                    if(c.DataBindings["Value"] == null)
                    {
                        c.DataBindings.Add("Value", table, (string)_mappingNames[c]);
                    }
                }
                else
                {
                    if (c.DataBindings["Text"] == null)
                    {
                        c.DataBindings.Add("Text", table, (string)_mappingNames[c]);
                    }
                }

                // The position is shared by every control bound to this table on the form, so
                // moving it moves them all. FindForm returns null for a control not yet on a form,
                // and this line then throws.
                c.FindForm().BindingContext[table].Position = current - 1;
            }
        }

        #endregion


        #region Event Handler Stuff

        /// <summary>
        /// Every NavigationButton that holds the clicked button advances its table. The same button
        /// listed twice advances twice.
        /// </summary>
        private void nextButton_Click(object sender, System.EventArgs e)
        {
            // find the match
            foreach (NavigationButton nb in _nextButtonToTable)
            {
                if (nb.Button == sender)
                {
                    NextRow(nb.Table); // move us on
                }
            }
        }

        private void previousButton_Click(object sender, System.EventArgs e)
        {
            // find the match
            foreach (NavigationButton nb in _previousButtonToTable)
            {
                if (nb.Button == sender)
                {
                    PreviousRow(nb.Table); // move us on
                }
            }
        }
        #endregion

        #region ISupportInitialize Members

        public void BeginInit()
        {

        }

        /// <summary>
        /// Handlers are attached only at run time, after the designer has filled the button lists.
        /// Each call attaches them again.
        /// </summary>
        public void EndInit()
        {
            if (!this.DesignMode)
            {
                // setup the events on the buttons
                foreach (NavigationButton nb in _nextButtonToTable)
                {
                    nb.Button.Click += new EventHandler(nextButton_Click);
                }
                foreach (NavigationButton nb in _previousButtonToTable)
                {
                    nb.Button.Click += new EventHandler(previousButton_Click);
                }
            }
        }

        #endregion
    }
}
