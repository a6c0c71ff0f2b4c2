/*
 * Edits a file path in a modal FilePathEditor dialog from the property grid. EditValue opens the
 * dialog on the current path and returns the dialog's FilePath. If the user cancelled, the old
 * value comes back.
 */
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
					// An unset value seeds the dialog with an empty path.
					FilePathEditor frmFilePath = new FilePathEditor(Convert.ToString(Value));
					frmFilePath.ShowDialog();
					// On cancel, Value keeps what came in, so an unset path stays null rather than
					// the empty string the dialog was seeded with.
					if (!frmFilePath.Cancelled)
					{
						Value = frmFilePath.FilePath;
					}
					frmFilePath.Dispose();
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
