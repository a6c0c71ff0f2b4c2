using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Xml;

namespace FlowPainter
{
	/// <summary>
	/// Base of the painter's custom tasks. A task keeps its settings in TaskAttributes, which is
	/// what is saved with the workflow and loaded back.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(CustomTask.PropertyHider))]
	public abstract class CustomTask
	{
		private string _name;
		private Component _component=new Component();
		private Hashtable _taskAttributes=new Hashtable();
		private Image _image;
		private Image _processedImage;

		/// <summary>
		/// Names of the properties that the property grid does not show.
		/// </summary>
		protected ArrayList _propertiesToHide=new ArrayList();

		/// <summary>
		/// The palette creates its items with isInPalette true and the workflow its tasks with
		/// false; both get the same settings.
		/// </summary>
		public CustomTask(bool isInPalette)
		{
		}

		#region Accessors
		[DescriptionAttribute("")]
		public string Name
		{
			get
			{
				return _name;
			}

			set
			{
				_name=value;
			}
		}

		/// <summary>
		/// The runtime component that the workflow engine loads for this task.
		/// </summary>
		public Component Component
		{
			get
			{
				return _component;
			}
		}

		/// <summary>
		/// Key to entry: null, a Value or a plain string.
		/// </summary>
		protected Hashtable TaskAttributes
		{
			get
			{
				return _taskAttributes;
			}
		}

		internal Image Image
		{
			get
			{
				return _image;
			}
		}

		internal Image ProcessedImage
		{
			get
			{
				return _processedImage;
			}
		}

		/// <summary>
		/// The assembly that holds the task's class; the workflow loader creates the task from it.
		/// </summary>
		protected abstract string AssemblyName
		{
			get;
		}
		#endregion

		protected void SetImage(string name)
		{
			_image=LoadImage(name);
		}

		protected void SetProcessedImage(string name)
		{
			_processedImage=LoadImage(name);
		}

		private static Image LoadImage(string name)
		{
			// The stream stays open for the image's lifetime, as GDI+ needs it.
			return Image.FromStream(typeof(CustomTask).Assembly.GetManifestResourceStream("FlowPainter.images."+name));
		}

		/// <summary>
		/// Writes one Task element: the class and assembly to create the task from, its name, its
		/// component and each non-null task attribute, marked as a literal or an attribute reference.
		/// </summary>
		public virtual void SerializeToXML(ref XmlTextWriter writer)
		{
			writer.WriteStartElement("Task");
			writer.WriteAttributeString("Class",GetType().FullName);
			writer.WriteAttributeString("Assembly",AssemblyName);
			writer.WriteAttributeString("Name",_name);
			writer.WriteStartElement("Component");
			writer.WriteAttributeString("FileName",_component.FileName);
			writer.WriteAttributeString("AssemblyName",_component.AssemblyName);
			writer.WriteAttributeString("ClassName",_component.ClassName);
			writer.WriteEndElement();
			foreach (DictionaryEntry entry in _taskAttributes)
			{
				if (entry.Value!=null)
				{
					writer.WriteStartElement("TaskAttribute");
					writer.WriteAttributeString("Key",entry.Key.ToString());
					writer.WriteAttributeString("IsLiteral",(!(entry.Value is AttributeValue)).ToString());
					writer.WriteString(entry.Value.ToString());
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads back what SerializeToXML wrote. An attribute reference becomes the workflow's
		/// attribute of that name where there is one, and is set through the task's property of the
		/// same name where there is one, so that the task follows the attribute's deletion.
		/// </summary>
		public virtual void LoadFromXML(XmlNode xmlNode)
		{
			_name=xmlNode.Attributes["Name"].Value;
			XmlNode component=xmlNode.SelectSingleNode("Component");
			_component.FileName=component.Attributes["FileName"].Value;
			_component.AssemblyName=component.Attributes["AssemblyName"].Value;
			_component.ClassName=component.Attributes["ClassName"].Value;
			foreach (XmlElement element in xmlNode.SelectNodes("TaskAttribute"))
			{
				string key=element.GetAttribute("Key");
				if (element.GetAttribute("IsLiteral")==bool.TrueString)
				{
					PrimitiveValue literal=new PrimitiveValue();
					literal.Result=element.InnerText;
					_taskAttributes[key]=literal;
					continue;
				}
				AttributeValue reference=GlobalVars.FindAttribute(element.InnerText);
				if (reference==null)
					reference=new AttributeValue(element.InnerText);
				PropertyInfo property=GetType().GetProperty(key);
				if (property!=null && property.CanWrite && property.PropertyType==typeof(Value))
					property.SetValue(this,reference,null);
				else
					_taskAttributes[key]=reference;
			}
		}

		/// <summary>
		/// Checks the task's own component; tasks add their rules on top.
		/// </summary>
		public virtual void Validate()
		{
			if (String.IsNullOrEmpty(_component.AssemblyName) || String.IsNullOrEmpty(_component.ClassName))
			{
				ValidationEntry _entry=new ValidationEntry("The task's component must have an assembly name and a class name.",ValidationEntry.SeverityEnum.Error,this);
				ValidationEntries.GetValidationEntries().Add(_entry);
			}
		}

		/// <summary>
		/// Leaves the task's _propertiesToHide out of the property grid.
		/// </summary>
		internal class PropertyHider:TypeConverter
		{
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,object value,Attribute[] attributes)
			{
				PropertyDescriptorCollection shown=new PropertyDescriptorCollection(null);
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value,attributes))
				{
					if (!((CustomTask)value)._propertiesToHide.Contains(property.Name))
						shown.Add(property);
				}
				return shown;
			}
		}
	}
}
