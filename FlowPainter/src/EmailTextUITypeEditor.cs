/*
 * Edits an EmailTask's subject and body in a modal EmailEditor dialog. EditValue copies the
 * current EmailText into the dialog and copies the dialog's fields back after it closes. It then
 * writes them into the task through its Text property and returns the same EmailText.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	internal class EmailTextUITypeEditor:UITypeEditor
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
					EmailTask _task = context.Instance as EmailTask;
					EmailEditor es = new EmailEditor();
					// Value must be an EmailText and the instance an EmailTask. Otherwise the as
					// casts give null and the member access that follows throws.
					EmailText text=Value as EmailText;
					es.Subject=text.Subject;
					es.EmailText=text.Text;
					es.ShowDialog();
					text.Subject=es.Subject;
					text.Text=es.EmailText;
					es.Dispose();
					_task.Text=text;
					Value=text;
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
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}				
	}
}
