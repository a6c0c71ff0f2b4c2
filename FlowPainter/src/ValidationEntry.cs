namespace FlowPainter
{
	/// <summary>
	/// One finding of a task's Validate, with the object it came from.
	/// </summary>
	public class ValidationEntry
	{
		public enum SeverityEnum
		{
			Error
		}

		private string _message;
		private SeverityEnum _severity;
		private object _source;

		public ValidationEntry(string message,SeverityEnum severity,object source)
		{
			_message=message;
			_severity=severity;
			_source=source;
		}

		public string Message
		{
			get
			{
				return _message;
			}
		}

		public SeverityEnum Severity
		{
			get
			{
				return _severity;
			}
		}

		public object Source
		{
			get
			{
				return _source;
			}
		}
	}
}
