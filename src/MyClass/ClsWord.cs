// TEMPORARY SHELL (coordinator): replaced by the real ClsWord.
namespace CalriTix.MyClass
{
    public static partial class ClsWord
    {
        public static bool IsPrintEditing() { return false; }
        public static bool IsMyDocument(string docName) { return false; }
        public static string GetPanelName(string docName) { return null; }
        public static int SavePrint(string panelName) { return -1; }
        public static int SaveQuestion(string panelName) { return -1; }
        public static int SaveTemplate() { return -1; }
        public static int SaveNameColumn() { return -1; }
        public static void DeleteCustomPanes(string docName) { }
    }
}
