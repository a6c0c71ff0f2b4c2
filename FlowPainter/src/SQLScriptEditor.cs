/*
 * Edits an SQLScript through one text box per setting and, when the dialog is closed with OK,
 * writes them back into the same script object.
 */
using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Edits an SQLScript in place when the dialog is closed with OK; each property set raises the
	/// script's ItemChangedEvent.
	/// </summary>
	internal class SQLScriptEditor:EditorDialog
	{
		private SQLScript _script;
		private TextBox _server;
		private TextBox _database;
		private TextBox _user;
		private TextBox _password;
		private TextBox _connectionString;
		private TextBox _scriptText;

		public SQLScriptEditor(SQLScript script):base("SQL Script")
		{
			_script=script;
			// The Value settings are shown through TextOf, so a missing value shows as empty and
			// an attribute reference shows as the attribute's name.
			_server=AddTextBox("Server:",TextOf(script.Server),false);
			_database=AddTextBox("Database:",TextOf(script.Database),false);
			_user=AddTextBox("User:",TextOf(script.User),false);
			_password=AddTextBox("Password:",TextOf(script.Password),false);
			// The mask hides only what the box displays; Apply still reads the full text.
			_password.PasswordChar='*';
			_connectionString=AddTextBox("Connection string:",script.ConnectionString,false);
			_scriptText=AddTextBox("Script:",script.Script,true);
		}

		private static string TextOf(Value value)
		{
			return value==null?"":value.ToString();
		}

		private static PrimitiveValue Literal(string text)
		{
			PrimitiveValue value=new PrimitiveValue();
			value.Result=text;
			return value;
		}

		protected override void Apply()
		{
			// Every Value setting becomes a new literal, so a setting that referred to an
			// attribute is replaced by a literal holding that attribute's name.
			_script.Server=Literal(_server.Text);
			_script.Database=Literal(_database.Text);
			_script.User=Literal(_user.Text);
			_script.Password=Literal(_password.Text);
			_script.ConnectionString=_connectionString.Text;
			_script.Script=_scriptText.Text;
		}
	}
}
