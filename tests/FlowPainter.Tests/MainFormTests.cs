/*
 * Drives MainForm directly rather than through its user interface. One test builds a workflow of
 * two attributes and five configured tasks, saves it to a temporary file, opens it in a second
 * form and checks both lists. It then checks that the reopened email task's address stays linked
 * to the live attribute. The other test checks which rows validation produces.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FlowPainter;
using Xunit;

namespace FlowPainter.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void ASavedWorkflowOpensWithItsTasksAndAttributes()
		{
			string path=Path.GetTempFileName();
			MainForm painter=new MainForm();
			painter.AddAttribute("Customer");
			painter.AddAttribute("Amount");
			// The email address is given the attribute object just registered, looked up again
			// through GlobalVars.
			foreach (CustomTask task in TaskTests.ConfiguredTasks(GlobalVars.FindAttribute("Customer")))
				painter.tasks.Items.Add(task);
			painter.SaveWorkflow(path);

			MainForm reopened=new MainForm();
			reopened.OpenWorkflow(path);
			// The file is removed as soon as it is read, because the assertions below use only the
			// reopened form.
			File.Delete(path);
			Assert.Equal(new string[]{"Customer","Amount"},reopened.attributes.Items.Cast<object>().Select(a=>a.ToString()));
			CustomTask[] tasks=new CustomTask[reopened.tasks.Items.Count];
			reopened.tasks.Items.CopyTo(tasks,0);
			TaskTests.AssertConfigured(tasks);

			// The opened email task follows the attribute it refers to: deleting it resets the address.
			EmailTask email=(EmailTask)tasks[2];
			// Assert.Same shows that opening resolves the address to the attribute object
			// registered in GlobalVars, not a separate copy.
			Assert.Same(GlobalVars.FindAttribute("Customer"),email.Address);
			reopened.attributes.SelectedIndex=0;
			reopened.DeleteAttribute();
			Assert.IsType<PrimitiveValue>(email.Address);
			Assert.Equal("",email.Address.ToString());
			Assert.Null(GlobalVars.FindAttribute("Customer"));
		}

		[Fact]
		public void ValidateListsTheEmailTasksErrorsOnly()
		{
			MainForm painter=new MainForm();
			painter.tasks.Items.Add(new EmailTask());
			painter.tasks.Items.Add(TaskTests.ConfiguredTasks(new AttributeValue("Customer"))[0]);
			painter.ValidateWorkflow();
			// Both rows come from the empty email task: a missing sender and a missing address or
			// role. The configured document task adds none. Column 2 holds the task's caption.
			Assert.Equal(2,painter.validation.Items.Count);
			foreach (ListViewItem item in painter.validation.Items)
			{
				Assert.Equal("Error",item.SubItems[0].Text);
				Assert.Equal("Create Email",item.SubItems[2].Text);
			}
		}
	}
}
