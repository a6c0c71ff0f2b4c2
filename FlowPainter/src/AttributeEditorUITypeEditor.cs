/*
 * Lets a property grid edit a FileDocumentAttributes value in a modal AttributeList dialog.
 * GetEditStyle asks for modal editing whenever a context with an instance exists. EditValue then
 * hands the collection to the dialog by reference and returns whatever that reference holds
 * afterwards.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace FlowPainter
{
    class AttributeEditorUITypeEditor : UITypeEditor
    {
        IWindowsFormsEditorService service = null;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object Value)
        {
            // Without a context, an instance or a provider, the incoming value is returned
            // unchanged.
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (service != null)
                {
                    // If Value is not a FileDocumentAttributes, AttList starts as null, and null
                    // is returned unless the dialog assigns one.
                    FileDocumentAttributes AttList = Value as FileDocumentAttributes;

                    AttributeList f = new AttributeList(ref AttList);
                    f.ShowDialog();
                    f.Dispose();
                    Value = AttList;
                }
            }
            return Value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }
    }
}
