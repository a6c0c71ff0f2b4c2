using System;

namespace FlowPainter
{
	/// <summary>
	/// The runtime component that the workflow engine loads: its file, assembly and class.
	/// </summary>
	[Serializable]
	public class Component
	{
		private string _fileName;
		private string _assemblyName;
		private string _className;

		public string FileName
		{
			get
			{
				return _fileName;
			}

			set
			{
				_fileName=value;
			}
		}

		public string AssemblyName
		{
			get
			{
				return _assemblyName;
			}

			set
			{
				_assemblyName=value;
			}
		}

		public string ClassName
		{
			get
			{
				return _className;
			}

			set
			{
				_className=value;
			}
		}
	}
}
