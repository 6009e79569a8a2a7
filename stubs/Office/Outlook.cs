// Stand-in for Outlook (host program, not on these machines): the application with its
// inspectors, a received mail with its attachments, and the mail window that shows the
// add-in's ribbon controls and task panes. Only the members that the add-in and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
    public delegate void InspectorEvents_10_CloseEventHandler();

    public class Application
    {
        public Application()
        {
            Inspectors = new Inspectors(this);
        }

        public Inspectors Inspectors { get; private set; }

        // l'add-in caricato, che crea i suoi ribbon per ogni finestra
        internal AddInBase AddIn { get; set; }
    }

    public class Inspectors : IEnumerable
    {
        private readonly Application application;
        private readonly List<Inspector> inspectors = new List<Inspector>();

        internal Inspectors(Application application)
        {
            this.application = application;
        }

        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        // apre una finestra per l'elemento: prima NewInspector, poi i ribbon dell'add-in
        public Inspector Add(object item)
        {
            Inspector inspector = new Inspector(item);
            inspectors.Add(inspector);
            inspector.Close += delegate { inspectors.Remove(inspector); };
            if (NewInspector != null)
                NewInspector(inspector);
            if (application.AddIn != null)
                application.AddIn.LoadRibbons(inspector);
            return inspector;
        }

        public IEnumerator GetEnumerator()
        {
            return inspectors.GetEnumerator();
        }
    }

    /// <summary>
    /// This class is empty in this stub, unlike Outlook's Explorer, which has a window, a current
    /// folder, a selection and events.
    /// </summary>
    public class Explorer
    {
    }

    public class Inspector
    {
        private readonly List<CustomTaskPane> taskPanes = new List<CustomTaskPane>();
        private Form window;

        internal Inspector(object item)
        {
            CurrentItem = item;
        }

        public object CurrentItem { get; private set; }

        public event InspectorEvents_10_CloseEventHandler Close;

        // la finestra della mail, creata da Display
        public Form Window
        {
            get { return window; }
        }

        internal List<OfficeRibbon> Ribbons = new List<OfficeRibbon>();

        internal void AddTaskPane(CustomTaskPane taskPane)
        {
            taskPanes.Add(taskPane);
            if (window != null)
                window.Controls.Add(taskPane.Host);
        }

        internal void RemoveTaskPane(CustomTaskPane taskPane)
        {
            taskPanes.Remove(taskPane);
            if (window != null)
                window.Controls.Remove(taskPane.Host);
        }

        /// <summary>
        /// This Display takes no argument, unlike Outlook's, which takes an optional Modal
        /// argument. It also builds a Windows Forms window instead of Outlook's mail window.
        /// </summary>
        public void Display()
        {
            if (window == null)
                window = CreateWindow();
            window.Show();
        }

        private Form CreateWindow()
        {
            Form form = new Form();
            form.Width = 800;
            form.Height = 500;

            MailItem mail = CurrentItem as MailItem;
            TextBox body = new TextBox();
            body.Multiline = true;
            body.ReadOnly = true;
            body.Dock = DockStyle.Fill;
            if (mail != null)
            {
                form.Text = mail.Subject;
                body.Text = "Da: " + mail.SenderEmailAddress + Environment.NewLine + "Oggetto: " + mail.Subject + Environment.NewLine + "Ricevuto: " + mail.ReceivedTime;
                foreach (Attachment attachment in mail.Attachments)
                    body.Text += Environment.NewLine + "Allegato: " + attachment.FileName;
            }
            form.Controls.Add(body);

            foreach (CustomTaskPane taskPane in taskPanes)
                form.Controls.Add(taskPane.Host);

            FlowLayoutPanel ribbonBar = new FlowLayoutPanel();
            ribbonBar.Dock = DockStyle.Top;
            ribbonBar.Height = 40;
            // Only toggle buttons get a window control here, unlike Outlook, which shows every
            // control of a ribbon.
            foreach (OfficeRibbon ribbon in Ribbons)
                foreach (RibbonTab tab in ribbon.Tabs)
                    foreach (RibbonGroup group in tab.Groups)
                        foreach (RibbonControl control in group.Items)
                            if (control is RibbonToggleButton)
                                ribbonBar.Controls.Add(((RibbonToggleButton)control).CreateWindowControl());
            form.Controls.Add(ribbonBar);

            form.FormClosed += delegate { if (Close != null) Close(); };
            return form;
        }
    }

    public class MailItem
    {
        public MailItem()
        {
            Attachments = new Attachments();
        }

        /// <summary>
        /// SenderEmailAddress and ReceivedTime can be set here, unlike Outlook, where both are
        /// read-only.
        /// </summary>
        public string SenderEmailAddress { get; set; }
        public string Subject { get; set; }
        public DateTime ReceivedTime { get; set; }
        public Attachments Attachments { get; private set; }
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> attachments = new List<Attachment>();

        /// <summary>
        /// This Add takes a file name and its bytes, unlike Outlook's Attachments.Add, which reads
        /// the file from a path and takes optional type, position and display name.
        /// </summary>
        public Attachment Add(string fileName, byte[] content)
        {
            Attachment attachment = new Attachment(fileName, content);
            attachments.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator()
        {
            return attachments.GetEnumerator();
        }
    }

    public class Attachment
    {
        private readonly byte[] content;

        internal Attachment(string fileName, byte[] content)
        {
            FileName = fileName;
            this.content = content;
        }

        public string FileName { get; private set; }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, content);
        }
    }
}
