/*
 * Workflow task that keeps its script text both in a field and in the scriptText task attribute.
 * The Script setter writes through to that attribute. LoadFromXML runs the base loader first and
 * then copies the attribute back into the field.
 */
using System;



using System.Drawing.Design;

using System.ComponentModel;

using System.Xml;



namespace FlowPainter

{
    [Serializable]

    class ScriptTask : CustomTask

    {

        private string _script;



        public ScriptTask()

            : this(false)

        {

        }



        public ScriptTask(bool isInPalette)

            : base(isInPalette)

        {

            Name = "Script Task";



            SetImage("script.png");



            SetProcessedImage("script_processed.png");



            // Component is hidden from the property list and given a fixed assembly and runner
            // class name.
            _propertiesToHide.Add("Component");



            Component.AssemblyName = "CustomTaskRuntime";



            Component.ClassName = "ALRARO.Workflow.ScriptRunner";



            // The attribute must exist before Script is set or loaded, since both the setter and
            // LoadFromXML look it up by this key.
            TaskAttributes.Add("scriptText", new PrimitiveValue());



        }



        [Editor(typeof(ScriptUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]

        [Description("")]

        public string Script

        {

            get

            {

                return _script;

            }

            set

            {

                _script = value;



                _script_ItemChangedEvent();

            }

        }



        public override void LoadFromXML(System.Xml.XmlNode xmlNode)

        {

            base.LoadFromXML(xmlNode);



            if (((Value)TaskAttributes["scriptText"]).Result != null)

            {

                // Writing the field directly skips the setter, so loading does not write the same
                // value back. A null Result leaves the script as it was.
                _script = ((Value)TaskAttributes["scriptText"]).Result.ToString();

            }

        }



        private void _script_ItemChangedEvent()

        {

            ((PrimitiveValue)TaskAttributes["scriptText"]).Result = _script;

        }



        protected override string AssemblyName

        {

            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name; }

        }

    }

}
