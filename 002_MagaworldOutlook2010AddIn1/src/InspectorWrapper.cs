namespace MagaworldOutlook2010AddIn1
{
	using System;
	using System.Windows.Forms;
    using Microsoft.Office.Interop.Outlook;

    using Microsoft.Office.Tools;
    using Outlook = Microsoft.Office.Interop.Outlook;
    
    public class InspectorWrapper
    {
        private Outlook.Inspector inspector;
        private CustomTaskPane taskPane;

        /// <summary>
        /// Keeps the ribbon toggle in step with the pane, so closing the pane by its own button
        /// also unchecks the toggle.
        /// </summary>
        private void TaskPane_VisibleChanged(object sender, EventArgs e)
        {
            Globals.Ribbons[inspector].ManageTaskPaneRibbon.
                toggleButton_VisualizzaBarra.Checked = taskPane.Visible;
        }

        public CustomTaskPane CustomTaskPane
        {
            get { return this.taskPane; }
        }

    }
}
