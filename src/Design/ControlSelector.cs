using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Sage.Windows.Forms.AOF.Design
{
	/// <summary>
	/// Used to determine the controls to include in an area for selecting a list tab order.
	/// </summary>
	public class ControlSelector : UITypeEditor
	{
		/// <summary>
		/// Indicate that this type editor will use a modal dialog to edit the value.
		/// </summary>
		/// <param name="context">Provides the context used for establishing the type of editing to use.</param>
		/// <returns>The UITypeEditorEditStyle to use.</returns>
		[DebuggerStepThrough()]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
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
			// Starts as the incoming value so a cancelled dialog returns the property unchanged.
			object newValue = value;
			ControlsSelectionDialog dialog = new ControlsSelectionDialog(context);

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				newValue = dialog.Results;
				IComponentChangeService refreshService = (IComponentChangeService)provider.GetService(typeof(IComponentChangeService));
				if (refreshService != null)
				{
					// Changing and Changed must surround SetValue so the designer sees the edit
					// with its old and new values.
					refreshService.OnComponentChanging(context.Instance, context.PropertyDescriptor);
					context.PropertyDescriptor.SetValue(context.Instance, newValue);
					refreshService.OnComponentChanged(context.Instance, context.PropertyDescriptor, value, newValue);
				}
				else
				{
					// Without the change service the value is still written, only without
					// notification.
					context.PropertyDescriptor.SetValue(context.Instance, newValue);
				}
			}

			dialog.Dispose();
			// The base editor returns the value it is given, so this returns newValue.
			return base.EditValue(context, provider, newValue);
		}
	}
}
