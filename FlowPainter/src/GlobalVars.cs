using System.Collections;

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
		// The current workflow's attributes (AttributeValue), kept by the main window.
		internal static ArrayList attributes=new ArrayList();
	
		public GlobalVars()
		{
		}

		/// <summary>
		/// The workflow's attribute of that name, or null.
		/// </summary>
		internal static AttributeValue FindAttribute(string name)
		{
			foreach (AttributeValue attribute in attributes)
			{
				if (attribute.ToString()==name)
					return attribute;
			}
			return null;
		}

	}
}
