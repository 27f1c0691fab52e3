// Stand-in for Word's object model (Microsoft.Office.Interop.Word): the enums and event delegates the add-in uses.
// A plain stand-in that lets the project's code run without Word; the values are Word's.
namespace Microsoft.Office.Interop.Word
{
    public enum WdWrapType
    {
        wdWrapSquare = 0,
        wdWrapTight = 1,
        wdWrapThrough = 2,
        wdWrapNone = 3,
        wdWrapTopBottom = 4,
        wdWrapBehind = 5,
        wdWrapInline = 7
    }

    public enum WdOpenFormat
    {
        wdOpenFormatDocument = 1
    }

    public enum WdSaveOptions
    {
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1,
        wdDoNotSaveChanges = 0
    }

    public enum WdUnits
    {
        wdStory = 6,
        wdSection = 8
    }

    public enum WdHeaderFooterIndex
    {
        wdHeaderFooterPrimary = 1
    }

    public enum WdFieldType
    {
        wdFieldEmpty = -1
    }

    public enum WdViewType
    {
        wdPrintView = 3
    }

    public enum WdSaveFormat
    {
        wdFormatXPS = 18
    }

    public enum WdGoToItem
    {
        wdGoToSection = 0
    }

    public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);

    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
}
