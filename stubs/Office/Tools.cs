// Stand-in for the VSTO runtime (Microsoft.Office.Tools): the add-in base class, custom task panes and the
// factory types. A plain stand-in that lets the project's code run without the VSTO runtime: a host program
// (stubs/Host) plays the runtime's part through RunStartup / RunShutdown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public interface IHostItemProvider
    {
        object GetHostObject(Type primaryType, string primaryCookie);
    }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        void FillCachedData(object hostItem);
        bool NeedsFill(object hostItem, string memberName);
    }

    public abstract class AddInBase : ISupportInitialize
    {
        readonly IServiceProvider serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        public ICachedDataProvider DataHost { get { return null; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // The runtime's part when the host loads the add-in: Initialize, InitializeDataBindings, the ribbons
        // (CreateRibbonObjects), then FinishInitialization, which raises Startup. Returns the ribbons.
        public IRibbonExtension[] RunStartup()
        {
            Initialize();
            InitializeDataBindings();
            IRibbonExtension[] ribbons = CreateRibbonObjects() ?? new IRibbonExtension[0];
            FinishInitialization();
            return ribbons;
        }

        // The runtime's part when the host unloads the add-in: OnShutdown, which raises Shutdown.
        public void RunShutdown()
        {
            OnShutdown();
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void InitializeDataBindings()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[0];
        }

        protected virtual void OnStartup()
        {
            var handler = Startup;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            var handler = Shutdown;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        // The host's object for the type (the Word Application), from the host's IHostItemProvider service.
        protected T GetHostItem<T>(Type type, string primaryCookie) where T : class
        {
            var provider = serviceProvider == null ? null : serviceProvider.GetService(typeof(IHostItemProvider)) as IHostItemProvider;
            return provider == null ? null : provider.GetHostObject(type, primaryCookie) as T;
        }
    }

    public class Factory
    {
        readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    public sealed class CustomTaskPane : IDisposable
    {
        bool visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
            Width = control.Width;
        }

        public event EventHandler VisibleChanged;

        public UserControl Control { get; private set; }

        public string Title { get; private set; }

        public int Width { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                // Office creates the pane's control (raising its Load) when the pane is first shown.
                if (visible && !Control.Created) Control.CreateControl();
                var handler = VisibleChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        // Disposing the pane disposes its control too, as closing it in Office does.
        public void Dispose()
        {
            visible = false;
            if (Control != null && !Control.IsDisposed) Control.Dispose();
        }
    }

    public sealed class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, IDisposable
    {
        readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        internal CustomTaskPaneCollection()
        {
        }

        public int Count { get { return panes.Count; } }

        public CustomTaskPane this[int index] { get { return panes[index]; } }

        // A new pane starts hidden, as in Office.
        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            panes.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            bool removed = panes.Remove(customTaskPane);
            if (removed) customTaskPane.Dispose();
            return removed;
        }

        public void RemoveAt(int index)
        {
            Remove(panes[index]);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Dispose()
        {
            while (panes.Count > 0) RemoveAt(panes.Count - 1);
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return new List<CustomTaskPane>(panes).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class SmartTagCollection : IDisposable
    {
        internal SmartTagCollection()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Dispose()
        {
        }
    }
}
