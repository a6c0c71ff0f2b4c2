// Stand-in for the workflow server's library ALRARO.Workflow: the remote servers configured in
// WorkflowServer.xml, each with the names of the workflows it holds.
using System.Collections;
using System.Xml;

namespace ALRARO.Workflow.Configuration
{
	public class RemoteServer
	{
		private string _desc;
		private string[] _workflows;

		public RemoteServer(string desc,string[] workflows)
		{
			_desc=desc;
			_workflows=workflows;
		}

		public string RemoteServerDesc
		{
			get { return _desc; }
		}

		public string[] Workflows
		{
			get { return _workflows; }
		}
	}

	public class RemoteServers:IEnumerable
	{
		private static RemoteServers _instance;
		private ArrayList _items=new ArrayList();

		public static RemoteServers GetInstance()
		{
			if (_instance==null)
			{
				_instance=new RemoteServers();
				foreach (XmlElement e in StandInData.Select("/Configuration/RemoteServers/RemoteServer"))
				{
					XmlNodeList flows=e.SelectNodes("Workflow");
					string[] names=new string[flows.Count];
					for (int i=0;i<names.Length;i++)
						names[i]=((XmlElement)flows[i]).GetAttribute("Name");
					_instance._items.Add(new RemoteServer(e.GetAttribute("Desc"),names));
				}
			}
			return _instance;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
