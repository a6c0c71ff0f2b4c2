namespace FlowPainter
{
	/// <summary>
	/// Edits an email's subject and body; both change only when the dialog is closed with OK.
	/// </summary>
	internal class EmailEditor:EditorDialog
	{
		private System.Windows.Forms.TextBox _subjectBox;
		private System.Windows.Forms.TextBox _textBox;
		private string _subject;
		private string _text;

		public EmailEditor():base("Email")
		{
			_subjectBox=AddTextBox("Subject:","",false);
			_textBox=AddTextBox("Text:","",true);
		}

		public string Subject
		{
			get
			{
				return _subject;
			}

			set
			{
				_subject=value;
				_subjectBox.Text=value;
			}
		}

		public string EmailText
		{
			get
			{
				return _text;
			}

			set
			{
				_text=value;
				_textBox.Text=value;
			}
		}

		protected override void Apply()
		{
			_subject=_subjectBox.Text;
			_text=_textBox.Text;
		}
	}
}
