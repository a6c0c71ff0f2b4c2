using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace FlowPainter
{
	internal class FileDocumentFilePathUITypeEditor:UITypeEditor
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
					// Value must be non-null, since its string form seeds the dialog.
					FilePathEditor frmFilePath = new FilePathEditor(Value.ToString());
					frmFilePath.ShowDialog();
					// On cancel the old value is returned unchanged.
					if (!frmFilePath.Cancelled)
					{
						Value = frmFilePath.FilePath;
					}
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
