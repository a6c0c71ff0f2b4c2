/*
 * Tests the property grid's drop-down editors without a grid. TestEditorService acts as both the
 * context and the service provider that EditValue receives. In DropDownControl it records the
 * texts of the items that the control offers and runs the test's pick in place of the user. The
 * expected roles and servers come from the WorkflowServer.xml that the stub reads.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ALRARO.Workflow;
using FlowPainter;
using Xunit;

namespace FlowPainter.Tests
{
	/// <summary>
	/// Stands where the property grid hands an editor its context and service: DropDownControl
	/// keeps what the control offers, then picks or types in it.
	/// </summary>
	internal class TestEditorService:ITypeDescriptorContext,IWindowsFormsEditorService
	{
		private object _instance;
		private Action<Control> _pick;
		/// <summary>
		/// The item texts of the last drop-down, in the order the control listed them.
		/// </summary>
		public string[] Offered;

		public TestEditorService(object instance,Action<Control> pick)
		{
			_instance=instance;
			_pick=pick;
		}

		public void DropDownControl(Control control)
		{
			// Only a ComboBox or a ListBox is accepted; any other control fails the cast.
			System.Collections.IList items=control is ComboBox?(System.Collections.IList)((ComboBox)control).Items:((ListBox)control).Items;
			Offered=items.Cast<object>().Select(item=>item.ToString()).ToArray();
			// The pick runs after the items are recorded, and what it sets is what the editor
			// reads once DropDownControl returns.
			_pick(control);
		}

		public object GetService(Type serviceType)
		{
			// Only the editor service is provided, so an editor asking for any other service gets
			// null.
			return serviceType==typeof(IWindowsFormsEditorService)?this:null;
		}

		public object Instance { get { return _instance; } }
		public IContainer Container { get { return null; } }
		public PropertyDescriptor PropertyDescriptor { get { return null; } }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }
		public void CloseDropDown() { }
		public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
	}

	public class EditorTests
	{
		[Fact]
		public void ServerDropDownOffersTheConfiguredServers()
		{
			TestEditorService service=new TestEditorService(new CreateExternalWorkflowTask(),c=>((ComboBox)c).SelectedItem="Branch Office");
			object server=new ExternalWflServerUITypeEditor().EditValue(service,service,null);
			Assert.Equal(new string[]{"Head Office","Branch Office"},service.Offered);
			Assert.Equal("Branch Office",server);
		}

		[Fact]
		public void WorkflowDropDownOffersTheChosenServersWorkflows()
		{
			CreateExternalWorkflowTask task=new CreateExternalWorkflowTask();
			task.Server="Head Office";
			TestEditorService service=new TestEditorService(task,c=>((ComboBox)c).SelectedItem="Purchase Order");
			Assert.Equal("Purchase Order",new ExternalWflWorkflowUITypeEditor().EditValue(service,service,"Old"));
			// The current value "Old" is offered after the server's workflows.
			Assert.Equal(new string[]{"Invoice Approval","Purchase Order","Old"},service.Offered);

			task.Server="Nowhere";
			new ExternalWflWorkflowUITypeEditor().EditValue(service,service,"Old");
			// A server that is not configured leaves only the current value to offer.
			Assert.Equal(new string[]{"Old"},service.Offered);
		}

		[Fact]
		public void ValueEditorGivesTheWorkflowAttributeOrALiteral()
		{
			// GlobalVars.attributes is shared and static, so it is cleared before and after the
			// test.
			GlobalVars.attributes.Clear();
			AttributeValue customer=new AttributeValue("Customer");
			GlobalVars.attributes.Add(customer);
			string typed="Customer";
			TestEditorService service=new TestEditorService(new EmailTask(),c=>c.Text=typed);
			WorkflowAttributeToValueUITypeEditor editor=new WorkflowAttributeToValueUITypeEditor();

			// Text that matches an attribute's name gives that same attribute object.
			Assert.Same(customer,editor.EditValue(service,service,null));
			Assert.Equal(new string[]{"Customer"},service.Offered);
			typed="boss@example.com";
			// Any other text gives a new literal, even though the old value was the attribute.
			Value literal=Assert.IsType<PrimitiveValue>(editor.EditValue(service,service,customer));
			Assert.Equal("boss@example.com",literal.Result);
			GlobalVars.attributes.Clear();
		}

		[Fact]
		public void FilePathEditorSetsAFirstPath()
		{
			// The file path dialog is modal, so the test acts on it from Application.Idle, which
			// runs inside the dialog's message loop: Controls[0] is the field table, the first one
			// EditorDialog adds, and closing with OK makes the editor read the typed path.
			EventHandler type=(sender,e)=>
			{
				foreach (FilePathEditor dialog in Application.OpenForms.OfType<FilePathEditor>().ToList())
				{
					dialog.Controls[0].Controls.OfType<TextBox>().First().Text=@"C:\Letters\Offer.doc";
					dialog.DialogResult=DialogResult.OK;
				}
			};
			Application.Idle+=type;
			TestEditorService service=new TestEditorService(new CreateDocumentTask(),null);
			try
			{
				Assert.Equal(@"C:\Letters\Offer.doc",new FileDocumentFilePathUITypeEditor().EditValue(service,service,null));
			}
			finally
			{
				// The handler is removed so that it cannot close the dialogs of later tests.
				Application.Idle-=type;
			}
		}

		[Fact]
		public void RoleSelectorGivesThePickedRole()
		{
			TestEditorService service=new TestEditorService(new EmailTask(),c=>((ListBox)c).SelectedIndex=2);
			Role role=Assert.IsType<Role>(new EmailRoleUITypeEditor().EditValue(service,service,null));
			Assert.Equal(new string[]{"Manager","Clerk","Auditor"},service.Offered);
			// Roles.GetRoles keeps one instance, so the role that was picked is the very object
			// that ItemByName returns.
			Assert.Same(Roles.GetRoles().ItemByName("Auditor"),role);
		}
	}
}
