using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF.Tests
{
	/// <summary>
	/// Drives a modal dialog that a call under test opens: once a shown form of type T is idle,
	/// runs the script on it. A failure in the script closes the dialog and is thrown again.
	/// </summary>
	internal static class Modal
	{
		public static void Drive<T>(Action open, Action<T> script) where T : Form
		{
			ExceptionDispatchInfo failure = null;
			EventHandler idle = null;
			idle = delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null) return;
				Application.Idle -= idle;
				try
				{
					script(form);
				}
				catch (Exception e)
				{
					failure = ExceptionDispatchInfo.Capture(e);
					form.Close();
				}
			};
			Application.Idle += idle;
			try
			{
				open();
			}
			finally
			{
				Application.Idle -= idle;
			}
			if (failure != null) failure.Throw();
		}

		public static TControl Find<TControl>(Control parent, string name) where TControl : Control
		{
			return (TControl)parent.Controls.Find(name, true).Single();
		}
	}
}
