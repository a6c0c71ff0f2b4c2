// Stand-in for the workflow server's library ALRARO.Workflow, which this program does not include:
// its data comes from WorkflowServer.xml, copied beside the program.
using System;
using System.IO;
using System.Xml;

namespace ALRARO.Workflow
{
	internal class StandInData
	{
		internal static XmlNodeList Select(string xpath)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"WorkflowServer.xml"));
			return doc.SelectNodes(xpath);
		}
	}
}
