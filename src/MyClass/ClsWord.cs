// TEMPORARY SHELL (coordinator): replaced by the real ClsWord.
// AddCustomPane / IsMyDocument / GetPanelName / DeleteCustomPanes: as the contract with issue 3 describes them
// (to be replaced by issue 3's ClsWord).
namespace CalriTix.MyClass
{
    public static partial class ClsWord
    {
        public static bool IsPrintEditing() { return false; }

        public static Microsoft.Office.Tools.CustomTaskPane AddCustomPane(Microsoft.Office.Interop.Word.Document doc, System.Windows.Forms.UserControl control, string panelName)
        {
            Globals.ThisAddIn.DocumentsList.Add(doc.Name);
            Globals.ThisAddIn.ControlsList.Add(panelName);
            Microsoft.Office.Tools.CustomTaskPane pane = Globals.ThisAddIn.CustomTaskPanes.Add(control, panelName);
            pane.Visible = true;
            return pane;
        }

        public static bool IsMyDocument(string docName) { return Globals.ThisAddIn.DocumentsList.Contains(docName); }

        public static string GetPanelName(string docName)
        {
            int i = Globals.ThisAddIn.DocumentsList.IndexOf(docName);
            return i < 0 ? null : Globals.ThisAddIn.ControlsList[i];
        }

        public static int SavePrint(string panelName) { return -1; }
        public static int SaveQuestion(string panelName) { return -1; }
        public static int SaveTemplate() { return -1; }
        public static int SaveNameColumn() { return -1; }

        public static void DeleteCustomPanes(string docName)
        {
            string panelName = GetPanelName(docName);
            for (int i = Globals.ThisAddIn.CustomTaskPanes.Count - 1; i >= 0; i--)
            {
                if (Globals.ThisAddIn.CustomTaskPanes[i].Title == panelName) Globals.ThisAddIn.CustomTaskPanes.RemoveAt(i);
            }
            int n = Globals.ThisAddIn.DocumentsList.IndexOf(docName);
            if (n >= 0)
            {
                Globals.ThisAddIn.DocumentsList.RemoveAt(n);
                Globals.ThisAddIn.ControlsList.RemoveAt(n);
            }
        }
    }
}
