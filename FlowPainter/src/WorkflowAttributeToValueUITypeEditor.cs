using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	/// <summary>
	/// Drop-down for a Value property: offers the workflow's attributes and accepts typed text.
	/// </summary>
	internal class WorkflowAttributeToValueUITypeEditor:UITypeEditor
	{
		private	IWindowsFormsEditorService service;
		public	override object EditValue( ITypeDescriptorContext context, 
			IServiceProvider provider, object value ) 
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				service = ( IWindowsFormsEditorService )provider.GetService( typeof( IWindowsFormsEditorService ) );
				if ( service != null ) 
				{
					string[] names=new string[GlobalVars.attributes.Count];
					for (int i=0;i<names.Length;i++)
						names[i]=GlobalVars.attributes[i].ToString();
					ExternalWflAttributeToDropDownForPropertyGrid ctl =
						new ExternalWflAttributeToDropDownForPropertyGrid( service, names );
					// A null value shows as empty.
					ctl.Text = value == null ? "" : value.ToString();

					service.DropDownControl( ctl );

					// A workflow attribute's name gives that attribute; any other text is a literal.
					value = GlobalVars.FindAttribute( ctl.Text );
					if ( value == null )
					{
						PrimitiveValue literal = new PrimitiveValue();
						literal.Result = ctl.Text;
						value = literal;
					}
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
