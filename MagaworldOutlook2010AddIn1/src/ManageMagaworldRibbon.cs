/*
 * Adds a Magaworld toggle button to the ribbon of mail reading windows and drives the task pane
 * that each window's wrapper owns. Loading the ribbon reads the Magaworld install directory from
 * the user's registry. Each click loads configuration and data from that directory, fills the pane
 * with the sender, subject, received time and attachments of the open mail, closes the business
 * manager and then shows or hides the pane to match the toggle.
 */
namespace MagaworldOutlook2010AddIn1
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Office.Tools;
    using Microsoft.Office.Tools.Ribbon;
    using Microsoft.Win32;
    using BusinessMagazzino;
    using Outlook = Microsoft.Office.Interop.Outlook;
    
    public partial class ManageMagaworldRibbon : OfficeRibbon
    {
        private string pathAppMagaworld = "";

        public ManageMagaworldRibbon()
        {
            InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();   
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.tab1 = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.group1 = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.toggleButton_VisualizzaBarra = new Microsoft.Office.Tools.Ribbon.RibbonToggleButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.toggleButton_VisualizzaBarra);
            this.group1.Label = "Magaworld";
            this.group1.Name = "group1";
            // 
            // toggleButton_VisualizzaBarra
            // 
            this.toggleButton_VisualizzaBarra.Image = global::MagaworldOutlook2010AddIn1.Properties.Resources.Fornitore;
            this.toggleButton_VisualizzaBarra.Label = "Visualizza barra del gestionale magaworld";
            this.toggleButton_VisualizzaBarra.Name = "toggleButton_VisualizzaBarra";
            this.toggleButton_VisualizzaBarra.ShowImage = true;
            this.toggleButton_VisualizzaBarra.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.toggleButton_VisualizzaBarra_Click);
            // 
            // ManageMagaworldRibbon
            // 
            this.Name = "ManageMagaworldRibbon";
            this.RibbonType = "Microsoft.Outlook.Mail.Read";
            this.Tabs.Add(this.tab1);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.ManageMagaworldRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reads the install directory once per ribbon load, and every panel opened later builds
        /// its configuration and data paths from it. If the key is missing, the path stays empty.
        /// </summary>
        private void ManageMagaworldRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            try
            {
                // Opened read-only only to check that the key exists. Registry key names ignore
                // case, so the writable open below reaches the same key.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Pelvator");
                if (rk == null)
                {
                    MessageBox.Show("Applicativo magaworld non trovato. Contattare il fornitore.");
                    return;
                }
                rk.Close();

                rk = Registry.CurrentUser.OpenSubKey(@"Software\PelvaTor", true);

                // A missing Directory value makes GetValue return null, so ToString throws and the
                // catch shows the error message instead.
                this.pathAppMagaworld = rk.GetValue("Directory").ToString();
                rk.Close();
            }
            catch
            {
                MessageBox.Show("Errore durante il recupero dell'Applicativo magaworld. Contattare il fornitore.");
            }
        }

        private void toggleButton_VisualizzaBarra_Click(object sender, RibbonControlEventArgs e)
        {
            // In an inspector window the ribbon's context is that window's Inspector.
            Outlook.Inspector inspector = (Outlook.Inspector)e.Control.Context;
            // The indexer throws when the window has no wrapper. Wrappers are added only for
            // inspectors opened on a mail item.
            InspectorWrapper inspectorWrapper = Globals.ThisAddIn.InspectorWrappers[inspector];
            CustomTaskPane taskPane = inspectorWrapper.CustomTaskPane;
            if (taskPane != null)
            {
                // 242 is the width of MagaworldControl as laid out in its designer.
                taskPane.Width = 242;
                // Configuration, data directory and login are set up again on every click. The
                // business manager is loaded here and closed again below.
                SharedMagazzino.Common.Config.Init(this.pathAppMagaworld + "\\", "Configuration.xml");
                SingleTonInstance.BusinessManager.DataDirectory = this.pathAppMagaworld + "\\Data";
                SingleTonInstance.BusinessManager.Load();

                LoginClass login = new LoginClass();
                login.LogIn = "OUTLOOK";
                SingleTonInstance.LoginClass = login;

                // Only mail items reach the panel. For any other item the panel is shown without
                // Init.
                if (inspector.CurrentItem is Outlook.MailItem)
                {
                    Outlook.MailItem mailItem = (Outlook.MailItem)inspector.CurrentItem;
                    MagaworldControl magaworldControl = (MagaworldControl)taskPane.Control;
                    // Init queries suppliers and series, so it must run between Load and
                    // SaveAndClose.
                    magaworldControl.Init(this.pathAppMagaworld, mailItem.SenderEmailAddress, mailItem.Subject, mailItem.ReceivedTime, mailItem.Attachments);
                }

                SingleTonInstance.BusinessManager.SaveAndClose();
                // The pane follows the toggle's new state. The wrapper's VisibleChanged handler
                // writes the state back to the toggle when the pane is closed by its own button.
                taskPane.Visible = ((RibbonToggleButton)sender).Checked;
            }
        }
    }
}
