/*
 * Lets the property grid pick a map name for a CreateExternalWorkflowTask from a list built from
 * GlobalVars.maps. EditValue hosts an ExternalWflAttributeToDropDownForPropertyGrid in the editor
 * service's drop-down, which closes on a selection change or Enter. It returns the control's text
 * as a string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	public class ExternalWflMapUITypeEditor:UITypeEditor
	{
		private	System.Windows.Forms.Design.IWindowsFormsEditorService service;
		public	override object EditValue( ITypeDescriptorContext context, 
			IServiceProvider provider, object value ) 
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				//get the item selected in the server combo
				service = ( System.Windows.Forms.Design.IWindowsFormsEditorService )
					provider.GetService( typeof( System.Windows.Forms.Design.
										  IWindowsFormsEditorService ) );
				if ( service != null ) 
				{
					// The edited object must be a CreateExternalWorkflowTask.
					CreateExternalWorkflowTask ecTask = (CreateExternalWorkflowTask)context.Instance;

					ExternalWflAttributeToDropDownForPropertyGrid ctl =
						new ExternalWflAttributeToDropDownForPropertyGrid( service, GlobalVars.maps );

					if( value != null )
					{
						// A current value missing from the list is appended so it can still be
						// shown as selected, for example when GlobalVars.maps is null.
						if( !ctl.Items.Contains( value.ToString() ) ) 
							ctl.Items.Add( value.ToString() );
						ctl.SelectedItem = value.ToString();
					}

					service.DropDownControl( ctl );

					// Text is read, so a name typed into the simple combo box's edit field is
					// returned as well as a picked item.
					value = ctl.Text;
					ctl.Dispose();

				}
			} 
			return value;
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
