/*
 * Defines a workflow task whose component is fixed to the DocumentCreator class of the
 * CustomTaskRuntime assembly. Its settings live in the inherited TaskAttributes dictionary under
 * fixed keys, and each property reads or writes one of those entries. DocType and Attach hold
 * PrimitiveValue wrappers whose Result is converted on every access. Description, TemplatePath and
 * OutputPath expose the stored Value directly and are edited with
 * WorkflowAttributeToValueUITypeEditor.
 */
using System;
using System.Xml.XPath;
using System.Reflection;
using FlowPainter;
using System.ComponentModel;
using System.Drawing.Design;

namespace FlowPainter
{
        public class CreateDocumentTask: CustomTask
    {
        public CreateDocumentTask():this(false)
        {
        }
        public CreateDocumentTask(bool isInPalette):base(isInPalette)
        {
            Name = "Create Document";
            SetImage("createdocument.png");
            SetProcessedImage("createdocument_processed.png");
            // Component is put on the hide list because its assembly and class are set here rather
            // than chosen by the user.
            _propertiesToHide.Add("Component");
            Component.AssemblyName = "CustomTaskRuntime";
            Component.ClassName = "ALRARO.Workflow.DocumentCreator";
            PrimitiveValue v = new PrimitiveValue();
            // DocType starts as the int 0 for Word. The DocumentType setter later stores a string,
            // for example "1" for PDF, which the getter still reads back through Convert.ToInt32.
            v.Result = Convert.ToInt32(DocTypeEnum.Word);
            TaskAttributes.Add("DocType", v);
            // These three entries start as null, so their getters return null until a value is
            // assigned.
            TaskAttributes.Add("TemplatePath", null);
            TaskAttributes.Add("OutputPath", null);
            TaskAttributes.Add("Description", null);
            v = new PrimitiveValue();
            v.Result = true;
            TaskAttributes.Add("Attach", v);
        }
        [DescriptionAttribute("")]
        [EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor), typeof(UITypeEditor))]
        public Value Description
        {
            get { return (Value)TaskAttributes["Description"]; }
            set { TaskAttributes["Description"] = value; }
        }
        public enum DocTypeEnum
        {
            Word,
            PDF
        }
        public DocTypeEnum DocumentType
        {
            get { return (DocTypeEnum)Convert.ToInt32(((PrimitiveValue)TaskAttributes["DocType"]).Result); }
            set { ((PrimitiveValue)TaskAttributes["DocType"]).Result = Convert.ToInt32(value).ToString(); }
        }
        [EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor), typeof(UITypeEditor))]
        [DescriptionAttribute("")]
        public Value TemplatePath
        {
            get { return (Value)TaskAttributes["TemplatePath"]; }
            set { TaskAttributes["TemplatePath"] = value; }
        }
        [DescriptionAttribute("")]
        [EditorAttribute(typeof(WorkflowAttributeToValueUITypeEditor), typeof(UITypeEditor))]
        public Value OutputPath
        {
            get { return (Value)TaskAttributes["OutputPath"]; }
            set { TaskAttributes["OutputPath"] = value; }
        }
        public bool Attach
        {
            get { return Convert.ToBoolean(((PrimitiveValue)TaskAttributes["Attach"]).Result); }
            set { ((PrimitiveValue)TaskAttributes["Attach"]).Result = value; }
        }
        protected override string AssemblyName
        {
            // Reports the simple name of the assembly that contains this task class.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name; }
        }
    }
}
