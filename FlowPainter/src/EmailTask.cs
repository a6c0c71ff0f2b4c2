using System;
using System.Collections;
using System.Xml.Serialization;
using ALRARO.Workflow;
using FlowPainter;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// This task holds all of the information for an email task.
	/// </summary>
	[Serializable]
	internal class EmailTask : CustomTask
	{
		#region Constructors
		/// <summary>
		/// Creates the EmailTask wihtout being in the palette.
		/// </summary>
		public EmailTask() : this(false)
		{
		}

		/// <summary>
		/// Constructor for EmailTask.
		/// </summary>
		/// <param name="isInPalette"> A palette item is created so that there 
		/// will not be a null reference.</param>
		public EmailTask(bool isInPalette) : base(isInPalette)
		{
			// Initialize the task name.
			Name = "Create Email";
			SetImage("email.png");
			SetProcessedImage("email_processed.png");

			// Hide these properties from the propertygrid.
			this._propertiesToHide.Add("Component");

			// Depending on which component you create you can modify the dll name and the class name.
			// Only modify dll and class names.
			this.Component.AssemblyName = "CustomTaskRuntime";
			this.Component.ClassName="ALRARO.Workflow.Emailer";

			// Every key starts with an empty PrimitiveValue, so the getters below always find an
			// entry for each key.
			TaskAttributes.Add("Address", new PrimitiveValue());
			TaskAttributes.Add("Sender", new PrimitiveValue());
			TaskAttributes.Add("Text", new PrimitiveValue());
			TaskAttributes.Add("Subject", new PrimitiveValue());
			TaskAttributes.Add("RoleName", new PrimitiveValue());
		}
		#endregion

		#region Accessors

		[EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor),typeof(UITypeEditor))]
		[DescriptionAttribute("")]
		public Value Address
		{
			get
			{
				return (Value)TaskAttributes["Address"];
			}
			set
			{
				// Subscribing to deletion means that when the referenced attribute is removed,
				// every key pointing at it is reset to an empty primitive value.
				if (value is AttributeValue)
				{
					((AttributeValue)value).ItemDeletedEvent+=new FlowPainterObject.ItemDeleted(EmailTask_ItemDeletedEvent);
				}
				TaskAttributes["Address"]=value;
			}
		}


		[EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor),typeof(UITypeEditor))]
		[DescriptionAttribute("")]
		public Value Sender
		{
			get
			{
				return (Value)TaskAttributes["Sender"];
			}
			set
			{
				if (value is AttributeValue)
				{
					((AttributeValue)value).ItemDeletedEvent+=new FlowPainterObject.ItemDeleted(EmailTask_ItemDeletedEvent);
				}
				TaskAttributes["Sender"]=value;
			}
		}

		[EditorAttribute(typeof(EmailTextUITypeEditor),typeof(UITypeEditor))]
		[DescriptionAttribute("")]
		public EmailText Text
		{
			// Each read builds a new EmailText, so changing its fields alone does not change the
			// task; only assigning Text back stores them.
			get
			{
				EmailText text=new EmailText();
				if ((TaskAttributes["Subject"]!=null)&&(((Value)TaskAttributes["Subject"]).Result!=null))
				{
					text.Subject=((Value)TaskAttributes["Subject"]).Result.ToString();
				}
				if ((TaskAttributes["Text"]!=null)&&(((Value)TaskAttributes["Text"]).Result!=null))
				{
					text.Text=((Value)TaskAttributes["Text"]).Result.ToString();
				}

				return text;
			}
			set
			{
				// A null assignment is ignored, and a null subject or body is stored as an empty
				// string.
				if (value!=null)
				{
					if (value.Text==null)
					{
						value.Text="";
					}

					PrimitiveValue val = new PrimitiveValue();
					val.Result=value.Text;
					TaskAttributes["Text"]=val;

					if (value.Subject==null)
					{
						value.Subject="";
					}

					PrimitiveValue val2 = new PrimitiveValue();
					val2.Result=value.Subject;
					TaskAttributes["Subject"]=val2;
				}
			}
		}

		[EditorAttribute(typeof(EmailRoleUITypeEditor),typeof(UITypeEditor))]
		[DescriptionAttribute("")]
		public Role Role
		{
			get
			{
				Role role=null;
				// The role is looked up by name on every read, so a name no longer among the roles
				// gives null.
				if ((TaskAttributes["RoleName"]!=null)&&(((Value)TaskAttributes["RoleName"]).Result!=null))
				{
					string _str=((Value)TaskAttributes["RoleName"]).Result.ToString();
					role=Roles.GetRoles().ItemByName(_str);
				}
				return role;
			}
			set
			{
				if (value!=null)
				{
					PrimitiveValue val = new PrimitiveValue();
					val.Result=value.Name;	
					TaskAttributes["RoleName"]=val;
				}
				else
				{
					TaskAttributes["RoleName"]=new PrimitiveValue();
				}
			}
		}
		#endregion

		/// <summary>
		/// Used to dynamically add properties.
		/// </summary>
		protected override string AssemblyName
		{
			get
			{
				// The name of the executing assembly, which is the assembly holding this task.
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			}
		}

		#region Validate
		///<summary>Validate all of your properties, and this component.</summary>
		public override void Validate()
		{
			base.Validate();

			// A sender is always required, while the address may be empty only when a role
			// resolves by name.
			if (this.Sender.Result==null || this.Sender.Result.ToString()=="")
			{
				ValidationEntry _entry=new ValidationEntry("The email task must have a sender.",ValidationEntry.SeverityEnum.Error,this);
				ValidationEntries.GetValidationEntries().Add(_entry);
			}

			if (this.Address.Result==null || this.Address.Result.ToString()=="")
			{
				if (this.Role==null)
				{
					ValidationEntry _entry=new ValidationEntry("The email task must have an address or a role.",ValidationEntry.SeverityEnum.Error,this);
					ValidationEntries.GetValidationEntries().Add(_entry);
				}
			}
		}
		#endregion
		private void EmailTask_ItemDeletedEvent(object sender)
		{
			AttributeValue attr=(AttributeValue)sender;
			PrimitiveValue val=new PrimitiveValue();
			// We have to iterate through twice because we can't modify it while
			// enumerating.
			System.Collections.ArrayList arr=new System.Collections.ArrayList();
			foreach (object key in TaskAttributes.Keys)
			{
				object obj=TaskAttributes[key];
				if (obj is AttributeValue)
				{
					if (((AttributeValue)obj).Equals(attr))
					{
						arr.Add(key);
					}
				}
			}
			foreach (object key in arr)
			{
				// All matching keys get the same empty value instance.
				TaskAttributes[key]=val;
			}
		}
	}

}
