/*
 * Property-grid editor for ScriptTask.Script. GetEditStyle reports Modal when an instance is
 * present, and EditValue opens a ScriptEditor dialog on that task.
 */
using System;


using System.ComponentModel;


using System.Drawing.Design;

using System.Windows.Forms.Design;


using System.Windows.Forms;



namespace FlowPainter

{
    class ScriptUITypeEditor : UITypeEditor

    {

        IWindowsFormsEditorService service = null;



        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object Value)

        {

            if (context != null && context.Instance != null && provider != null)

            {

                service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (service != null)

                {

                    ScriptTask st = (ScriptTask)context.Instance;

                    // The dialog receives the whole task rather than just its text. After it
                    // closes, the value returned is re-read from st.Script.
                    ScriptEditor se = new ScriptEditor(st);

                    se.ShowDialog();
                    // ShowDialog leaves the form undisposed, so it is disposed explicitly here.
                    se.Dispose();



                    Value = st.Script;

                }

            }



            return Value;

        }





        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)

        {

            if (context != null && context.Instance != null)

                return UITypeEditorEditStyle.Modal;



            // Without an instance the base style applies, which for UITypeEditor is None.
            return base.GetEditStyle(context);

        }

    }

}
