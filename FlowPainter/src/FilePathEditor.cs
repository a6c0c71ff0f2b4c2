/*
 * Asks for one file path in a text field, with a Browse button that fills the field from a file
 * dialog; after the dialog closes, the caller checks Cancelled and reads FilePath.
 */
using System;
using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Asks for a file path, typed or picked with Browse.
	/// </summary>
	internal class FilePathEditor:EditorDialog
	{
		private TextBox _path;

		public FilePathEditor(string path):base("File Path")
		{
			_path=AddTextBox("File path:",path,false);
			ClientSize=new System.Drawing.Size(480,80);
			AddButton("Browse...",new EventHandler(browse_Click));
		}

		public string FilePath
		{
			get
			{
				return _path.Text;
			}
		}

		public bool Cancelled
		{
			get
			{
				// Any close other than OK counts as cancelled, including Cancel, Escape and the
				// window's close box.
				return DialogResult!=DialogResult.OK;
			}
		}

		private void browse_Click(object sender,EventArgs e)
		{
			OpenFileDialog dialog=new OpenFileDialog();
			// The file dialog starts at the typed path, and cancelling it leaves the typed text as
			// it was.
			dialog.FileName=_path.Text;
			if (dialog.ShowDialog(this)==DialogResult.OK)
				_path.Text=dialog.FileName;
		}
	}
}
