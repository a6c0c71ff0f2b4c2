using System;

namespace FlowPainter
{
	/// <summary>
	/// A task attribute's value: a literal (PrimitiveValue) or a reference to one of the workflow's
	/// attributes (AttributeValue).
	/// </summary>
	[Serializable]
	public abstract class Value
	{
		private object _result;

		public object Result
		{
			get
			{
				return _result;
			}

			set
			{
				_result=value;
			}
		}

		/// <summary>
		/// The property grid shows the result's text, and a null result shows as empty.
		/// </summary>
		public override string ToString()
		{
			if (_result==null)
				return "";
			return _result.ToString();
		}
	}
}
