/*
 * Drives ClsWord's save paths for question, print and template documents, and the removal of a
 * pane on close, through the add-in host that TestEnv resets for every test. NewDoc makes and
 * saves a document the way the menus do, and NewQuestionPane attaches a question pane whose
 * private fields and property controls are set directly. Each test then saves, either by doc.Save
 * (Ctrl+S) or by calling SaveQuestion or SavePrint with the pane name. It collects the dialogs
 * shown through TestEnv.Dialogs, answered with the given results, and checks the rows in the
 * current and the user's repositories and the files written.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using CalriTixHost;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTix.Tests
{
    // ClsWord: the question / print / template save from Word and the add-in documents' panes.
    public class ClsWordTests
    {
        /// <summary>
        /// Folder of user01's MyData question files for MATH; the first question saved, 200001, is
        /// expected here as 200001-Que.xml and 200001-Ans.xml.
        /// </summary>
        const string QFolder = "/srv/CalriTix/User/SysavelDB/user01/MATH/MATH_問題/MyData/0000/";
        /// <summary>
        /// xUnit builds a new instance for each test, so this initializer resets the environment
        /// before every test and keeps the host for its buttons, panes and add-in flags.
        /// </summary>
        readonly AddInHost host = TestEnv.Reset();

        /// <summary>
        /// Current repository of the MATH data, where saves are expected to register questions,
        /// prints and templates.
        /// </summary>
        static string Cur { get { return TestEnv.Es + "/MATH/Current/Repository.sdf"; } }

        /// <summary>
        /// User01's own repository, which is expected to get its own row for each question, print
        /// or template saved.
        /// </summary>
        static string Mine { get { return TestEnv.Es + "/MATH/user01/Repository.sdf"; } }

        // An add-in document as the menus make it: saved at once under TEMP as <kind>_<time>.docx.
        static Word.Document NewDoc(string kind, string text)
        {
            Word.Document doc = TestEnv.Host.Application.Documents.Add();
            doc.Content.Text = text;
            // The flag is raised only around this SaveAs and lowered again, so any later doc.Save
            // in a test runs with it false.
            TestEnv.AddIn.DocumentSave_F = true;
            // The name is the kind (問題, プリント or 書式) plus a 17-digit time stamp down to the
            // millisecond.
            doc.SaveAs(TestEnv.Es + "/TEMP/" + kind + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".docx");
            TestEnv.AddIn.DocumentSave_F = false;
            return doc;
        }

        static string Panel(Word.Document doc)
        {
            // The pane name is the file name without .docx; the tests pass this same string to
            // AddCustomPane, SetPanelName, SaveQuestion and SavePrint.
            return doc.Name.Replace(".docx", "");
        }

        // The question pane with the controls its Load makes (Tag = property_types id), set here whether Load ran or not.
        static UserControl_MakeQuestion NewQuestionPane(Word.Document doc, string title)
        {
            var uc = new UserControl_MakeQuestion();
            // The pane is added before SetPanelName and before the fields are set, and the
            // controls below replace whatever was in its flow panel.
            ClsWord.AddCustomPane(doc, uc, Panel(doc));
            uc.SetPanelName(Panel(doc));
            Set(uc, "strKyokaID", "MATH");
            Set(uc, "textBox_Title", new TextBox { Text = title });
            TreeView tree = TestEnv.Get<TreeView>(uc, "treeView_Categories");
            // The first child of the first root node becomes the selected category, and its Tag 01
            // is the category_code the first test expects; SetCategory later changes only this
            // Tag.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            tree.SelectedNode.Tag = "01";
            // Each control's Tag is a property type id: 1030 saves the selected grade, which the
            // first test also expects in GridTbl column K1030.
            var grade = new ComboBox { Tag = "1030" };
            grade.Items.Add("小1");
            grade.SelectedIndex = 0;
            // Of the two 1031 radio buttons only the checked one, 短答, is expected as the saved
            // value.
            var radios = new FlowLayoutPanel();
            radios.Controls.Add(new RadioButton { Text = "選択", Tag = "1031" });
            radios.Controls.Add(new RadioButton { Text = "短答", Tag = "1031", Checked = true });
            // Both 1032 boxes are checked, and the expected value joins their texts in order with
            // '|'.
            var checks = new FlowLayoutPanel();
            checks.Controls.Add(new CheckBox { Text = "知識・技能", Tag = "1032", Checked = true });
            checks.Controls.Add(new CheckBox { Text = "思考・判断・表現", Tag = "1032", Checked = true });
            // Clearing first leaves exactly these three property controls in the panel.
            uc.GetFlowPanel().Controls.Clear();
            uc.GetFlowPanel().Controls.AddRange(new Control[] { grade, radios, checks });
            return uc;
        }

        static void Set(object o, string field, object value)
        {
            // Finds private or internal instance fields of the runtime type, but not private ones
            // of its base classes; a misspelt name makes GetField return null and SetValue throw
            // NullReferenceException.
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        static void SetCategory(UserControl_MakeQuestion uc, string code)
        {
            // Changes only the selected node's Tag, so the next save carries the new category
            // code, such as 02 in the overwrite tests.
            TestEnv.Get<TreeView>(uc, "treeView_Categories").SelectedNode.Tag = code;
        }

        [Fact]
        public void CtrlSOnAQuestionWithMath30RegistersItAsMyData()
        {
            // The '\f' splits the document: the text before it is expected in the -Que.xml file
            // and the text after it in the -Ans.xml file.
            Word.Document doc = NewDoc("問題", "1+2はいくつですか。\f答えは3です。");
            NewQuestionPane(doc, "たしざんテスト");
            // The button puts an equation into the document, which shows in its text as
            // [Equation.3]; after the save, Sushiki30_F is expected down again.
            host.Button("button_MATH30Insert").PerformClick();
            Assert.Contains("[Equation.3]", doc.Content.Text);

            // Saving through Word's own Save runs the add-in's Ctrl+S handling; the list holds
            // both message texts and the names of the forms shown, such as Form_QuestionSavedMess.
            var shown = TestEnv.Dialogs(() => doc.Save());

            Assert.Contains("Form_QuestionSavedMess", shown);
            Assert.DoesNotContain("問題の登録に失敗しました！", shown);
            Assert.False(host.AddIn.Sushiki30_F);
            // 200001 is the first user question id expected, since the WHERE keeps only ids from
            // 200000 up; my_flg marks the row as マイデータ.
            Assert.Equal("200001|たしざんテスト|01|マイデータ", TestEnv.Sql(Cur, "SELECT id, title, category_code, my_flg FROM questions WHERE id >= 200000"));
            Assert.Equal("短答", TestEnv.Sql(Cur, "SELECT value FROM property_values WHERE question_id = 200001 AND type_id = 1031"));
            Assert.Equal("知識・技能|思考・判断・表現", TestEnv.Sql(Cur, "SELECT value FROM property_values WHERE question_id = 200001 AND type_id = 1032"));
            Assert.Equal("小1", TestEnv.Sql(Cur, "SELECT K1030 FROM GridTbl WHERE id = 200001"));
            Assert.Contains("1+2はいくつですか", File.ReadAllText(QFolder + "200001-Que.xml"));
            Assert.Contains("答えは3です", File.ReadAllText(QFolder + "200001-Ans.xml"));
            Assert.Equal("たしざんテスト", TestEnv.Sql(Mine, "SELECT title FROM questions"));
            Assert.True(ClsWord.IsMyDocument(doc.Name));
            Assert.True(doc.Saved);
        }

        [Fact]
        public void ASecondSaveUnderTheSameTitleAsksAndOverwritesTheSameQuestion()
        {
            Word.Document doc = NewDoc("問題", "5-2はいくつですか。\f答えは3です。");
            var uc = NewQuestionPane(doc, "ひきざんテスト");
            // The first save of the title is expected to return 0 and to create 200001 with
            // category 01.
            TestEnv.Dialogs(() => Assert.Equal(0, ClsWord.SaveQuestion(Panel(doc))));
            SetCategory(uc, "02");

            // Answering No to the overwrite question gives -9 and leaves OverWrite_F false.
            var shown = TestEnv.Dialogs(() => Assert.Equal(-9, ClsWord.SaveQuestion(Panel(doc))), DialogResult.No);
            Assert.Equal("同じタイトルの問題が登録されています。" + Environment.NewLine + "上書きしますか？", shown[0]);
            Assert.False(host.AddIn.OverWrite_F);

            // Answering Yes rewrites the same id 200001 with category 02, keeping one question row
            // and one GridTbl row instead of adding another.
            TestEnv.Dialogs(() => Assert.Equal(0, ClsWord.SaveQuestion(Panel(doc))), DialogResult.Yes);
            Assert.True(host.AddIn.OverWrite_F);
            Assert.Equal("200001", host.AddIn.OverWrite_ID);
            Assert.Equal("200001|02", TestEnv.Sql(Cur, "SELECT id, category_code FROM questions WHERE id >= 200000"));
            Assert.Equal("1", TestEnv.Sql(Cur, "SELECT Count(*) FROM GridTbl WHERE id = 200001"));
        }

        // Each save writes the grid row of every question flagged uppdate = 1 once, from the
        // properties GridTbl has a column for (1009 has none).
        [Fact]
        public void SavesRewriteTheGridRowOfEachFlaggedQuestionOnce()
        {
            // 100005 is a question left flagged uppdate = 1 with its grid row, so the save has to
            // rewrite that row too rather than add a second one.
            TestEnv.Sql(Cur, "INSERT INTO questions (id, title, uppdate) VALUES (100005, '残った問題', 1); INSERT INTO GridTbl (id, title) VALUES (100005, '残った問題')");
            Word.Document doc = NewDoc("問題", "2+2はいくつですか。\f答えは4です。");
            // A 1009 control gives a property that has no GridTbl column; the save is still
            // expected to return 0.
            NewQuestionPane(doc, "たしざんテスト").GetFlowPanel().Controls.Add(new TextBox { Tag = "1009", Text = "列のない項目" });
            TestEnv.Dialogs(() => Assert.Equal(0, ClsWord.SaveQuestion(Panel(doc))));
            // The second save, answered Yes to the overwrite, runs the grid rewrite again; the
            // GROUP BY below shows each id with a count of one and no uppdate flag left.
            TestEnv.Dialogs(() => Assert.Equal(0, ClsWord.SaveQuestion(Panel(doc))), DialogResult.Yes);
            Assert.Equal("100005|1|残った問題 200001|1|たしざんテスト", TestEnv.Sql(Cur, "SELECT id, COUNT(*), title FROM GridTbl GROUP BY id").Replace("\n", " "));
            Assert.Equal("小1", TestEnv.Sql(Cur, "SELECT K1030 FROM GridTbl WHERE id = 200001"));
            Assert.Equal("0", TestEnv.Sql(Cur, "SELECT COUNT(*) FROM questions WHERE uppdate = 1"));
        }

        [Fact]
        public void AFailedOverwriteFromTheDbSaveButtonPutsBackTheDatabaseAndTheFiles()
        {
            Word.Document doc = NewDoc("問題", "3×4はいくつですか。\f答えは12です。");
            var uc = NewQuestionPane(doc, "かけざんテスト");
            // The first save makes 200001 with category 01, and its question XML is kept in
            // before.
            TestEnv.Dialogs(() => ClsWord.SaveQuestion(Panel(doc)));
            string before = File.ReadAllText(QFolder + "200001-Que.xml");
            doc.Content.Text = "書きかえた問題文です。\f書きかえた答えです。";
            SetCategory(uc, "02");
            // Without property_values, the overwrite that follows fails in the database.
            TestEnv.Sql(Cur, "DROP TABLE property_values");

            // Both dialogs before the failure are answered Yes; the button is expected to report
            // the failure, yet put back the earlier Que.xml and leave category 01 in the database.
            var shown = TestEnv.Dialogs(() => TestEnv.Click(uc, "button_DBSave"), DialogResult.Yes, DialogResult.Yes);

            Assert.Contains("問題の登録に失敗しました！", shown);
            Assert.True(host.AddIn.OverWrite_F);
            Assert.Equal(before, File.ReadAllText(QFolder + "200001-Que.xml"));
            Assert.Equal("01", TestEnv.Sql(Cur, "SELECT category_code FROM questions WHERE id = 200001"));
        }

        [Fact]
        public void SavePrintRegistersANewPrintWithItsQuestionsAndDocument()
        {
            ThisAddIn a = host.AddIn;
            Word.Document doc = NewDoc("プリント", "たしざんプリント");
            // A plain UserControl pane is enough for IsPrintEditing to be expected true for a プリント
            // document.
            ClsWord.AddCustomPane(doc, new UserControl(), Panel(doc));
            Assert.True(ClsWord.IsPrintEditing());
            a.PrintTitle = "たしざんプリント";
            a.PrintCategry = "01";
            a.PrintTemplate = "標準";
            a.PrintNameColumnA = "解答";
            // The MondaiList order becomes print_list.sort: 200001 first and 100001 second.
            a.MondaiList.Add("200001");
            a.MondaiList.Add("100001");

            TestEnv.Dialogs(() => Assert.Equal(0, ClsWord.SavePrint(Panel(doc))));

            Assert.Equal("200001", a.PrintID);
            // The expected row pairs 標準 with template_id 1001 and 解答 with name_ans_id 1006, with
            // name_id 1000; the file name is the new id plus .docx.
            Assert.Equal("200001|たしざんプリント|01|1001|1000|1006|マイデータ|200001.docx",
                TestEnv.Sql(Cur, "SELECT id, title, category_code, template_id, name_id, name_ans_id, my_flg, filename FROM prints WHERE id >= 200000"));
            Assert.Equal("200001|1\n100001|2", TestEnv.Sql(Cur, "SELECT question_id, sort FROM print_list WHERE print_id = 200001 ORDER BY sort"));
            Assert.True(File.Exists("/srv/CalriTix/User/SysavelDB/user01/MATH/MATH_マイプリント/0000/200001.docx"));
            Assert.Equal("たしざんプリント", TestEnv.Sql(Mine, "SELECT title FROM prints"));
            // The open document keeps its プリント_ name after SavePrint.
            Assert.StartsWith("プリント_", doc.Name);
        }

        [Fact]
        public void CtrlSOnATemplateRegistersItForTheUserAndTheCurrentData()
        {
            Word.Document doc = NewDoc("書式", "学年だより");
            ClsWord.AddCustomPane(doc, new UserControl(), Panel(doc));
            // NamesTitle supplies the template's title; the save is expected to show no dialog at
            // all.
            host.AddIn.NamesTitle = "学年だより";

            var shown = TestEnv.Dialogs(() => doc.Save());

            Assert.Empty(shown);
            // The path is stored with a {root} marker and backslashes, while the file itself is
            // expected under Es/MATH/templates; id > 1001 leaves out the rows at 1001 and below.
            string row = "学年だより|{root}\\SysavelES\\MATH\\templates\\学年だより.docx";
            Assert.Equal(row, TestEnv.Sql(Cur, "SELECT title, path FROM templates WHERE id > 1001"));
            Assert.Equal(row, TestEnv.Sql(Mine, "SELECT title, path FROM templates"));
            Assert.True(File.Exists(TestEnv.Es + "/MATH/templates/学年だより.docx"));
        }

        [Fact]
        public void ClosingTheLastAddInDocumentAsksThenRemovesItsPane()
        {
            Word.Document doc = NewDoc("問題", "問題文");
            ClsWord.AddCustomPane(doc, new UserControl(), Panel(doc));

            // The cast picks _Document.Close, because on Document the name also means the Close
            // event; answering No to the closing question keeps the document and its pane.
            var shown = TestEnv.Dialogs(() => ((Word._Document)doc).Close(), DialogResult.No);
            Assert.Equal("[サンプル小学校ＤＢシステム] を終了しますか？", shown[0]);
            Assert.Equal(1, host.Application.Documents.Count);
            Assert.Equal(1, host.CustomTaskPanes.Count);

            // Answered Yes, the document, its pane and the add-in's DocumentsList entry are all
            // expected to be gone.
            TestEnv.Dialogs(() => ((Word._Document)doc).Close(), DialogResult.Yes);
            Assert.Equal(0, host.Application.Documents.Count);
            Assert.Equal(0, host.CustomTaskPanes.Count);
            Assert.Empty(host.AddIn.DocumentsList);
        }
    }
}
