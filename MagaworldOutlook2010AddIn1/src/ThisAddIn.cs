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

        private Outlook.Inspectors inspectors;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            inspectors = this.Application.Inspectors;
            inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(Inspectors_NewInspector);
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            inspectors.NewInspector -= new Outlook.InspectorsEvents_NewInspectorEventHandler(Inspectors_NewInspector);
            inspectors = null;
        }

        // ogni finestra di una mail ha il suo wrapper con il suo riquadro
        private void Inspectors_NewInspector(Outlook.Inspector Inspector)
        {
            if (Inspector.CurrentItem is Outlook.MailItem)
            {
                inspectorWrappers.Add(Inspector, new InspectorWrapper(Inspector));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
    {
        internal ManageMagaworldRibbon ManageMagaworldRibbon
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
