/*
 * Edits a CreateExternalWorkflowTask's data mapper in a modal dialog from the property grid.
 * GetEditStyle reports Modal only when there is an edited object. EditValue opens
 * DataMapperEditorForm on the task's DataMapper, passing it by ref, and then returns whatever the
 * task's DataMapper holds afterward.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	internal class DataMapperUITypeEditor:UITypeEditor
	{
		private	System.Windows.Forms.Design.IWindowsFormsEditorService service;
		public	override object EditValue( ITypeDescriptorContext context, 
			IServiceProvider provider, object Value ) 
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				service= (System.Windows.Forms.Design.IWindowsFormsEditorService)
					provider.GetService( typeof(System.Windows.Forms.Design.
					IWindowsFormsEditorService ) );
				if ( service != null ) 
				{
					// The cast throws InvalidCastException when the edited object is not a
					// CreateExternalWorkflowTask.
					CreateExternalWorkflowTask ecTask=(CreateExternalWorkflowTask)context.Instance;
					DataMapperEditorForm es = new DataMapperEditorForm();
					Component obj=ecTask.DataMapper;
					es.ShowDialog(ref obj);
					es.Dispose();
					Value=ecTask.DataMapper;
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
