using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Edits a data-mapper component's file, assembly and class names.
	/// </summary>
	internal class DataMapperEditorForm:EditorDialog
	{
		private TextBox _fileName;
		private TextBox _assemblyName;
		private TextBox _className;

		public DataMapperEditorForm():base("Data Mapper")
		{
			_fileName=AddTextBox("File name:","",false);
			_assemblyName=AddTextBox("Assembly name:","",false);
			_className=AddTextBox("Class name:","",false);
			ClientSize=new System.Drawing.Size(480,130);
		}

		/// <summary>
		/// Shows the component and, on OK, writes the names into that same component.
		/// </summary>
		public DialogResult ShowDialog(ref Component component)
		{
			_fileName.Text=component.FileName;
			_assemblyName.Text=component.AssemblyName;
			_className.Text=component.ClassName;
			DialogResult result=ShowDialog();
			if (result==DialogResult.OK)
			{
				component.FileName=_fileName.Text;
				component.AssemblyName=_assemblyName.Text;
				component.ClassName=_className.Text;
			}
			return result;
		}
	}
}
