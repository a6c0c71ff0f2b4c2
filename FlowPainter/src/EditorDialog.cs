using System.Drawing;
using System.Windows.Forms;

namespace FlowPainter
{
	/// <summary>
	/// Base of the property editors' dialogs: labelled fields in a table above OK and Cancel.
	/// Apply runs when the dialog is closed with OK.
	/// </summary>
	internal class EditorDialog:Form
	{
		private TableLayoutPanel _fields=new TableLayoutPanel();
		private FlowLayoutPanel _buttons=new FlowLayoutPanel();

		public EditorDialog(string title)
		{
			Text=title;
			ClientSize=new Size(480,320);
			StartPosition=FormStartPosition.CenterParent;
			MinimizeBox=false;
			MaximizeBox=false;
			ShowInTaskbar=false;

			_fields.Dock=DockStyle.Fill;
			_fields.ColumnCount=2;
			_fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,100));

			_buttons.Dock=DockStyle.Bottom;
			_buttons.AutoSize=true;
			_buttons.FlowDirection=FlowDirection.RightToLeft;
			Button cancel=new Button();
			cancel.Text="Cancel";
			cancel.DialogResult=DialogResult.Cancel;
			Button ok=new Button();
			ok.Text="OK";
			ok.DialogResult=DialogResult.OK;
			_buttons.Controls.Add(cancel);
			_buttons.Controls.Add(ok);
			AcceptButton=ok;
			CancelButton=cancel;

			Controls.Add(_fields);
			Controls.Add(_buttons);
		}

		/// <summary>
		/// Adds a row with a label and the field; a growing field takes the height that is left.
		/// </summary>
		protected void AddField(string label,Control field,bool grows)
		{
			Label caption=new Label();
			caption.Text=label;
			caption.AutoSize=true;
			caption.Anchor=AnchorStyles.Left|AnchorStyles.Top;
			field.Dock=DockStyle.Fill;
			_fields.RowStyles.Add(grows?new RowStyle(SizeType.Percent,100):new RowStyle(SizeType.AutoSize));
			_fields.Controls.Add(caption,0,_fields.RowStyles.Count-1);
			_fields.Controls.Add(field,1,_fields.RowStyles.Count-1);
		}

		protected TextBox AddTextBox(string label,string text,bool multiline)
		{
			TextBox box=new TextBox();
			box.Text=text;
			box.Multiline=multiline;
			box.AcceptsReturn=multiline;
			if (multiline)
				box.ScrollBars=ScrollBars.Both;
			AddField(label,box,multiline);
			return box;
		}

		/// <summary>
		/// Adds a button beside OK and Cancel.
		/// </summary>
		protected void AddButton(string text,System.EventHandler click)
		{
			Button button=new Button();
			button.Text=text;
			button.Click+=click;
			_buttons.Controls.Add(button);
		}

		protected virtual void Apply()
		{
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult==DialogResult.OK)
				Apply();
			base.OnFormClosed(e);
		}
	}
}
