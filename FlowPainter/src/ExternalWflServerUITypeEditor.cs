/*
 * Lets the property grid pick a remote server from a drop-down of the configured remote servers'
 * descriptions. Each EditValue call rebuilds the shared GlobalVars.remoteServers array from
 * RemoteServers.GetInstance(). It then hosts an ExternalWflAttributeToDropDownForPropertyGrid in
 * the editor service's drop-down and returns its text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	public class ExternalWflServerUITypeEditor:UITypeEditor
	{
		private	System.Windows.Forms.Design.IWindowsFormsEditorService service;
		public	override object EditValue( ITypeDescriptorContext context, 
			IServiceProvider provider, object value ) 
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				int i=0;

				//loop through remote servers to create string array
				int rsCount=ALRARO.Workflow.Configuration.RemoteServers.GetInstance().Count;
				// The array is sized from Count before the loop fills it by index. With three
				// configured servers, slots 0 to 2 get their descriptions in enumeration order. It
				// is rebuilt even when no editor service is found.
				GlobalVars.remoteServers = new string[rsCount];
				foreach (ALRARO.Workflow.Configuration.RemoteServer server in ALRARO.Workflow.Configuration.RemoteServers.GetInstance())
				{
					GlobalVars.remoteServers[i]=server.RemoteServerDesc;
					i++;
				}
		
				service = ( System.Windows.Forms.Design.IWindowsFormsEditorService )
					provider.GetService( typeof( System.Windows.Forms.Design.
					IWindowsFormsEditorService ) );

				if ( service != null )
				{
					ExternalWflAttributeToDropDownForPropertyGrid ctl =
						new ExternalWflAttributeToDropDownForPropertyGrid( service, GlobalVars.remoteServers );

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
