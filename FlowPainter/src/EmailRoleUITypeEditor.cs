/*
 * Lets the property grid pick a role for an EmailTask from a drop-down. GetEditStyle reports
 * DropDown when there is an edited object. EditValue hosts an ObjectSelectorForPropertyGrid,
 * limited to roles and seeded with the current value, inside the editor service's drop-down.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	internal class EmailRoleUITypeEditor:UITypeEditor
	{
		private	System.Windows.Forms.Design.IWindowsFormsEditorService service;
		public	override object EditValue( ITypeDescriptorContext context, 
			IServiceProvider provider, object Value ) 
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				service = ( System.Windows.Forms.Design.IWindowsFormsEditorService )
					provider.GetService( typeof( System.Windows.Forms.Design.
					IWindowsFormsEditorService ) );
				if ( service != null ) 
				{
					EmailTask _task = ( EmailTask )context.Instance;
					ObjectSelectorForPropertyGrid ctl=new ObjectSelectorForPropertyGrid(service);
					ctl.Type=ALRARO.Workflow.ObjectType.Role;
					ctl.SelectedItem=Value;
					// DropDownControl blocks until the drop-down closes, so SelectedItem is read
					// after the pick or dismissal. Without an editor service, the incoming value
					// is returned unchanged.
					service.DropDownControl( ctl );
					Value=ctl.SelectedItem;
					ctl.Dispose();
				}
			} 
			return Value;
		}

		/// <summary>
		/// Overriden method to indicate tha we are using an edit style.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if( context != null && context.Instance != null )
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}		
		
	}
}
