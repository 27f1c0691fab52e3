// Stand-in for the VSTO runtime (Microsoft.VisualStudio.Tools.Applications.Runtime): the attribute the generated
// add-in class carries. A plain stand-in that lets the project's code run without the VSTO runtime.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : System.Attribute
    {
        public StartupObjectAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
