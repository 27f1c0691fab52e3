// Stand-in for the VSTO runtime for Word (Microsoft.Office.Tools.Word): the factory the add-in is given.
// A plain stand-in that lets the project's code run without the VSTO runtime. It keeps the task pane collection
// it made, so that the host can show the visible panes.
using System;

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory : Factory
    {
        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider,
            string primaryCookie, string identifier, object containerComponent)
        {
            CustomTaskPanes = new CustomTaskPaneCollection();
            return CustomTaskPanes;
        }

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider,
            string primaryCookie, string identifier, object containerComponent)
        {
            return new SmartTagCollection();
        }
    }
}
