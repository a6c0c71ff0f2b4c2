/*
 * Property-grid editor that casts the edited instance to SQLTask and opens a modal SQLScriptEditor
 * seeded with that task's Script.
 */
using System;


using System.ComponentModel;


using System.Drawing.Design;

using System.Windows.Forms.Design;


using System.Windows.Forms;



namespace FlowPainter

{
    class SQLScriptUITypeEditor : UITypeEditor

    {

        IWindowsFormsEditorService service = null;



        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object Value)

        {

            if (context != null && context.Instance != null && provider != null)

            {

                service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (service != null)

                {

                    SQLTask st = (SQLTask)context.Instance;

                    SQLScriptEditor se = new SQLScriptEditor(st.Script);

                    se.ShowDialog();
                    // ShowDialog does not dispose the form when it closes, so it is disposed here.
                    se.Dispose();



                    // The result is re-read from the task, not taken from the dialog. If the
                    // context, instance, provider or editor service is missing, the incoming value
                    // is returned unchanged.
                    Value = st.Script;

                }

            }



            return Value;

        }



        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)

        {

            if (context != null && context.Instance != null)

                return UITypeEditorEditStyle.Modal;



            return base.GetEditStyle(context);

        }

    }

}
