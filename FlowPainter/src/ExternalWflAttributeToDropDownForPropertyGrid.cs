using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Combo box used to select an attribute that will go into a 
	/// workflowtask object.  This combo box is for use by a property grid.
	/// </summary>
	public class ExternalWflAttributeToDropDownForPropertyGrid:ExternalWflAttributeToDropDown
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _editorService;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The editor service is kept only to close the drop-down; the values fill the list through
		/// the base constructor.
		/// </summary>
		public ExternalWflAttributeToDropDownForPropertyGrid(System.Windows.Forms.Design.IWindowsFormsEditorService editorService,string[] val):base(val)
		{
			InitializeComponent();
			_editorService=editorService;
			// The list is shown inside the control: a list that pops up outside the drop-down
			// closes the drop-down under Mono before the pick is made.
			DropDownStyle=ComboBoxStyle.Simple;
			Height=120;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Choosing an item closes the drop-down at once, so a single click commits the pick back
		/// to the property grid.
		/// </summary>
		protected override void OnSelectedValueChanged(EventArgs e)
		{
			_editorService.CloseDropDown();
			base.OnSelectedValueChanged (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Enter also closes the drop-down, so a typed value can be committed without picking
			// from the list.
			if (e.KeyCode==Keys.Enter)
			{
				_editorService.CloseDropDown();
			}
			base.OnKeyDown (e);
		}
	}
}
