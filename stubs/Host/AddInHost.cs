// Stand-in for Word and the VSTO runtime as the add-in's host: creates the Word Application stand-in, loads
// CalriTix.ThisAddIn the way the VSTO runtime does, hands out its ribbons and unloads it. No window: the example
// program (Program.cs) and the tests both use it.
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTixHost
{
    public sealed class AddInHost : IServiceProvider, IHostItemProvider
    {
        public AddInHost()
        {
            Application = new Word.Application();
            Factory = new ApplicationFactory();
            Ribbons = new List<RibbonBase>();
        }

        public Word.Application Application { get; private set; }

        public ApplicationFactory Factory { get; private set; }

        public CalriTix.ThisAddIn AddIn { get; private set; }

        public List<RibbonBase> Ribbons { get; private set; }

        // The add-in's task panes (null before Start).
        public CustomTaskPaneCollection CustomTaskPanes { get { return Factory.CustomTaskPanes; } }

        // Loads the add-in: Initialize, InitializeDataBindings, its ribbons, FinishInitialization (Startup), then
        // each ribbon's Load. The add-in's Globals take one add-in per process.
        public void Start()
        {
            AddIn = new CalriTix.ThisAddIn(Factory, this);
            foreach (IRibbonExtension ribbon in AddIn.RunStartup())
            {
                if (ribbon is RibbonBase) Ribbons.Add((RibbonBase)ribbon);
            }
            foreach (RibbonBase ribbon in Ribbons) ribbon.RaiseLoad();
        }

        // Unloads the add-in: OnShutdown (Shutdown).
        public void Stop()
        {
            if (AddIn != null) AddIn.RunShutdown();
        }

        // The ribbon button with that Name (null if none).
        public RibbonButton Button(string name)
        {
            foreach (RibbonGroup group in Groups())
                foreach (RibbonControl item in group.Items)
                    if (item is RibbonButton && item.Name == name) return (RibbonButton)item;
            return null;
        }

        // The ribbon group with that Name (null if none).
        public RibbonGroup Group(string name)
        {
            foreach (RibbonGroup group in Groups())
                if (group.Name == name) return group;
            return null;
        }

        IEnumerable<RibbonGroup> Groups()
        {
            foreach (RibbonBase ribbon in Ribbons)
                foreach (RibbonTab tab in ribbon.Tabs)
                    foreach (RibbonGroup group in tab.Groups)
                        yield return group;
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IHostItemProvider) ? this : null;
        }

        object IHostItemProvider.GetHostObject(Type primaryType, string primaryCookie)
        {
            return primaryType == typeof(Word.Application) ? Application : null;
        }
    }
}
