using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ALRARO.Workflow;

namespace FlowPainter
{
	/// <summary>
	/// List of the workflow objects of one type, for use by a property grid. Picking an item
	/// closes the drop-down.
	/// </summary>
	public class ObjectSelectorForPropertyGrid:ListBox
	{
		private IWindowsFormsEditorService _editorService;
		private ObjectType _type;

		public ObjectSelectorForPropertyGrid(IWindowsFormsEditorService editorService)
		{
			_editorService=editorService;
		}

		/// <summary>
		/// Setting the type fills the list with the configured objects of that type.
		/// </summary>
		public ObjectType Type
		{
			get
			{
				return _type;
			}

			set
			{
				_type=value;
				Items.Clear();
				if (_type==ObjectType.Role)
				{
					foreach (Role role in Roles.GetRoles())
						Items.Add(role);
				}
			}
		}

		protected override void OnSelectedValueChanged(EventArgs e)
		{
			_editorService.CloseDropDown();
			base.OnSelectedValueChanged(e);
		}
	}
}
