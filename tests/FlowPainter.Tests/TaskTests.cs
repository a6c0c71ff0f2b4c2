/*
 * Holds shared fixtures and round-trip and validation tests for the task types. ConfiguredTasks
 * builds one task of each kind with known values, and AssertConfigured checks those values by
 * position. RoundTrip writes a task to XML and loads it into a fresh instance of the same type.
 * MainFormTests reuses the two fixtures, so both classes read and change the same static state in
 * GlobalVars, ValidationEntries and Roles.
 */
using System.IO;
using System.Xml;
using ALRARO.Workflow;
using FlowPainter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace FlowPainter.Tests
{
	public class TaskTests
	{
		/// <summary>
		/// Wraps a fixed string as a PrimitiveValue; the assertions read it back through ToString.
		/// </summary>
		internal static PrimitiveValue Literal(string text)
		{
			PrimitiveValue value=new PrimitiveValue();
			value.Result=text;
			return value;
		}

		/// <summary>
		/// One task of each kind with every property set; the email's address refers to customer.
		/// </summary>
		internal static CustomTask[] ConfiguredTasks(AttributeValue customer)
		{
			CreateDocumentTask document=new CreateDocumentTask();
			document.Name="Offer";
			document.DocumentType=CreateDocumentTask.DocTypeEnum.PDF;
			document.Attach=false;
			document.TemplatePath=Literal("offer.dot");
			document.OutputPath=Literal("out");
			document.Description=Literal("The offer");

			CreateExternalWorkflowTask external=new CreateExternalWorkflowTask();
			external.Server="Head Office";
			external.Workflow="Invoice Approval";
			external.CopyAttachments=true;
			external.DataMapper.FileName="map.dll";
			external.DataMapper.AssemblyName="Map";
			external.DataMapper.ClassName="Map.Mapper";

			EmailTask email=new EmailTask();
			email.Address=customer;
			email.Sender=Literal("office@example.com");
			EmailText text=new EmailText();
			text.Subject="Your offer";
			text.Text="Attached.";
			email.Text=text;
			// The role is taken from the Roles registry by name, so AssertConfigured's check for
			// "Clerk" relies on that role being found.
			email.Role=Roles.GetRoles().ItemByName("Clerk");

			SQLTask sql=new SQLTask();
			sql.Script.Server=Literal("db01");
			sql.Script.Database=Literal("sales");
			sql.Script.User=Literal("painter");
			sql.Script.Password=Literal("secret");
			sql.Script.ConnectionString="Data Source=db01";
			sql.Script.Script="select 1";

			ScriptTask script=new ScriptTask();
			script.Script="total = 1";

			return new CustomTask[]{document,external,email,sql,script};
		}

		/// <summary>
		/// Expects the order ConfiguredTasks returns: document, external workflow, email, SQL,
		/// script. CopyData is never set there, so it is expected to stay false.
		/// </summary>
		internal static void AssertConfigured(CustomTask[] tasks)
		{
			CreateDocumentTask document=Assert.IsType<CreateDocumentTask>(tasks[0]);
			Assert.Equal("Offer",document.Name);
			Assert.Equal(CreateDocumentTask.DocTypeEnum.PDF,document.DocumentType);
			Assert.False(document.Attach);
			Assert.Equal("offer.dot",document.TemplatePath.ToString());
			Assert.Equal("out",document.OutputPath.ToString());
			Assert.Equal("The offer",document.Description.ToString());

			CreateExternalWorkflowTask external=Assert.IsType<CreateExternalWorkflowTask>(tasks[1]);
			Assert.Equal("Head Office",external.Server);
			Assert.Equal("Invoice Approval",external.Workflow);
			Assert.True(external.CopyAttachments);
			Assert.False(external.CopyData);
			Assert.Equal("map.dll",external.DataMapper.FileName);
			Assert.Equal("Map",external.DataMapper.AssemblyName);
			Assert.Equal("Map.Mapper",external.DataMapper.ClassName);

			EmailTask email=Assert.IsType<EmailTask>(tasks[2]);
			// The address must come back as an AttributeValue, not flattened to a literal, or the
			// link to the attribute would be lost.
			Assert.IsType<AttributeValue>(email.Address);
			Assert.Equal("Customer",email.Address.ToString());
			Assert.IsType<PrimitiveValue>(email.Sender);
			Assert.Equal("office@example.com",email.Sender.ToString());
			Assert.Equal("Your offer",email.Text.Subject);
			Assert.Equal("Attached.",email.Text.Text);
			Assert.Equal("Clerk",email.Role.Name);

			SQLTask sql=Assert.IsType<SQLTask>(tasks[3]);
			Assert.Equal("db01",sql.Script.Server.ToString());
			Assert.Equal("sales",sql.Script.Database.ToString());
			Assert.Equal("painter",sql.Script.User.ToString());
			Assert.Equal("secret",sql.Script.Password.ToString());
			Assert.Equal("Data Source=db01",sql.Script.ConnectionString);
			Assert.Equal("select 1",sql.Script.Script);

			ScriptTask script=Assert.IsType<ScriptTask>(tasks[4]);
			Assert.Equal("total = 1",script.Script);
		}

		private static CustomTask RoundTrip(CustomTask task)
		{
			StringWriter text=new StringWriter();
			XmlTextWriter writer=new XmlTextWriter(text);
			// SerializeToXML takes the writer by reference. Flush pushes any buffered output into
			// the StringWriter before its text is parsed.
			task.SerializeToXML(ref writer);
			writer.Flush();
			XmlDocument doc=new XmlDocument();
			doc.LoadXml(text.ToString());
			// Activator builds a blank instance of the same concrete type through its
			// parameterless constructor, so every asserted value must be restored by LoadFromXML
			// itself.
			CustomTask loaded=(CustomTask)System.Activator.CreateInstance(task.GetType());
			loaded.LoadFromXML(doc.DocumentElement);
			return loaded;
		}

		[Fact]
		public void EachTaskLoadsBackWhatItSaved()
		{
			// Starts with no registered attributes, so what another test left in GlobalVars cannot
			// affect how the email address loads.
			GlobalVars.attributes.Clear();
			CustomTask[] tasks=ConfiguredTasks(new AttributeValue("Customer"));
			for (int i=0;i<tasks.Length;i++)
				tasks[i]=RoundTrip(tasks[i]);
			AssertConfigured(tasks);
		}

		[Fact]
		public void EmailNeedsASenderAndAnAddressOrARole()
		{
			// Validate appends to this shared list, so it is cleared before each call and each
			// count covers that call only.
			ValidationEntries entries=ValidationEntries.GetValidationEntries();
			EmailTask email=new EmailTask();
			entries.Clear();
			email.Validate();
			// An empty email task yields two errors in order: sender first, then address or role.
			// The second names the task as its source.
			Assert.Equal(2,entries.Count);
			Assert.Equal("The email task must have a sender.",entries[0].Message);
			Assert.Equal("The email task must have an address or a role.",entries[1].Message);
			Assert.Same(email,entries[1].Source);

			email.Sender=Literal("office@example.com");
			email.Address=Literal("customer@example.com");
			entries.Clear();
			email.Validate();
			Assert.Empty(entries);

			// A configured role stands in for the address; clearing the role brings the error back.
			email.Address=Literal("");
			email.Role=Roles.GetRoles().ItemByName("Manager");
			entries.Clear();
			email.Validate();
			Assert.Empty(entries);
			email.Role=null;
			entries.Clear();
			email.Validate();
			Assert.Single(entries);
		}

		[Fact]
		public void ATaskWithoutItsComponentIsAnError()
		{
			ScriptTask script=new ScriptTask();
			// A blank class name leaves the script task without its component, and the first entry
			// recorded must be an error.
			script.Component.ClassName="";
			ValidationEntries.GetValidationEntries().Clear();
			script.Validate();
			Assert.Equal(ValidationEntry.SeverityEnum.Error,ValidationEntries.GetValidationEntries()[0].Severity);
		}
	}
}
