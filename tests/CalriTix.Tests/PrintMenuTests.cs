/*
 * Runs the print-making workflow end to end through the add-in host. Each test resets the
 * environment, puts rows into the Current Repository.sdf and question XML files on disk, then
 * clicks the real ribbon and form buttons. It then checks the Word documents, task panes and
 * ThisAddIn fields that result. Question sets up a question the way the print pane's search and
 * insert find it, and Xml wraps text as a one-paragraph WordprocessingML body. TestEnv.Dialogs
 * runs a click and collects what each dialog showed, so a test can assert the message that stopped
 * an action.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTix.Tests
{
    public class PrintMenuTests
    {
        /// <summary>
        /// Built from TestEnv.Es on each use. It names the working database that Question fills and
        /// the print forms read.
        /// </summary>
        static string Cur { get { return TestEnv.Es + "/MATH/Current/Repository.sdf"; } }
        /// <summary>
        /// NetQ holds provided (収録データ) questions and MyQ the user's own (マイデータ) ones. Both end in a
        /// slash because Question appends the id directly.
        /// </summary>
        const string NetQ = "/srv/CalriTix/Network/SysavelDB/SysavelES/MATH/MATH_問題/0000/";
        const string MyQ = "/srv/CalriTix/User/SysavelDB/user01/MATH/MATH_問題/MyData/0000/";

        // A question as the print side finds it: its GridTbl row in Current and its XML files.
        static void Question(string id, string flg, string folder, string category, string que, string ans)
        {
            // The id goes in unquoted, so it must be numeric. Every question gets the same K1021
            // value.
            TestEnv.Sql(Cur, "INSERT INTO GridTbl (id, title, category_code, my_flg, K1021) VALUES (" + id + ", 'Q" + id + "', '" + category + "', '" + flg + "', 'けいさん');");
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + id + "-Que.xml", Xml(que));
            // With a null answer only the -Que.xml file exists. Test one relies on this, so
            // 100001's answer is the only text in the answer section.
            if (ans != null) File.WriteAllText(folder + id + "-Ans.xml", Xml(ans));
        }

        static string Xml(string text)
        {
            // The text is placed inside w:t without escaping, so it must not contain XML special
            // characters. A $$ in it reaches the print as the question's position number.
            return "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + text + "</w:t></w:r></w:p></w:body></w:document>";
        }

        [Fact]
        public void NewPrintFromTheRibbonGetsItsDocumentPaneAndInsertedQuestions()
        {
            var host = TestEnv.Reset();
            ThisAddIn a = host.AddIn;
            // 01-01-01 and 01-02-01 share the prefix 01 that the first category node selects,
            // while 100002's 02-01-01 does not. The search at the end of this test therefore finds
            // exactly two hits.
            Question("100001", "収録データ", NetQ, "01-01-01", "たしざん$$の問題", "こたえ$$");
            Question("200001", "マイデータ", MyQ, "01-02-01", "ひきざん$$の問題", null);
            Question("100002", "収録データ", NetQ, "02-01-01", "かけ算の問題", null);
            // Wrapped in Dialogs because with default settings this click shows a notice before
            // the menu. SettingsTests turns that notice off and then sees no dialog.
            TestEnv.Dialogs(() => host.Button("button_MakePrint").PerformClick());
            TestEnv.Click(Application.OpenForms.OfType<Form_PrintMenu>().Single(), "buttonNew");
            // formPrintNew is set while the new-print form is open, and is null again once OK
            // succeeds (checked below).
            Form_PrintNew f = a.formPrintNew;
            TestEnv.Get<TextBox>(f, "textBoxTitle").Text = "たしざんプリント";
            TreeView tree = TestEnv.Get<TreeView>(f, "treeViewCategory");
            // The first child of the root node gives PrintCategry "01" in the tuple below.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Assert.Equal("標準", TestEnv.Get<ComboBox>(f, "comboBoxTemplate").Text);
            TestEnv.Click(f, "buttonOK");

            Word.Document doc = host.Application.ActiveDocument;
            Assert.StartsWith("プリント_", doc.Name);
            Assert.Null(a.formPrintNew);
            Assert.Equal(Path.GetFileNameWithoutExtension(doc.Name), a.myCustomTaskPane2.Title);
            UserControl_MakePrint uc = a.userControlMakePrint;
            Assert.Same(uc, a.myCustomTaskPane2.Control);
            // A new print has PrintMakeMode 0, the name column 指定なし, PrintMake_F true and no
            // PrintID.
            Assert.Equal(new object[] { "たしざんプリント", "01", "標準", "指定なし", 0, true, null },
                new object[] { a.PrintTitle, a.PrintCategry, a.PrintTemplate, a.PrintNameColumnQ, a.PrintMakeMode, a.PrintMake_F, a.PrintID });

            // a search in 小1 and both hits inserted
            TreeView qtree = TestEnv.Get<TreeView>(uc, "treeView_Categories");
            // The same node in the pane's own tree. The search returns 100001 from the network
            // folder and 200001 from MyData, but not 02-01-01.
            qtree.SelectedNode = qtree.Nodes[0].Nodes[0];
            TestEnv.Click(uc, "button_Search");
            ListBox found = TestEnv.Get<ListBox>(uc, "listBox_Search");
            Assert.Equal(2, found.Items.Count);
            // Each insert appends the selected hit. The click order sets both MondaiList and the
            // order in the text.
            for (int i = 0; i < 2; i++)
            {
                found.SelectedIndex = i;
                TestEnv.Click(uc, "button_Insert");
            }
            Assert.Equal(new[] { "100001", "200001" }, a.MondaiList);
            // Questions go to section 1 and answers to section 2.
            Assert.Equal(2, doc.Sections.Count);
            string questions = doc.Sections[1].Range.Text;
            Assert.StartsWith("プリント", questions);
            // $$ was replaced by the full-width running number: たしざん$$ became たしざん１ as the first
            // insert, and ひきざん$$ became ひきざん２ as the second.
            Assert.True(questions.IndexOf("たしざん１の問題") < questions.IndexOf("ひきざん２の問題"));
            Assert.Contains("こたえ１", doc.Sections[2].Range.Text);

            // While a print is being edited, the ribbon button refuses with this message instead
            // of opening the menu again.
            Assert.StartsWith("別のプリントを編集中です！", TestEnv.Dialogs(() => host.Button("button_MakePrint").PerformClick()).Single());
        }

        [Fact]
        public void OwnPrintReopensForChangeWithItsIdAndQuestions()
        {
            var host = TestEnv.Reset();
            ThisAddIn a = host.AddIn;
            Question("100001", "収録データ", NetQ, "01-01-01", "たしざん", null);
            Question("100002", "収録データ", NetQ, "02-01-01", "かけ算", null);
            // Only 200001 is マイデータ, so it alone is listed in listBoxMyPrint. Its print_list sort
            // values run opposite to the question ids, so MondaiList must come back as 100002 then
            // 100001.
            TestEnv.Sql(Cur, "INSERT INTO prints (id, title, category_code, template_id, name_id, my_flg, name_col_id, name_ans_id) VALUES"
                + " (100001, '収録プリント', '01', 1001, 1000, '収録データ', 1000, 1006), (200001, '九九プリント', '02', 1001, 1006, 'マイデータ', 1000, 1006);"
                + "INSERT INTO print_list (print_id, sort, question_id) VALUES (200001, 2, 100001), (200001, 1, 100002);");
            // The saved document is named by the print id, and buttonChange opens its content.
            string folder = "/srv/CalriTix/User/SysavelDB/user01/MATH/MATH_マイプリント/0000";
            Directory.CreateDirectory(folder);
            Word.Document saved = host.Application.Documents.Add();
            saved.Content.Text = "九九プリントの本文";
            saved.SaveAs(folder + "/200001.docx");
            saved.Close();

            var menu = new Form_PrintMenu();
            menu.Show();
            ListBox list = TestEnv.Get<ListBox>(menu, "listBoxMyPrint");
            Assert.Equal("九九プリント", list.Items.Cast<string>().Single());
            list.SelectedIndex = 0;
            TestEnv.Click(menu, "buttonChange");

            Word.Document doc = host.Application.ActiveDocument;
            Assert.StartsWith("プリント_", doc.Name);
            Assert.Contains("九九プリントの本文", doc.Content.Text);
            // PrintMakeMode 1 marks a change. The name columns follow the row: name_id 1006 gives
            // Q 解答, name_ans_id 1006 gives A 解答 and name_col_id 1000 gives C 指定なし. template_id
            // 1001 shows as 標準.
            Assert.Equal(new object[] { "200001", 1, "九九プリント", "02", "標準", "解答", "解答", "指定なし" },
                new object[] { a.PrintID, a.PrintMakeMode, a.PrintTitle, a.PrintCategry, a.PrintTemplate, a.PrintNameColumnQ, a.PrintNameColumnA, a.PrintNameColumnC });
            Assert.Equal(new[] { "100002", "100001" }, a.MondaiList);
            Assert.IsType<UserControl_UpdatePrint>(a.myCustomTaskPane2.Control);
            Assert.Same(a.userControlUpdatePrint, a.myCustomTaskPane2.Control);
            // Each entry is a full-width number, a full-width space and the GridTbl title, in sort
            // order.
            Assert.Equal(new[] { "１　Q100002", "２　Q100001" }, TestEnv.Get<ListBox>(a.userControlUpdatePrint, "listBox_Mondai").Items.Cast<string>());
        }

        [Fact]
        public void DuplicatePrintTitleIsRefused()
        {
            var host = TestEnv.Reset();
            // An existing print with this exact title is enough to block a new one.
            TestEnv.Sql(Cur, "INSERT INTO prints (id, title, category_code, my_flg, filename) VALUES (200001, '九九プリント', '02', 'マイデータ', '200001.docx');");
            var f = new Form_PrintNew();
            f.Show();
            TestEnv.Get<TextBox>(f, "textBoxTitle").Text = "九九プリント";
            Assert.StartsWith("同じタイトルのプリントが既に登録されています！", TestEnv.Dialogs(() => TestEnv.Click(f, "buttonOK")).Single());
            // The refusal happens before any document is created.
            Assert.Equal(0, host.Application.Documents.Count);
            f.Close();
        }

        [Fact]
        public void NewPrintStartsWithTheChosenNameColumnAndAMissingOneStopsIt()
        {
            var host = TestEnv.Reset();
            // Row 1007 points to a file that is never written, so choosing it must stop OK.
            TestEnv.Sql(Cur, "INSERT INTO names (id, title, path, sort) VALUES (1007, '消えた欄', '{root}/SysavelES/MATH/names/消えた欄.docx', 3)");
            // Each call builds a fresh form with the same title and first category, and picks the
            // name column by its title.
            Func<string, Form_PrintNew> open = name =>
            {
                var f = new Form_PrintNew();
                f.Show();
                TestEnv.Get<TextBox>(f, "textBoxTitle").Text = "名前欄つきプリント";
                TreeView tree = TestEnv.Get<TreeView>(f, "treeViewCategory");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                TestEnv.Get<ComboBox>(f, "comboBoxNameColumn").SelectedItem = name;
                return f;
            };
            Form_PrintNew missing = open("消えた欄");
            Assert.StartsWith("名前欄の文書が見つかりません！", TestEnv.Dialogs(() => TestEnv.Click(missing, "buttonOK")).Single());
            Assert.Equal(0, host.Application.Documents.Count);
            missing.Close();

            // 解答 exists after Reset, so this second form goes through.
            TestEnv.Click(open("解答"), "buttonOK");
            Assert.Equal(1, host.Application.Documents.Count);
            // The document starts with the name column's text, then a paragraph mark, then the
            // print.
            Assert.StartsWith("解答\rプリント", host.Application.ActiveDocument.Content.Text);
            Assert.Equal("解答", host.AddIn.PrintNameColumnQ);
        }

        [Fact]
        public void ANameColumnSavedUnderANewNameReplacesTheOldEntryAndFile()
        {
            var host = TestEnv.Reset();
            var menu = new Form_PrintMenu();
            menu.Show();
            // Kind index 1 is the name-column kind, as the 名前欄_ document in the next test shows.
            // Index 1 in comboBoxNames picks an existing entry, whose title is then replaced.
            TestEnv.Get<ComboBox>(menu, "comboBoxShurui").SelectedIndex = 1;
            TestEnv.Get<ComboBox>(menu, "comboBoxNames").SelectedIndex = 1;
            TestEnv.Get<TextBox>(menu, "textBoxNamesTitle").Text = "解答欄";
            TestEnv.Click(menu, "buttonNames");
            // Saving the opened document is what writes the entry and the file, so the asserts
            // come after it.
            TestEnv.Dialogs(() => host.Application.ActiveDocument.Save());

            // The entry keeps id 1006 but takes the new title. Its path keeps the {root} prefix
            // and is stored with backslashes.
            Assert.Equal("1006|解答欄|{root}\\SysavelES\\MATH\\names\\解答欄.docx", TestEnv.Sql(Cur, "SELECT id, title, path FROM names WHERE id > 1000"));
            // The per-user Repository.sdf gets the new title as well.
            Assert.Equal("解答欄", TestEnv.Sql(TestEnv.Es + "/MATH/user01/Repository.sdf", "SELECT title FROM names"));
            // Only the new file remains in the names folder; the old one is gone.
            Assert.Equal(new[] { "解答欄.docx" }, Directory.GetFiles(TestEnv.Es + "/MATH/names").Select(Path.GetFileName));
        }

        [Fact]
        public void TemplateAndNameColumnDocumentsCarryWhatTheirSaveNeeds()
        {
            var host = TestEnv.Reset();
            ThisAddIn a = host.AddIn;
            var menu = new Form_PrintMenu();
            menu.Show();
            // The kind combo keeps its default, which opens a template (書式_) document. Index 1 of
            // the names picks 標準.
            TestEnv.Get<ComboBox>(menu, "comboBoxNames").SelectedIndex = 1;
            TestEnv.Click(menu, "buttonNames");
            Word.Document doc = host.Application.ActiveDocument;
            Assert.StartsWith("書式_", doc.Name);
            Assert.True(ClsWord.IsMyDocument(doc.Name));
            Assert.StartsWith("プリント", doc.Content.Text);
            // These fields are what the later save reads: the title, its kind, and the old path
            // and title of the entry being edited.
            Assert.Equal(new[] { "標準", "書式", @"{root}\SysavelES\MATH\templates\標準.docx", "標準" },
                new[] { a.NamesTitle, a.NamesTitleShurui, a.OldWordName, a.OldTitleName });

            menu = new Form_PrintMenu();
            menu.Show();
            TestEnv.Get<ComboBox>(menu, "comboBoxShurui").SelectedIndex = 1;
            TestEnv.Get<TextBox>(menu, "textBoxNamesTitle").Text = "氏名欄";
            // A typed title with no existing entry chosen opens an empty name-column document,
            // leaving the old path and title null.
            TestEnv.Click(menu, "buttonNames");
            doc = host.Application.ActiveDocument;
            Assert.StartsWith("名前欄_", doc.Name);
            Assert.Equal("\r", doc.Content.Text);
            Assert.Equal(new[] { "氏名欄", "名前欄", null, null }, new[] { a.NamesTitle, a.NamesTitleShurui, a.OldWordName, a.OldTitleName });
        }
    }
}
