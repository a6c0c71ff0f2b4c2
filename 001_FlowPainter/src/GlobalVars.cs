namespace FlowPainter
{
	/// <summary>
	/// Shared lists for the drop-down editors; a null list means there is nothing to offer.
	/// </summary>
	internal class GlobalVars
	{
		internal static string[] remoteServers;
		internal static string[] workflows;
		internal static string[] maps; 
	
		public GlobalVars()
		{
		}

	}
}
