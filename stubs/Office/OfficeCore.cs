// Stand-in for Microsoft.Office.Core (Office's shared type library): the add-in only imports the namespace,
// so it holds one placeholder type. A plain stand-in that lets the project's code run without Office.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}
