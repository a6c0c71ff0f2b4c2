/*
 * Pairs a name and a value. Each is a Value edited in the property grid by
 * WorkflowAttributeToValueUITypeEditor and starts as an empty PrimitiveValue. ToString shows the
 * name's Result, so the pair can be listed by name.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace FlowPainter
{
	public class FileDocumentAttribute
	{
		private Value _attributeName;
		private Value _attributeValue;

		// Creates new FileDocumentAttribute
		public FileDocumentAttribute()
		{
			_attributeName=new PrimitiveValue();
			_attributeValue=new PrimitiveValue();
		}

		#region Accessors
		[EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor),typeof(UITypeEditor))]
		[DescriptionAttribute("")]
		public Value Name
		{
			get
			{
				return _attributeName;
			}

			set
			{
				_attributeName=value;
			}
		}

		[EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor),typeof(UITypeEditor))]
		[DescriptionAttribute("")]
		public Value Value
		{
			get
			{
				return _attributeValue;
			}

			set
			{
				_attributeValue=value;
			}
		}
		#endregion

		#region Overridden methods

		public override string ToString()
		{
			// A null name, or a name with no Result, shows as an empty string instead of throwing.
			if (_attributeName==null || _attributeName.Result==null)
				return "";
			return _attributeName.Result.ToString();
		}

		#endregion

	}
}
