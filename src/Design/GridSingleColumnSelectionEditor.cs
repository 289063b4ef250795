using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Design
{
	/// <summary>
	/// Type editor for selecting a single grid column.
	/// </summary>
	public class GridSingleColumnSelectionEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Kept in a field so the click handler can close the drop-down it opened.
		/// </summary>
		private IWindowsFormsEditorService _editorService;

		/// <summary>
		/// Indicate that this type editor will use a drop down dialog to edit the value.
		/// </summary>
		/// <param name="context">Provides the context used for establishing the type of editing to use.</param>
		/// <returns>The UITypeEditorEditStyle to use.</returns>
		[DebuggerStepThrough()]
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Edit the property.
		/// </summary>
		/// <param name="context">Provides part of the context for this edit, primarily the collection to work with.</param>
		/// <param name="provider">Provides the rest of the context for this edit, primarily the ability to notify on changes.</param>
		/// <param name="value">The current value of the property.</param>
		/// <returns>The new or current value of the property.</returns>
		[DebuggerStepThrough()]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			_editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)); 

			ListBox listbox = new ListBox(); 
			foreach (System.ComponentModel.IComponent component in context.Container.Components) 
			{ 
				// Only GridBoundColumn components in the container are offered, listed by
				// MappingName.
				if (component is GridBoundColumn) 
				{ 
					listbox.Items.Add(((GridBoundColumn)component).MappingName); 
				} 
			} 
			listbox.BorderStyle = BorderStyle.None; 
			listbox.Click += new EventHandler(box_Click); 
			// Blocks until the drop-down closes; any click on the list closes it.
			_editorService.DropDownControl(listbox); 
			// With no columns there is nothing to choose, so the value stays unchanged.
			if (listbox.Items.Count == 0)
				return value;
			// With no selection the first column is returned, not the old value; the result is a
			// mapping name string.
			return listbox.Items[listbox.SelectedIndex == -1 ? 0 : listbox.SelectedIndex]; 
		}

		private void box_Click(object sender, EventArgs e)
		{
			if (_editorService != null) 
			{
				_editorService.CloseDropDown(); 
			}
		}
	}
}
