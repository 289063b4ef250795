/*
 * Lets the user pick controls in the designer and saves the choice into an ArrayList property of a
 * component. The constructor reads that list through the type descriptor context and lists each
 * Control in the component's container by name. Controls already in the list start checked, and
 * the component named by the component's string Grid property is left out. OK rewrites that same
 * list object from the checked names, so the property holds the new choice; Cancel closes and
 * leaves the list as it was.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Dialog for choosing controls from the designer container.
	/// </summary>
	public class ControlsSelectionDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private Label InstructionLabel;
		private CheckedListBox ControlList;
		private Button OK_Button;
		private Button _CancelButton;
        private System.ComponentModel.IComponent _sourceComponent;
        private ArrayList _collection;
		public ControlsSelectionDialog(ITypeDescriptorContext context)
		{
            // This is the property's own list object, not a copy of it, so clearing and filling it
            // in OK_Button_Click changes the property's value directly.
            _collection = (ArrayList)context.PropertyDescriptor.GetValue(context.Instance);
            _sourceComponent = (IComponent)context.Instance;
			PropertyInfo pi = _sourceComponent.GetType().GetProperty("Grid");
            string currentGridName = "";
            // The Grid name is read only when such a property exists and is a string; otherwise it
            // stays empty.
            if (pi != null && pi.PropertyType == typeof(string))
            {
                currentGridName = (string)pi.GetValue(_sourceComponent, null);
            }
			InitializeComponent();
			// iterate thru the container
			foreach(System.ComponentModel.IComponent comp in _sourceComponent.Site.Container.Components)
			{
				// Only Control components are offered, and the one whose name matches the grid
				// name is skipped.
				if(System.ComponentModel.TypeDescriptor.GetComponentName(comp).CompareTo(currentGridName) != 0 && comp is Control)
					ControlList.Items.Add(System.ComponentModel.TypeDescriptor.GetComponentName(comp),_collection.Contains(comp));
			}

		}

		public ArrayList Results
		{
			get { return _collection;}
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
			this.InstructionLabel = new System.Windows.Forms.Label();
			this.ControlList = new System.Windows.Forms.CheckedListBox();
			this.OK_Button = new System.Windows.Forms.Button();
			this._CancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// InstructionLabel
			// 
			this.InstructionLabel.Location = new System.Drawing.Point(0, 8);
			this.InstructionLabel.Name = "InstructionLabel";
			this.InstructionLabel.Size = new System.Drawing.Size(288, 32);
			this.InstructionLabel.TabIndex = 0;
			this.InstructionLabel.Text = "Choose the controls that will cancel validation of a bad cell within the grid.";
			// 
			// ControlList
			// 
			this.ControlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ControlList.CheckOnClick = true;
			this.ControlList.Location = new System.Drawing.Point(8, 48);
			this.ControlList.Name = "ControlList";
			this.ControlList.Size = new System.Drawing.Size(280, 169);
			this.ControlList.TabIndex = 1;
			// 
			// OK_Button
			// 
			this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK_Button.Location = new System.Drawing.Point(136, 232);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.TabIndex = 2;
			this.OK_Button.Text = "OK";
			this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
			// 
			// _CancelButton
			// 
			this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Location = new System.Drawing.Point(216, 232);
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.TabIndex = 3;
			this._CancelButton.Text = "Cancel";
			this._CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// ControlsSelectionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 266);
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this.OK_Button);
			this.Controls.Add(this.ControlList);
			this.Controls.Add(this.InstructionLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ControlsSelectionDialog";
			this.Text = "ControlsSelectionDialog";
			this.ResumeLayout(false);

		}
		#endregion

		private void OK_Button_Click(object sender, System.EventArgs e)
		{
			// clear out the arraylist that we are given
			_collection.Clear();

			foreach(string item in ControlList.CheckedItems)
			{
				// The checked items are component names, so each one is looked up by name in the
				// container's Components to get the component back.
				_collection.Add(_sourceComponent.Site.Container.Components[item]);
			}

			this.Close();

		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
