// Stand-in for the Office add-in runtime (not on these machines): the add-in's base with its
// start and task panes, and the ribbon objects. Only the members that the add-in calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        private readonly CustomTaskPaneCollection customTaskPanes = new CustomTaskPaneCollection();

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public CustomTaskPaneCollection CustomTaskPanes
        {
            get { return customTaskPanes; }
        }

        // la parte generata dell'add-in riceve l'applicazione ospite
        protected abstract void Initialize(Outlook.Application application);

        // la parte generata dell'add-in dà i ribbon che offre, nuovi per ogni finestra
        protected abstract OfficeRibbon[] CreateRibbonObjects();

        // l'ospite carica l'add-in e ne chiama l'avvio
        public void Start(Outlook.Application application)
        {
            Initialize(application);
            application.AddIn = this;
            if (Startup != null)
                Startup(this, EventArgs.Empty);
        }

        public void Stop(Outlook.Application application)
        {
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
            application.AddIn = null;
        }

        internal void LoadRibbons(Outlook.Inspector inspector)
        {
            foreach (OfficeRibbon ribbon in CreateRibbonObjects())
            {
                ribbon.SetContext(inspector);
                inspector.Ribbons.Add(ribbon);
                OfficeRibbon.Loaded.Add(ribbon);
                inspector.Close += delegate { OfficeRibbon.Loaded.Remove(ribbon); };
                ribbon.RaiseLoad();
            }
        }
    }

    public class CustomTaskPaneCollection
    {
        private readonly List<CustomTaskPane> taskPanes = new List<CustomTaskPane>();

        public int Count
        {
            get { return taskPanes.Count; }
        }

        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            CustomTaskPane taskPane = new CustomTaskPane(control, title, window);
            taskPanes.Add(taskPane);
            if (window is Outlook.Inspector)
                ((Outlook.Inspector)window).AddTaskPane(taskPane);
            return taskPane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            if (customTaskPane.Window is Outlook.Inspector)
                ((Outlook.Inspector)customTaskPane.Window).RemoveTaskPane(customTaskPane);
            return taskPanes.Remove(customTaskPane);
        }
    }

    // riquadro ancorato a destra della finestra, con titolo e chiusura
    public class CustomTaskPane
    {
        internal readonly Panel Host = new Panel();

        internal CustomTaskPane(UserControl control, string title, object window)
        {
            Control = control;
            Title = title;
            Window = window;

            Label caption = new Label();
            caption.Text = title;
            caption.Dock = DockStyle.Top;
            Button close = new Button();
            close.Text = "X";
            close.Width = 24;
            close.Dock = DockStyle.Right;
            close.Click += delegate { Visible = false; };
            caption.Controls.Add(close);
            control.Dock = DockStyle.Fill;
            Host.Controls.Add(control);
            Host.Controls.Add(caption);
            Host.Dock = DockStyle.Right;
            Host.Visible = false;
        }

        public UserControl Control { get; private set; }
        public string Title { get; private set; }
        public object Window { get; private set; }

        public event EventHandler VisibleChanged;

        public int Width
        {
            get { return Host.Width; }
            set { Host.Width = value; }
        }

        private bool visible;
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                Host.Visible = value;
                if (VisibleChanged != null)
                    VisibleChanged(this, EventArgs.Empty);
            }
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType
    {
        Custom,
        Office
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonComponent : Component
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public object Context { get; internal set; }

        /// <summary>
        /// SuspendLayout, ResumeLayout and PerformLayout do nothing in this stub, unlike the Office
        /// runtime, where they hold back ribbon layout and then apply it.
        /// </summary>
        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonControl : RibbonComponent
    {
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonTab()
        {
            ControlId = new RibbonControlId();
            Groups = new List<RibbonGroup>();
        }

        public RibbonControlId ControlId { get; private set; }
        public List<RibbonGroup> Groups { get; private set; }
    }

    public class RibbonGroup : RibbonComponent
    {
        public RibbonGroup()
        {
            Items = new List<RibbonControl>();
        }

        public List<RibbonControl> Items { get; private set; }
    }

    public class RibbonToggleButton : RibbonControl
    {
        private CheckBox windowControl;
        private bool isChecked;

        public Image Image { get; set; }
        public bool ShowImage { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (windowControl != null)
                    windowControl.Checked = value;
            }
        }

        public event EventHandler<RibbonControlEventArgs> Click;

        // come Office: il pulsante cambia stato, poi Click con il contesto della finestra
        public void PerformClick()
        {
            Checked = !Checked;
            if (Click != null)
                Click(this, new RibbonControlEventArgs(this));
        }

        internal Control CreateWindowControl()
        {
            windowControl = new CheckBox();
            windowControl.Appearance = Appearance.Button;
            windowControl.AutoCheck = false;
            windowControl.AutoSize = true;
            windowControl.Text = Label;
            windowControl.Name = Name;
            if (ShowImage && Image != null)
            {
                windowControl.Image = Image;
                windowControl.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            windowControl.Checked = Checked;
            windowControl.Click += delegate { PerformClick(); };
            return windowControl;
        }
    }

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; private set; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class OfficeRibbon : RibbonComponent
    {
        // i ribbon delle finestre aperte
        internal static readonly List<OfficeRibbon> Loaded = new List<OfficeRibbon>();

        public OfficeRibbon()
        {
            Tabs = new List<RibbonTab>();
        }

        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; private set; }

        public event EventHandler<RibbonUIEventArgs> Load;

        internal void SetContext(object context)
        {
            Context = context;
            foreach (RibbonTab tab in Tabs)
            {
                tab.Context = context;
                foreach (RibbonGroup group in tab.Groups)
                {
                    group.Context = context;
                    foreach (RibbonControl control in group.Items)
                        control.Context = context;
                }
            }
        }

        internal void RaiseLoad()
        {
            if (Load != null)
                Load(this, new RibbonUIEventArgs());
        }
    }

    // i ribbon caricati, tutti o quelli di una finestra
    public class RibbonReadOnlyCollection
    {
        private object context;

        protected T GetRibbon<T>() where T : OfficeRibbon
        {
            foreach (OfficeRibbon ribbon in OfficeRibbon.Loaded)
                if (ribbon is T && (context == null || ribbon.Context == context))
                    return (T)ribbon;
            return null;
        }

        protected T GetRibbonContextCollection<T>(object context) where T : RibbonReadOnlyCollection
        {
            T collection = (T)Activator.CreateInstance(typeof(T), true);
            collection.context = context;
            return collection;
        }
    }
}
