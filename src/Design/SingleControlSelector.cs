using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Design
{
	/// <summary>
	/// Type editor for selecting a single control.
	/// </summary>
	public class SingleControlSelector : System.Drawing.Design.UITypeEditor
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
			ListBox listbox = new ListBox(); 
			_editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)); 

			IComponent sourceComponent = (IComponent)context.Instance;
			// Every Control in the edited component's container is offered by name, so that
			// component must be sited.
			foreach (IComponent component in sourceComponent.Site.Container.Components) 
			{ 
				if (component is System.Windows.Forms.Control) 
				{ 
					listbox.Items.Add(TypeDescriptor.GetComponentName(component)); 
				}
			} 
			listbox.BorderStyle = BorderStyle.None; 
			listbox.Click += new EventHandler(box_Click); 
			// Blocks until the drop-down closes; any click on the list closes it.
			_editorService.DropDownControl(listbox); 
			// With no controls there is nothing to choose, so the value stays unchanged.
			if (listbox.Items.Count == 0)
				return value;
			// The chosen name is mapped back through the container, so the property gets the
			// control itself; with no selection the first control is used.
			return sourceComponent.Site.Container.Components[(string)listbox.Items[listbox.SelectedIndex == -1 ? 0 : listbox.SelectedIndex]]; 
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
