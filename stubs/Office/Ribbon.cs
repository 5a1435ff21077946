// Stand-in for the VSTO runtime's ribbon and task-pane types (Microsoft.Office.Tools,
// Microsoft.Office.Tools.Ribbon) and the Office enums (Microsoft.Office.Core), which no registry
// here serves. Only the members the add-in and the host stand-in call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
    public enum MsoShapeType { msoAutoShape = 1, msoGroup = 6, msoTextBox = 17 }
    public enum MsoAutoShapeType { msoShapeRectangle = 1 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3, msoCTPDockPositionFloating = 4 }
}

namespace Microsoft.Office.Tools
{
    /// <summary>What the host hands the add-in: its ribbon factory and task panes.</summary>
    public class Factory
    {
        public Ribbon.RibbonFactory RibbonFactory = new Ribbon.RibbonFactory();
        public CustomTaskPaneCollection TaskPanes = new CustomTaskPaneCollection();
        public Ribbon.RibbonFactory GetRibbonFactory() { return RibbonFactory; }
        /// <summary>
        /// Every argument is ignored and each call returns the same collection, whereas VSTO builds
        /// a collection for the given host item.
        /// </summary>
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(object host, object primaryCookie, string identifier, string name, object container) { return TaskPanes; }
    }

    /// <summary>The add-in's base class; the host calls Start as the VSTO runtime would.</summary>
    public class AddInBase
    {
        private readonly IServiceProvider serviceProvider;
        public event EventHandler Startup;
        public event EventHandler Shutdown;
        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier) { this.serviceProvider = serviceProvider; }
        /// <summary>
        /// The cookie is ignored: the item is whatever the host's service provider returns for the
        /// type, cast to T.
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie) { return (T)serviceProvider.GetService(type); }
        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
        public void Start() { Initialize(); FinishInitialization(); }
        public void Stop() { OnShutdown(); }
    }

    public class CustomTaskPane
    {
        public UserControl Control { get; set; }
        public string Title { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public Core.MsoCTPDockPosition DockPosition { get; set; }
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        public CustomTaskPane Add(UserControl control, string title)
        {
            CustomTaskPane pane = new CustomTaskPane { Control = control, Title = title };
            Add(pane);
            return pane;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControl Control { get; private set; }
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
    }
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public class RibbonUIEventArgs : EventArgs { }
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonComponent
    {
        public string Name { get; set; } = "";
        public string Label { get; set; } = "";
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public Core.RibbonControlSize ControlSize { get; set; }
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
        public event RibbonControlEventHandler Click;
        /// <summary>The host raises Click as a user's click would.</summary>
        public virtual void PerformClick() { Click?.Invoke(this, new RibbonControlEventArgs(this)); }
    }

    public class RibbonButton : RibbonControl { }
    public class RibbonSplitButton : RibbonControl { }
    public class RibbonMenu : RibbonControl { }
    public class RibbonSeparator : RibbonControl { }
    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }
        public override void PerformClick() { Checked = !Checked; base.PerformClick(); }
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonTab : RibbonComponent
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonFactory
    {
        public List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
    }

    public class RibbonBase : System.ComponentModel.Component
    {
        public RibbonFactory Factory { get; private set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public event RibbonUIEventHandler Load;
        public RibbonBase(RibbonFactory factory) { Factory = factory; factory.Ribbons.Add(this); }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        /// <summary>The host raises Load once the ribbon is shown.</summary>
        public void PerformLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        public T GetRibbon<T>() where T : RibbonBase { return (T)factory.Ribbons.Find(r => r is T); }
    }
}
