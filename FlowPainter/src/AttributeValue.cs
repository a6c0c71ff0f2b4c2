using System;

namespace FlowPainter
{
	/// <summary>
	/// A reference to one of the workflow's attributes; its result is the attribute's name.
	/// </summary>
	[Serializable]
	public class AttributeValue:Value
	{
		[field:NonSerialized]
		public event FlowPainterObject.ItemDeleted ItemDeletedEvent;

		public AttributeValue(string name)
		{
			Result=name;
		}

		/// <summary>
		/// Called when the attribute is deleted from the workflow, so that the tasks referring to
		/// it can reset those values.
		/// </summary>
		internal void Delete()
		{
			if (ItemDeletedEvent!=null)
			{
				ItemDeletedEvent(this);
			}
		}
	}
}
