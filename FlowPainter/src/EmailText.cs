/*
 * Holds an email's subject and body text, both starting empty. ToString shows only the subject and
 * turns a null subject into an empty string.
 */
namespace FlowPainter
{
	public class EmailText
	{
		private string _subject;
		private string _text;

		public EmailText()
		{
			_subject="";
			_text="";
		}

		
		#region Accessors
		public string Subject
		{
			get
			{
				return _subject;
			}

			set
			{
				_subject=value;
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}

			set
			{
				_text=value;
			}
		}

		#endregion



		public override string ToString()
		{
			if (_subject==null)
				return "";
			return _subject;
		}

	}
}
