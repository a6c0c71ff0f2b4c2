using System;

namespace FlowPainter
{
	/// <summary>
	/// A literal value, typed in the designer or set by the task itself.
	/// </summary>
	[Serializable]
	public class PrimitiveValue:Value
	{
	}
}
