namespace FlowPainter
{
	/// <summary>
	/// Declares what the painter's objects use to tell that an item was deleted.
	/// </summary>
	public abstract class FlowPainterObject
	{
		public delegate void ItemDeleted(object sender);
	}
}
