/*
 * Ties a task pane holding a new MagaworldControl to one Outlook inspector window for that
 * window's lifetime. When the window closes, the pane is removed, the wrapper leaves the add-in's
 * InspectorWrappers dictionary (keyed by the inspector), and its references are cleared. Pane
 * visibility is mirrored onto that inspector's ribbon toggle button.
 */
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

        public InspectorWrapper(Outlook.Inspector Inspector)
        {
            inspector = Inspector;
            inspector.Close += new Outlook.InspectorEvents_10_CloseEventHandler(InspectorWrapper_Close);

            taskPane = Globals.ThisAddIn.CustomTaskPanes.Add(new MagaworldControl(), "Magaworld", inspector);
            taskPane.VisibleChanged += new EventHandler(TaskPane_VisibleChanged);
        }

        // alla chiusura della mail il riquadro e il wrapper non servono più
        private void InspectorWrapper_Close()
        {
            if (taskPane != null)
            {
                Globals.ThisAddIn.CustomTaskPanes.Remove(taskPane);
            }

            taskPane = null;
            // The dictionary is keyed by the inspector, so this removal must run before inspector
            // is set to null below.
            Globals.ThisAddIn.InspectorWrappers.Remove(inspector);
            inspector.Close -= new Outlook.InspectorEvents_10_CloseEventHandler(InspectorWrapper_Close);
            inspector = null;
        }

        private void TaskPane_VisibleChanged(object sender, EventArgs e)
        {
            // Globals.Ribbons is indexed by this inspector, so only this window's toggle follows
            // its own pane.
            Globals.Ribbons[inspector].ManageMagaworldRibbon.
                toggleButton_VisualizzaBarra.Checked = taskPane.Visible;
        }

        public CustomTaskPane CustomTaskPane
        {
            get { return this.taskPane; }
        }

    }
}
