// Stand-in for the VSTO runtime's ribbon (Microsoft.Office.Tools.Ribbon): the ribbon classes the designer code
// builds. A plain stand-in that lets the project's code run without Office: controls keep their values, nothing
// is drawn. The host raises the events through RaiseLoad, PerformClick and PerformDialogLauncherClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// Ribbon controls that keep the values set on them and raise events only when the host calls
    /// the Perform and Raise methods, each of which calls the handlers at once, passing the
    /// component itself. Each RibbonBase adds itself to its factory's list when built, and
    /// GetRibbon scans that list for the first ribbon of the asked type. The layout methods have
    /// empty bodies and nothing is drawn.
    /// </summary>
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonComponent control)
        {
            Control = control;
        }

        public RibbonComponent Control { get; private set; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public interface IRibbonExtension
    {
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }

        public object Tag { get; set; }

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

    public abstract class RibbonControl : RibbonComponent
    {
        protected RibbonControl()
        {
            Visible = true;
            Enabled = true;
        }

        public bool Visible { get; set; }

        public bool Enabled { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        internal RibbonButton()
        {
        }

        public event RibbonControlEventHandler Click;

        public string Label { get; set; }

        public bool ShowImage { get; set; }

        public string ScreenTip { get; set; }

        public string SuperTip { get; set; }

        // The host's side: the user clicked the button.
        public void PerformClick()
        {
            var handler = Click;
            if (handler != null) handler(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonDialogLauncher : RibbonComponent
    {
        internal RibbonDialogLauncher()
        {
        }

        public string ScreenTip { get; set; }

        public string SuperTip { get; set; }
    }

    public class RibbonGroup : RibbonComponent
    {
        internal RibbonGroup()
        {
            Items = new List<RibbonControl>();
        }

        public event RibbonControlEventHandler DialogLauncherClick;

        public IList<RibbonControl> Items { get; private set; }

        public string Label { get; set; }

        public RibbonDialogLauncher DialogLauncher { get; set; }

        // The host's side: the user clicked the group's dialog launcher.
        public void PerformDialogLauncherClick()
        {
            var handler = DialogLauncherClick;
            if (handler != null) handler(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonTab : RibbonComponent
    {
        internal RibbonTab()
        {
            Groups = new List<RibbonGroup>();
        }

        public IList<RibbonGroup> Groups { get; private set; }

        public string Label { get; set; }
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> ribbons = new List<RibbonBase>();

        internal RibbonFactory()
        {
        }

        public RibbonTab CreateRibbonTab()
        {
            return new RibbonTab();
        }

        public RibbonGroup CreateRibbonGroup()
        {
            return new RibbonGroup();
        }

        public RibbonButton CreateRibbonButton()
        {
            return new RibbonButton();
        }

        public RibbonDialogLauncher CreateRibbonDialogLauncher()
        {
            return new RibbonDialogLauncher();
        }
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new List<RibbonTab>();
            factory.ribbons.Add(this);
        }

        public event RibbonUIEventHandler Load;

        public RibbonFactory Factory { get; private set; }

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public IList<RibbonTab> Tabs { get; private set; }

        // The host's side: Office loaded the ribbon.
        public void RaiseLoad()
        {
            var handler = Load;
            if (handler != null) handler(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonCollectionBase
    {
        readonly RibbonFactory factory;

        public RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        // The ribbon of that type that the add-in made with this factory (null before the host asked for ribbons).
        public T GetRibbon<T>() where T : RibbonBase
        {
            foreach (RibbonBase ribbon in factory.ribbons)
            {
                if (ribbon is T) return (T)ribbon;
            }
            return null;
        }
    }
}
