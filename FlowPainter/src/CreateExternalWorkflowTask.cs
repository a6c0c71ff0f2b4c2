/*
 * Defines a task whose component is fixed to the ExternalWorkflowCreator class of the
 * CustomTaskRuntime assembly. It stores a target server, a workflow name, two copy flags and a
 * data mapper. Server, Workflow and the flags are kept as strings in PrimitiveValue entries of
 * TaskAttributes, and every set replaces the entry with a new wrapper. The data mapper lives in a
 * separate Component field. SerializeToXML copies its three members into TaskAttributes before the
 * base writes them, and LoadFromXML copies them back after the base has read them, so the entries
 * and the field must be kept in step.
 */
using System;
using FlowPainter;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

namespace FlowPainter
{
    [Serializable]
    class CreateExternalWorkflowTask : CustomTask
    {
        public CreateExternalWorkflowTask()
            : this(false)
        {
        }

        // DataMapper cannot be declared in the property region below as the FlowPainter looks for the saved attributes
        // using they the Name of the TaskAttributes property i.e. the following variable are allocation variable only
        private Component _dataMapper = new Component();

        public CreateExternalWorkflowTask(bool isInPalette)
            : base(isInPalette)
        {
            Name = "Call External Activity";
            SetImage("external.png");
            SetProcessedImage("external_processed.png");
            _propertiesToHide.Add("Component");
            Component.AssemblyName = "CustomTaskRuntime";
            Component.ClassName = "ALRARO.Workflow.ExternalWorkflowCreator";

            // Define all the property attributes here.
            TaskAttributes.Add("Server", new PrimitiveValue());
            TaskAttributes.Add("Workflow", new PrimitiveValue());
            TaskAttributes.Add("CopyAttachments", new PrimitiveValue());
            TaskAttributes.Add("DataMapperFileName", new PrimitiveValue());
            TaskAttributes.Add("DataMapperAssemblyName", new PrimitiveValue());
            TaskAttributes.Add("DataMapperClassName", new PrimitiveValue());

            // CopyAttachments is overwritten with a wrapper holding the string "False", so it
            // defaults to false explicitly rather than through a null Result.
            PrimitiveValue v = new PrimitiveValue();
            v.Result = false.ToString();
            TaskAttributes["CopyAttachments"] = v;

            // CopyData is added and given the same "False" default.
            TaskAttributes.Add("CopyData", new PrimitiveValue());
            v = new PrimitiveValue();
            v.Result = false.ToString();
            TaskAttributes["CopyData"] = v;
        }

        public override void SerializeToXML(ref XmlTextWriter writer)
        {
            // Assign mapper properties to the task attributes collection so that they are preserved for when the FlowPainter wants to get them through reflection
            TaskAttributes["DataMapperFileName"] = _dataMapper.FileName;
            TaskAttributes["DataMapperAssemblyName"] = _dataMapper.AssemblyName;
            TaskAttributes["DataMapperClassName"] = _dataMapper.ClassName;

            base.SerializeToXML(ref writer);
        }

        public override void LoadFromXML(XmlNode xmlNode)
        {
            base.LoadFromXML(xmlNode);
            // This runs after base.LoadFromXML has refilled TaskAttributes. ToString is called on
            // each entry, so all three must be non-null at this point.
            _dataMapper.FileName = TaskAttributes["DataMapperFileName"].ToString();
            _dataMapper.AssemblyName = TaskAttributes["DataMapperAssemblyName"].ToString();
            _dataMapper.ClassName = TaskAttributes["DataMapperClassName"].ToString();
        }

        [DescriptionAttribute("")]
        [EditorAttribute(typeof(ExternalWflServerUITypeEditor), typeof(UITypeEditor))]
        public string Server
        {
            get 
            {
                // A null Result yields null instead of throwing, and any other Result is converted
                // with ToString.
                if (((Value)TaskAttributes["Server"]).Result != null)
                {
                    return ((Value)TaskAttributes["Server"]).Result.ToString();
                }
                return null;
            }
            set 
            { 
                PrimitiveValue v = new PrimitiveValue();
                // A null value cannot be assigned, because ToString is called on it. The old
                // wrapper is replaced rather than updated.
                v.Result = value.ToString();
                TaskAttributes["Server"] = v;
            }
        }

        [DescriptionAttribute("")]
        [EditorAttribute(typeof(ExternalWflWorkflowUITypeEditor), typeof(UITypeEditor))]
        public string Workflow
        {
            get
            {
                // Same null handling as Server.
                if (((Value)TaskAttributes["Workflow"]).Result != null)
                {
                    return ((Value)TaskAttributes["Workflow"]).Result.ToString();
                }
                return null;
            }
            set 
            { 
                PrimitiveValue v = new PrimitiveValue();
                // Same as the Server setter: a null value throws, and a fresh wrapper replaces the
                // entry.
                v.Result = value.ToString();
                TaskAttributes["Workflow"] = v;
            }
        }

        [DescriptionAttribute("")]
        [EditorAttribute(typeof(DataMapperUITypeEditor), typeof(UITypeEditor))]
        public Component DataMapper
        {
            // There is no setter, so the field itself is returned. Changes made to that object are
            // what SerializeToXML later copies into TaskAttributes.
            get { return _dataMapper; }
        }

        public bool CopyAttachments
        {
            get 
            {
                // A null Result reads as false. Otherwise the stored string, such as "True" or
                // "False", is parsed by Convert.ToBoolean, which throws a FormatException for any
                // other text.
                return ((Value)TaskAttributes["CopyAttachments"]).Result != null && Convert.ToBoolean(((Value)TaskAttributes["CopyAttachments"]).Result);
            }
            set 
            { 
                PrimitiveValue v = new PrimitiveValue();
                // Stores the bool as its string form ("True" or "False") so the getter can parse
                // it back.
                v.Result = value.ToString();
                TaskAttributes["CopyAttachments"] = v;
            }
        }

        public bool CopyData
        {
            get 
            {
                // Same conversion as CopyAttachments: null is false, and "True" or "False" are
                // parsed.
                return ((Value)TaskAttributes["CopyData"]).Result != null && Convert.ToBoolean(((Value)TaskAttributes["CopyData"]).Result);
            }
            set
            {
                PrimitiveValue v = new PrimitiveValue();
                v.Result = value.ToString();
                TaskAttributes["CopyData"] = v;
            }
        }

        protected override string AssemblyName
        {
            // Reports the simple name of the assembly that contains this task class.
            get { return Assembly.GetExecutingAssembly().GetName().Name; }
        }
    }
}
