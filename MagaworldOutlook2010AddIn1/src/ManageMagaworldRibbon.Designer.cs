namespace MagaworldOutlook2010AddIn1
{
    using Microsoft.Office.Tools.Ribbon;

    partial class ManageMagaworldRibbon : OfficeRibbon
    {
        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton_VisualizzaBarra;
        private System.ComponentModel.IContainer components = null;
    }
}
