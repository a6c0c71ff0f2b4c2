using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	public class ExternalWflWorkflowUITypeEditor:UITypeEditor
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
					// The edited object must be a CreateExternalWorkflowTask, and its Server picks
					// the remote server.
					CreateExternalWorkflowTask ecTask = (CreateExternalWorkflowTask)context.Instance;
					string svrName = ecTask.Server;

					//get the corresponding remote server info
					ALRARO.Workflow.Configuration.RemoteServer rs=null;
					foreach (ALRARO.Workflow.Configuration.RemoteServer server in ALRARO.Workflow.Configuration.RemoteServers.GetInstance())
					{
						if (server.RemoteServerDesc==svrName)
						{
							rs=server;
							break;
						}
					}
					// The shared workflow list takes the matching server's workflows; when no
					// configured server matches the description, it is cleared, so the drop-down
					// shows only the current value, if any.
					if (rs==null)
						GlobalVars.workflows=null;
					else
						GlobalVars.workflows=rs.Workflows;
					ExternalWflAttributeToDropDownForPropertyGrid ctl =
						new ExternalWflAttributeToDropDownForPropertyGrid( service, GlobalVars.workflows );

					if( value != null )
					{
						if( !ctl.Items.Contains( value.ToString() ) ) 
							ctl.Items.Add( value.ToString() );
						ctl.SelectedItem = value.ToString();
					}

					service.DropDownControl( ctl );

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
