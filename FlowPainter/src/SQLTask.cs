/*
 * Wraps a SQLScript object as a workflow task and keeps its fields in step with the TaskAttributes
 * entries. The constructor registers six attributes and subscribes to the script's change event.
 * LoadFromXML copies attributes into the script with that subscription detached, then reattaches
 * it. After that, each script change runs the handler, which copies the values back into the
 * attributes.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;

namespace FlowPainter
{
    [Serializable]
    class SQLTask : CustomTask
    {
        public SQLTask() : this(false){}
    
        public SQLTask(bool isInPalette) : base(isInPalette)
        {
            Name = "SQL Task ";
            SetImage("sql.png");
            SetProcessedImage("sql_processed.png");

            // Puts Component on the hidden-property list, since its assembly and class names are
            // fixed by the next two lines.
            _propertiesToHide.Add("Component");

            Component.AssemblyName = "CustomTaskRuntime";
            Component.ClassName = "ALRARO.Workflow.SQLRunner";

            // The four connection parts start as null. ConnectionString and Script hold
            // PrimitiveValue objects whose Result the handler overwrites in place.
            TaskAttributes.Add("Server", null);
            TaskAttributes.Add("Database", null);
            TaskAttributes.Add("User", null);
            TaskAttributes.Add("Password", null);
            TaskAttributes.Add("ConnectionString", new PrimitiveValue());
            TaskAttributes.Add("Script", new PrimitiveValue());

            _script = new SQLScript();
            _script.ItemChangedEvent += new SQLScript.ItemChangedHandler(_script_ItemChangedEvent);

        }

        [Editor(typeof(SQLScriptUITypeEditor), typeof(UITypeEditor))]
        [Description("")]
        public SQLScript Script
        {
            get { return _script; }
        }

        public override void LoadFromXML(XmlNode xmlNode)
        {
            base.LoadFromXML(xmlNode);
            // Detached so that setting script fields below cannot run the handler and rewrite
            // TaskAttributes while they are still being read.
            _script.ItemChangedEvent -= new SQLScript.ItemChangedHandler(_script_ItemChangedEvent);

            _script.Server = (Value) TaskAttributes["Server"];
            _script.Database = (Value) TaskAttributes["Database"];
            _script.User = (Value) TaskAttributes["User"];
            _script.Password = (Value) TaskAttributes["Password"];
            // When Result is null, the script keeps its current string instead of calling ToString
            // on null.
            if (((Value) TaskAttributes["ConnectionString"]).Result != null)
                _script.ConnectionString = ((Value)TaskAttributes["ConnectionString"]).Result.ToString();
            if (((Value) TaskAttributes["Script"]).Result != null)
                _script.Script = ((Value)TaskAttributes["Script"]).Result.ToString();

            _script.ItemChangedEvent += new SQLScript.ItemChangedHandler(_script_ItemChangedEvent);
        }
        private void _script_ItemChangedEvent(object sender)
        {
            TaskAttributes["Server"] = _script.Server;
            TaskAttributes["Database"] = _script.Database;
            TaskAttributes["User"] = _script.User;
            TaskAttributes["Password"] = _script.Password;
            ((PrimitiveValue)TaskAttributes["ConnectionString"]).Result = _script.ConnectionString;
            ((PrimitiveValue)TaskAttributes["Script"]).Result = _script.Script;
        }
        protected override string AssemblyName
        {
            // Returns the simple name of the assembly containing this class.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name; }
        }

        private SQLScript _script;
    }
}
