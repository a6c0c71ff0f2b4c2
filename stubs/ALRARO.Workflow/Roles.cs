// Stand-in for the workflow server's library ALRARO.Workflow: the roles configured in
// WorkflowServer.xml.
using System.Collections;
using System.Xml;

namespace ALRARO.Workflow
{
	public enum ObjectType
	{
		Role
	}

	public class Role
	{
		private string _name;

		public Role(string name)
		{
			_name=name;
		}

		public string Name
		{
			get { return _name; }
		}

		public override string ToString()
		{
			return _name;
		}
	}

	public class Roles:IEnumerable
	{
		private static Roles _roles;
		private ArrayList _items=new ArrayList();

		public static Roles GetRoles()
		{
			if (_roles==null)
			{
				_roles=new Roles();
				foreach (XmlElement e in StandInData.Select("/Configuration/Roles/Role"))
					_roles._items.Add(new Role(e.GetAttribute("Name")));
			}
			return _roles;
		}

		/// <summary>
		/// Gives null for a name that is not configured.
		/// </summary>
		public Role ItemByName(string name)
		{
			foreach (Role role in _items)
			{
				if (role.Name==name)
					return role;
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
