namespace MagaworldOutlook2010AddIn1
{
    using System.Collections.Generic;
    using Outlook = Microsoft.Office.Interop.Outlook;

    partial class ThisAddIn
    {
        private Dictionary<Outlook.Inspector, InspectorWrapper>
            inspectorWrappers = new Dictionary<Outlook.Inspector, InspectorWrapper>();
        public Dictionary<Outlook.Inspector, InspectorWrapper>
            InspectorWrappers
        {
            get { return inspectorWrappers; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
    {
        internal ManageMagaworldRibbon ManageTaskPaneRibbon
        {
            get
            {
                return this.GetRibbon<ManageMagaworldRibbon>();
            }
        }

        internal ThisRibbonCollection this[Outlook.Inspector inspector]
        {
            get
            {
                return this.GetRibbonContextCollection<ThisRibbonCollection>(inspector);
            }
        }

        internal ThisRibbonCollection this[Outlook.Explorer explorer]
        {
            get
            {
                return this.GetRibbonContextCollection<ThisRibbonCollection>(explorer);
            }
        }
    }
}
