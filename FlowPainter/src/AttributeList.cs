using System;
using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Lists a FileDocumentAttributes' name and value pairs, adds and removes pairs, and edits the
	/// selected one in a property grid. The list is changed in place; a null list is replaced by a
	/// new one.
	/// </summary>
	internal class AttributeList:EditorDialog
	{
		private FileDocumentAttributes _attributes;
		private ListBox _list=new ListBox();
		private PropertyGrid _grid=new PropertyGrid();

		public AttributeList(ref FileDocumentAttributes attributes):base("Attributes")
		{
			if (attributes==null)
				attributes=new FileDocumentAttributes();
			_attributes=attributes;
			foreach (FileDocumentAttribute attribute in _attributes)
				_list.Items.Add(attribute);
			_list.SelectedIndexChanged+=new EventHandler(list_SelectedIndexChanged);
			_grid.ToolbarVisible=false;
			_grid.PropertyValueChanged+=new PropertyValueChangedEventHandler(grid_PropertyValueChanged);
			AddField("Pairs:",_list,true);
			AddField("Selected:",_grid,true);
			AddButton("Remove",new EventHandler(remove_Click));
			AddButton("Add",new EventHandler(add_Click));
		}

		private void add_Click(object sender,EventArgs e)
		{
			FileDocumentAttribute attribute=new FileDocumentAttribute();
			_attributes.Add(attribute);
			_list.SelectedIndex=_list.Items.Add(attribute);
		}

		private void remove_Click(object sender,EventArgs e)
		{
			FileDocumentAttribute attribute=_list.SelectedItem as FileDocumentAttribute;
			if (attribute!=null)
			{
				_attributes.Remove(attribute);
				_list.Items.Remove(attribute);
				_grid.SelectedObject=null;
			}
		}

		private void list_SelectedIndexChanged(object sender,EventArgs e)
		{
			_grid.SelectedObject=_list.SelectedItem;
		}

		private void grid_PropertyValueChanged(object s,PropertyValueChangedEventArgs e)
		{
			// The list shows each pair's name, so it is redrawn after an edit.
			_list.Items[_list.SelectedIndex]=_list.SelectedItem;
		}
	}
}
