using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace FlowPainter
{
	/// <summary>
	/// Combo box used to select an attribute that will go into a
	/// workflowtask object
	/// </summary>
	public class ExternalWflAttributeToDropDown:System.Windows.Forms.ComboBox
	{
		// Global because used to store the values for several actions.
		private string[] _values;
		private System.ComponentModel.Container components = null;
		// Global becauese used to store the value for selected object
		// in combobox.
		private Value _value=null;

		/// <summary>
		/// Values may be null, which leaves the list empty. Items are copied once here, so setting
		/// Values later does not change the list.
		/// </summary>
		public ExternalWflAttributeToDropDown(string[] values)
		{
			InitializeComponent();
			Values=values;
			this.Items.Clear();
			if (Values!=null)
			{
				foreach (string str in Values)
				{
					this.Items.Add(str);
				}
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region Accessors

		/// <summary>
		/// Allows you to set and Remove values from the combo box.
		/// </summary>
		public string[] Values
		{
			get
			{
				return this._values;
			}

			set
			{
				this._values=value;
			}
		}
		#endregion

	}
}
