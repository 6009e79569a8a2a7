namespace MagaworldOutlook2010AddIn1
{
    using Outlook = Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// Parte generata dell'add-in: applicazione ospite, avvio e ribbon offerti.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Outlook.Application Application;

        public ThisAddIn()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        protected override void Initialize(Outlook.Application application)
        {
            this.Application = application;
            Globals.ThisAddIn = this;
        }

        protected override Microsoft.Office.Tools.Ribbon.OfficeRibbon[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.OfficeRibbon[] { new ManageMagaworldRibbon() };
        }
    }

    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;
        private static ThisRibbonCollection _ThisRibbonCollection = new ThisRibbonCollection();

        internal static ThisAddIn ThisAddIn
        {
            get { return _ThisAddIn; }
            set { _ThisAddIn = value; }
        }

        internal static ThisRibbonCollection Ribbons
        {
            get { return _ThisRibbonCollection; }
        }
    }
}
