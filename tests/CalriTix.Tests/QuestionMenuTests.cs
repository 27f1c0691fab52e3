/*
 * Covers question creation from the ribbon's 問題作成 button. OpenMenu expects the Form_Sushiki30
 * notice for MATH and returns the menu, with an id typed in if given. AddQuestion puts a questions
 * row in Current and writes both its Que and Ans XML. After a menu button opens a document, Pane
 * checks that exactly one visible task pane exists, that it is the add-in's myCustomTaskPane and
 * that it is titled by ClsWord.GetPanelName. Tagged finds property controls by Tag inside the
 * pane's flow panel. The tests check section text, callQuestionMode, NyuryokuCheck and the XML
 * written on save.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using CalriTixHost;
using Microsoft.Office.Tools;
using Xunit;

namespace CalriTix.Tests
{
    public class QuestionMenuTests
    {
        /// <summary>
        /// No trailing slash here; AddQuestion and the asserts add "/".
        /// </summary>
        const string NetQ = "/srv/CalriTix/Network/SysavelDB/SysavelES/MATH/MATH_問題/0000";
        const string MyQ = "/srv/CalriTix/User/SysavelDB/user01/MATH/MATH_問題/MyData/0000";

        // 問題作成 on the ribbon: for MATH the 算数30字欄 notice comes first, then the menu.
        static Form_QuestionMenu OpenMenu(AddInHost host, string id = null)
        {
            // For a form rather than a message box, Dialogs reports the form's type name.
            Assert.Equal(new[] { "Form_Sushiki30" }, TestEnv.Dialogs(() => host.Button("button_MakeQuestion").PerformClick()));
            var menu = Application.OpenForms.OfType<Form_QuestionMenu>().Single();
            // buttonKaihen and buttonChange read the id from this box.
            if (id != null) TestEnv.Get<TextBox>(menu, "textBoxID").Text = id;
            return menu;
        }

        // A question in the working DB with its 問題 / 解答 XML files.
        static void AddQuestion(string id, string title, string flg, string dir)
        {
            TestEnv.Sql(TestEnv.Es + "/MATH/Current/Repository.sdf", "INSERT INTO questions (id, title, my_flg) VALUES (" + id + ", '" + title + "', '" + flg + "')");
            Directory.CreateDirectory(dir);
            foreach (var f in new[] { new[] { "Que", "元の問題文" }, new[] { "Ans", "元の解答です" } })
                File.WriteAllText(dir + "/" + id + "-" + f[0] + ".xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + f[1] + "</w:t></w:r></w:p></w:body></w:document>");
        }

        static CustomTaskPane Pane(AddInHost host)
        {
            // Fails if there are no panes or more than one.
            CustomTaskPane pane = Assert.Single(host.CustomTaskPanes);
            Assert.True(pane.Visible);
            Assert.Same(pane, host.AddIn.myCustomTaskPane);
            Assert.Equal(pane.Title, ClsWord.GetPanelName(host.Application.ActiveDocument.Name));
            return pane;
        }

        static T Tagged<T>(UserControl_MakeQuestion uc, string tag) where T : Control
        {
            // Flattens exactly one level: a nested FlowLayoutPanel contributes its children, any
            // other control contributes itself. First throws if no control has the tag.
            return uc.GetFlowPanel().Controls.Cast<Control>().SelectMany(c => c is FlowLayoutPanel ? c.Controls.Cast<Control>() : new[] { c })
                .OfType<T>().First(c => (string)c.Tag == tag);
        }

        [Fact]
        public void NewQuestionIsTheTemplateInTempWithMakeQuestionPane()
        {
            var host = TestEnv.Reset();
            TestEnv.Click(OpenMenu(host), "buttonNew");
            var doc = host.Application.ActiveDocument;
            // 問題_ followed by 17 digits; the file itself lives in TEMP.
            Assert.Matches(@"^問題_\d{17}\.docx$", doc.Name);
            Assert.True(File.Exists(TestEnv.Es + "/TEMP/" + doc.Name));
            // MATH starts with two sections, with \f at the break.
            Assert.Equal("問題\f解答\r", doc.Content.Text);
            Assert.False(host.AddIn.DocumentSave_F);
            // callQuestionMode is 0 for new, 1 for a reworked question and 2 for a change.
            Assert.Equal(0, host.AddIn.callQuestionMode);
            var pane = Pane(host);
            Assert.Equal(doc.Name.Replace(".docx", ""), pane.Title);
            var uc = Assert.IsType<UserControl_MakeQuestion>(pane.Control);
            Assert.Same(uc, host.AddIn.userControlMakeQuestion);
            Assert.Equal(pane.Title, TestEnv.Get<string>(uc, "strPanelName"));
            Assert.Equal("MATH", uc.GetKyokaID());
            // the properties to register (領域 is SCIENCE's only)
            Assert.Equal(new[] { "1030", "1017", "1018", "1021", "1031", "1032" },
                uc.GetFlowPanel().Controls.Cast<Control>().Where(c => !(c is Label)).Select(c => (string)(c.Tag ?? c.Controls[0].Tag)));

            // a click in the category tree sets 学年 and the units; then 出題形式 and 評価規準
            TreeView tree = TestEnv.Get<TreeView>(uc, "treeView_Categories");
            TreeNode node = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
            // Calling the click handler by name, then selecting the node, fills the 1030/1017/1018
            // combos and makes GetCategory return 01-01-01.
            TestEnv.Call(uc, "treeView_Categories_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            tree.SelectedNode = node;
            Assert.Equal(new[] { "小1", "たしざん", "たしざん(1)" }, new[] { "1030", "1017", "1018" }.Select(t => Tagged<ComboBox>(uc, t).Text));
            Assert.Equal("01-01-01", uc.GetCategory());
            Tagged<RadioButton>(uc, "1031").Checked = true;
            Tagged<CheckBox>(uc, "1032").Checked = true;
            // NyuryokuCheck returns 0 and shows nothing once every required property is set.
            Assert.Empty(TestEnv.Dialogs(() => Assert.Equal(0, uc.NyuryokuCheck())));

            // 表示: 解答 goes to the answer section, 問題/解答 splits the window
            ComboBox style = TestEnv.Get<ComboBox>(uc, "comboBox_Style");
            // Index 1 moves the selection to the start of section 2; index 2 splits the window.
            style.SelectedIndex = 1;
            Assert.Equal(doc.Sections[2].Range.Start, host.Application.Selection.Start);
            style.SelectedIndex = 2;
            Assert.True(host.Application.ActiveWindow.Split);
        }

        [Fact]
        public void EmptyGakunenShowsItsMessageAndSavesNothing()
        {
            var host = TestEnv.Reset();
            TestEnv.Click(OpenMenu(host), "buttonNew");
            var uc = (UserControl_MakeQuestion)Pane(host).Control;
            Tagged<RadioButton>(uc, "1031").Checked = true;
            Tagged<CheckBox>(uc, "1032").Checked = true;
            // Without a tree click the 1030 combo stays empty, so the save stops at its message.
            // No backup is made and no row is written.
            var shown = TestEnv.Dialogs(() => TestEnv.Click(uc, "button_DBSave"));
            Assert.StartsWith("カテゴリのフォルダアイコンをクリックして", Assert.Single(shown));
            Assert.False(File.Exists(TestEnv.Es + "/TEMP/BACK/MATH/Repository.sdf"));
            Assert.Equal("0", TestEnv.Sql(TestEnv.Es + "/MATH/Current/Repository.sdf", "SELECT COUNT(*) FROM questions"));
        }

        [Fact]
        public void QuestionFromAnExistingOneGetsItsXmlAndTitleKaihen()
        {
            var host = TestEnv.Reset();
            AddQuestion("100001", "たしざん_上", "収録データ", NetQ);
            TestEnv.Click(OpenMenu(host, "100001"), "buttonKaihen");
            // The document is built from the existing question's XML, and the title gains _改編.
            Assert.StartsWith("元の問題文\f元の解答です\r", host.Application.ActiveDocument.Content.Text);
            Assert.Equal(1, host.AddIn.callQuestionMode);
            var uc = Assert.IsType<UserControl_MakeQuestion>(Pane(host).Control);
            Assert.Equal("たしざん_上_改編", uc.GetTitle());
        }

        [Fact]
        public void ChangeOfOwnQuestionAndItsSaveRewriteTheXml()
        {
            var host = TestEnv.Reset();
            AddQuestion("100001", "たしざん_上", "収録データ", NetQ);
            AddQuestion("200001", "自分の問題", "マイデータ", MyQ);
            var menu = OpenMenu(host, "100001");
            // A 収録データ question cannot be changed, and no document opens.
            Assert.Equal(new[] { "変更できるのは自分で作成した問題だけです！" }, TestEnv.Dialogs(() => TestEnv.Click(menu, "buttonChange")));
            Assert.Equal(0, host.Application.Documents.Count);
            TestEnv.Get<TextBox>(menu, "textBoxID").Text = "200001";
            TestEnv.Click(menu, "buttonChange");
            var doc = host.Application.ActiveDocument;
            Assert.StartsWith("元の問題文\f元の解答です\r", doc.Content.Text);
            Assert.Equal(2, host.AddIn.callQuestionMode);
            var pane = Pane(host);
            var uc = Assert.IsType<UserControl_UpdateQuestion>(pane.Control);
            Assert.Same(uc, host.AddIn.userControlUpdateQuestion);
            Assert.Equal(new[] { "200001", "自分の問題", pane.Title },
                new[] { TestEnv.Get<TextBox>(uc, "textBoxID").Text, TestEnv.Get<TextBox>(uc, "textBoxTitle").Text, TestEnv.Get<string>(uc, "strPanelName") });

            // The \f is included so the replaced text keeps the break between question and answer.
            doc.Sections[1].Range.Text = "変更した問題文\f";
            // Ctrl+S saves through the pane's 保存; the previews (WPF) cannot be made under Mono: their message comes once per section
            var shown = TestEnv.Dialogs(() => doc.Save(), DialogResult.Yes);
            Assert.Equal(new[] { "データベースに保存しますか？", "問題をデータベースに保存しました！" }, shown.Where(m => !m.Contains("プレビュー作成エラー")));
            Assert.Contains("変更した問題文", File.ReadAllText(MyQ + "/200001-Que.xml"));
            Assert.Contains("元の解答です", File.ReadAllText(MyQ + "/200001-Ans.xml"));
            // The previous XML is kept in TEMP/BACK.
            Assert.Contains("元の問題文", File.ReadAllText(TestEnv.Es + "/TEMP/BACK/200001-Que.xml"));

            // a second Ctrl+S after the pane's save registers the new text again
            doc.Sections[1].Range.Text = "二度目の問題文\f";
            Assert.Contains("データベースに保存しますか？", TestEnv.Dialogs(() => doc.Save(), DialogResult.Yes));
            Assert.Contains("二度目の問題文", File.ReadAllText(MyQ + "/200001-Que.xml"));

            // a third section (MATH has two) leaves the answer's XML as it is
            doc.Content.Text = "三度目の問題文\f元の解答です\f三つ目の節です\r";
            TestEnv.Dialogs(() => doc.Save(), DialogResult.Yes);
            Assert.Contains("元の解答です", File.ReadAllText(MyQ + "/200001-Ans.xml"));

            // a save whose Word copy cannot be written (a folder in its place) puts the question's files back
            File.Delete(TestEnv.Es + "/TEMP/200001.docx");
            // A folder at the document's TEMP path makes writing the Word copy fail.
            Directory.CreateDirectory(TestEnv.Es + "/TEMP/200001.docx");
            doc.Sections[1].Range.Text = "保存できない問題文\f";
            Assert.Contains("問題の保存に失敗しました！", TestEnv.Dialogs(() => doc.Save(), DialogResult.Yes));
            // The question XML is back to the third save's text.
            Assert.Contains("三度目の問題文", File.ReadAllText(MyQ + "/200001-Que.xml"));
        }

        [Fact]
        public void ScienceQuestionHasThreeSectionsAndNeedsRyoiki()
        {
            var host = TestEnv.Reset();
            // Setting the subject directly skips the MATH-only notice, as the empty dialog list
            // shows.
            host.AddIn.CurrentKyokaID = "SCIENCE";
            Assert.Empty(TestEnv.Dialogs(() => host.Button("button_MakeQuestion").PerformClick()));
            TestEnv.Click(Application.OpenForms.OfType<Form_QuestionMenu>().Single(), "buttonNew");
            // SCIENCE documents have three sections.
            Assert.Equal("問題\f解説\f解答\r", host.Application.ActiveDocument.Content.Text);
            var uc = (UserControl_MakeQuestion)Pane(host).Control;
            Tagged<ComboBox>(uc, "1030").SelectedIndex = 0;
            Tagged<RadioButton>(uc, "1031").Checked = true;
            Tagged<CheckBox>(uc, "1032").Checked = true;
            // Without the 1002 choice, NyuryokuCheck returns -1 with its message; once it is set,
            // it returns 0.
            Assert.Equal(new[] { "領域を選択してください！" }, TestEnv.Dialogs(() => Assert.Equal(-1, uc.NyuryokuCheck())));
            Tagged<RadioButton>(uc, "1002").Checked = true;
            Assert.Equal(0, uc.NyuryokuCheck());
        }

        [Fact]
        public void LauncherShowsAClosedPaneAgain()
        {
            var host = TestEnv.Reset();
            TestEnv.Click(OpenMenu(host), "buttonNew");
            var pane = Pane(host);
            pane.Visible = false;
            // The group's dialog launcher shows the hidden pane again.
            host.Group("group1").PerformDialogLauncherClick();
            Assert.True(pane.Visible);
        }

        [Fact]
        public void Sushiki30NoticeCanBeTurnedOff()
        {
            var host = TestEnv.Reset();
            Assert.Equal(new[] { "Form_Sushiki30" }, TestEnv.Dialogs(() => host.Button("button_MakeQuestion").PerformClick(),
                (System.Func<Form, bool>)(f => { TestEnv.Get<CheckBox>(f, "checkBoxHide").Checked = true; TestEnv.Click(f, "buttonOK"); return true; })));
            Assert.Equal("OFF", ClsDB.GetSettings("Sushiki30"));
            Assert.Empty(TestEnv.Dialogs(() => host.Button("button_MakeQuestion").PerformClick()));
            // Both clicks opened a menu and neither was closed, so two are open.
            Assert.Equal(2, Application.OpenForms.OfType<Form_QuestionMenu>().Count());
        }
    }
}
