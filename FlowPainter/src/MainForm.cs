/*
 * The painter's main window, which holds the workflow being edited. The palette gets one item for
 * each concrete CustomTask subclass, found by reflection, and activating an item adds a new task
 * of that class to the task list, where the property grid edits the selected task. The workflow's
 * attributes live in the shared GlobalVars.attributes, and the attribute list box mirrors them.
 * Saving writes the attributes first and then each task's own element. Loading restores the
 * attributes before it creates the tasks, so that their references resolve, and validation fills
 * the one shared ValidationEntries list and copies it into the validation view.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FlowPainter
{
	/// <summary>
	/// The painter's main window: a palette of the custom tasks, the workflow's tasks and
	/// attributes, a property grid for the selected task and the validation results.
	/// </summary>
	public class MainForm:Form
	{
		private ListView palette=new ListView();
		internal ListBox tasks=new ListBox();
		internal ListBox attributes=new ListBox();
		private PropertyGrid grid=new PropertyGrid();
		internal ListView validation=new ListView();
		/// <summary>
		/// Holds the name that the Add attribute button reads.
		/// </summary>
		private TextBox attributeName=new TextBox();

		public MainForm()
		{
			Text="FlowPainter";
			ClientSize=new Size(1000,640);

			// The palette holds one item of each custom task in this assembly.
			palette.LargeImageList=new ImageList();
			palette.LargeImageList.ImageSize=new Size(32,32);
			palette.MultiSelect=false;
			foreach (Type type in typeof(CustomTask).Assembly.GetTypes())
			{
				if (type.IsSubclassOf(typeof(CustomTask)) && !type.IsAbstract)
				{
					// Palette items are created through the constructor that takes a bool, with
					// true; workflow tasks are created elsewhere without arguments.
					CustomTask item=(CustomTask)Activator.CreateInstance(type,new object[]{true});
					palette.LargeImageList.Images.Add(item.Image);
					// The image just added is the last one, so Count-1 is its index; Tag keeps the
					// Type, which AddTask creates from.
					palette.Items.Add(item.Name,palette.LargeImageList.Images.Count-1).Tag=type;
				}
			}
			palette.ItemActivate+=(s,e)=>AddTask();

			tasks.IntegralHeight=false;
			attributes.IntegralHeight=false;
			tasks.DisplayMember="Name";
			tasks.SelectedIndexChanged+=(s,e)=>grid.SelectedObject=tasks.SelectedItem;
			// Putting the selected task back at its own index makes the list box redraw its Name
			// after a grid edit.
			grid.PropertyValueChanged+=(s,e)=>tasks.Items[tasks.SelectedIndex]=tasks.SelectedItem;

			validation.View=View.Details;
			validation.FullRowSelect=true;
			validation.Columns.Add("Severity",80);
			validation.Columns.Add("Message",600);
			validation.Columns.Add("Task",200);

			ToolStrip tools=new ToolStrip();
			tools.Items.Add("New",null,(s,e)=>NewWorkflow());
			tools.Items.Add("Open...",null,(s,e)=>Open());
			tools.Items.Add("Save...",null,(s,e)=>Save());
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add("Add task",null,(s,e)=>AddTask());
			tools.Items.Add("Remove task",null,(s,e)=>RemoveTask());
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add("Add attribute",null,(s,e)=>AddAttribute(attributeName.Text));
			tools.Items.Add("Delete attribute",null,(s,e)=>DeleteAttribute());
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add("Validate",null,(s,e)=>ValidateWorkflow());

			TableLayoutPanel lists=new TableLayoutPanel();
			lists.Dock=DockStyle.Fill;
			lists.RowStyles.Add(new RowStyle(SizeType.Percent,60));
			lists.RowStyles.Add(new RowStyle(SizeType.Percent,40));
			lists.Controls.Add(Framed("Workflow tasks",tasks),0,0);
			GroupBox attributesBox=Framed("Workflow attributes (name to add below)",attributes);
			attributeName.Dock=DockStyle.Bottom;
			attributesBox.Controls.Add(attributeName);
			lists.Controls.Add(attributesBox,0,1);
			GroupBox paletteBox=Framed("Palette",palette);
			paletteBox.Dock=DockStyle.Left;
			paletteBox.Width=220;
			grid.Dock=DockStyle.Right;
			grid.Width=360;
			GroupBox validationBox=Framed("Validation",validation);
			validationBox.Dock=DockStyle.Bottom;
			validationBox.Height=150;

			// Docked controls are laid out from the last one added to the first, so the toolbar
			// takes the whole top and the validation box the whole bottom, then the palette and
			// the grid take the sides, and the lists fill the rest; changing this order changes
			// which edges each one gets.
			Controls.Add(lists);
			Controls.Add(grid);
			Controls.Add(paletteBox);
			Controls.Add(validationBox);
			Controls.Add(tools);
			// Starts from an empty workflow, which also empties the shared GlobalVars.attributes.
			NewWorkflow();
		}

		private static GroupBox Framed(string title,Control control)
		{
			GroupBox box=new GroupBox();
			box.Text=title;
			box.Dock=DockStyle.Fill;
			control.Dock=DockStyle.Fill;
			box.Controls.Add(control);
			return box;
		}

		/// <summary>
		/// Adds a new task of the selected palette item's class.
		/// </summary>
		private void AddTask()
		{
			// Does nothing when no palette item is selected; the task is created with its type's
			// parameterless constructor and then selected, so the grid shows it.
			if (palette.SelectedItems.Count>0)
				tasks.SelectedIndex=tasks.Items.Add(Activator.CreateInstance((Type)palette.SelectedItems[0].Tag));
		}

		private void RemoveTask()
		{
			if (tasks.SelectedItem!=null)
			{
				tasks.Items.Remove(tasks.SelectedItem);
				grid.SelectedObject=null;
			}
		}

		internal void AddAttribute(string name)
		{
			// An empty name, or one already found by FindAttribute, is ignored, so adding
			// "Customer" twice leaves one attribute.
			if (name.Length>0 && GlobalVars.FindAttribute(name)==null)
			{
				AttributeValue attribute=new AttributeValue(name);
				GlobalVars.attributes.Add(attribute);
				attributes.Items.Add(attribute);
			}
		}

		/// <summary>
		/// Deletes the selected attribute; the tasks that refer to it reset those values.
		/// </summary>
		internal void DeleteAttribute()
		{
			AttributeValue attribute=attributes.SelectedItem as AttributeValue;
			if (attribute!=null)
			{
				GlobalVars.attributes.Remove(attribute);
				attributes.Items.Remove(attribute);
				// The attribute is taken out of both lists before its ItemDeletedEvent is raised;
				// Refresh then redraws the values of the task in the grid, which the handlers may
				// have reset.
				attribute.Delete();
				grid.Refresh();
			}
		}

		/// <summary>
		/// Validates every task and lists what they found.
		/// </summary>
		internal void ValidateWorkflow()
		{
			ValidationEntries entries=ValidationEntries.GetValidationEntries();
			// The list is shared and static, so it is cleared first to keep entries from an
			// earlier run out of the view.
			entries.Clear();
			foreach (CustomTask task in tasks.Items)
				task.Validate();
			validation.Items.Clear();
			foreach (ValidationEntry entry in entries)
				validation.Items.Add(new ListViewItem(new string[]{entry.Severity.ToString(),entry.Message,((CustomTask)entry.Source).Name}));
		}

		private void NewWorkflow()
		{
			tasks.Items.Clear();
			attributes.Items.Clear();
			GlobalVars.attributes.Clear();
			validation.Items.Clear();
			grid.SelectedObject=null;
		}

		/// <summary>
		/// Writes the workflow's attributes and each task's element.
		/// </summary>
		internal void SaveWorkflow(string path)
		{
			XmlTextWriter writer=new XmlTextWriter(path,Encoding.UTF8);
			writer.Formatting=Formatting.Indented;
			writer.WriteStartElement("Workflow");
			foreach (AttributeValue attribute in GlobalVars.attributes)
			{
				writer.WriteStartElement("WorkflowAttribute");
				// ToString gives the attribute's Result, its name; a null name is written as
				// empty.
				writer.WriteAttributeString("Name",attribute.ToString());
				writer.WriteEndElement();
			}
			foreach (CustomTask task in tasks.Items)
				task.SerializeToXML(ref writer);
			writer.WriteEndElement();
			writer.Close();
		}

		/// <summary>
		/// Restores the attributes first, so that the tasks refer to them, then re-creates each task
		/// from its saved class and assembly.
		/// </summary>
		internal void OpenWorkflow(string path)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(path);
			// The file is loaded before the current workflow is cleared, so a file that fails to
			// load leaves the open workflow as it was.
			NewWorkflow();
			foreach (XmlElement element in doc.DocumentElement.SelectNodes("WorkflowAttribute"))
				AddAttribute(element.GetAttribute("Name"));
			foreach (XmlElement element in doc.DocumentElement.SelectNodes("Task"))
			{
				// The assembly is loaded by the saved name and the class is created by its full
				// name, with its parameterless constructor.
				CustomTask task=(CustomTask)Assembly.Load(element.GetAttribute("Assembly")).CreateInstance(element.GetAttribute("Class"));
				task.LoadFromXML(element);
				// Unlike AddTask, a loaded task is not selected.
				tasks.Items.Add(task);
			}
		}

		private void Open()
		{
			OpenFileDialog dialog=new OpenFileDialog();
			dialog.Filter="Workflow (*.xml)|*.xml|All files|*.*";
			if (dialog.ShowDialog(this)==DialogResult.OK)
				OpenWorkflow(dialog.FileName);
		}

		private void Save()
		{
			SaveFileDialog dialog=new SaveFileDialog();
			dialog.Filter="Workflow (*.xml)|*.xml|All files|*.*";
			if (dialog.ShowDialog(this)==DialogResult.OK)
				SaveWorkflow(dialog.FileName);
		}
	}
}
