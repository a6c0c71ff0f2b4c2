using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Edits a ScriptTask's script, which is set on the task when the dialog is closed with OK.
	/// </summary>
	internal class ScriptEditor:EditorDialog
	{
		private ScriptTask _task;
		private TextBox _script;

		public ScriptEditor(ScriptTask task):base("Script")
		{
			_task=task;
			_script=AddTextBox("Script:",task.Script,true);
		}

		protected override void Apply()
		{
			_task.Script=_script.Text;
		}
	}
}
