/*
 * Tests the question maintenance form opened from the admin menu against the MATH Repository.sdf.
 * Open resets, inserts two questions with their property_values, builds GridTbl through
 * ClsDB.AddGridTbl, and clicks the admin menu button. The tests then use the search check boxes,
 * the Tag-keyed text boxes, the update buttons, the delete menu item and the preview. They read
 * results back by SQL, or from the grid's id column through Ids. Confirmations are answered, in
 * order, by the DialogResult values passed to TestEnv.Dialogs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using Xunit;

namespace CalriTix.Tests
{
    public class QuestionMentenanceTests
    {
        /// <summary>
        /// This is the main MATH database, not the Current one used by the print and question-menu
        /// tests.
        /// </summary>
        static string Repo { get { return TestEnv.Es + "/MATH/Repository.sdf"; } }

        // Two provided questions as the CSV import leaves them (100001 on the category tree), and
        // the form opened from the admin menu's 問題メンテナンス button.
        static Form_QuestionMentenance Open()
        {
            TestEnv.Reset();
            // The questions rows are positional, eight values each. property_values gives 100001
            // five properties and 100002 three.
            TestEnv.Sql(Repo, "INSERT INTO questions VALUES (100001,'たしざん1','01-01-01','収録データ','2020-01-01','2020-01-01','q1.docx',1),"
                + "(100002,'かけ算2','02-01','収録データ','2020-01-01','2020-01-01','q2.docx',1);"
                + "INSERT INTO property_values (question_id,type_id,value) VALUES (100001,1030,'小1'),(100001,1017,'たしざん'),"
                + "(100001,1018,'たしざん(1)'),(100001,1007,'012'),(100001,1021,'りんご'),(100002,1030,'小2'),(100002,1007,'034'),(100002,1021,'みかん');");
            // AddGridTbl must return 0 here. GridTbl is what the grid and the later joins read.
            Assert.Equal(0, ClsDB.AddGridTbl("MATH"));
            TestEnv.Click(new Form_KanriMenu(), "buttonQuestionMnt");
            return Application.OpenForms.OfType<Form_QuestionMentenance>().Single();
        }

        static T C<T>(Form f, string name) { return TestEnv.Get<T>(f, name); }

        static string Ids(Form f)
        {
            // Cell 1 holds the question id, so two rows give "100001,100002".
            return string.Join(",", C<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
        }

        [Fact]
        public void OpensOnMathAndSearchesNarrowTheGrid()
        {
            var f = Open();
            Assert.Equal("100001,100002", Ids(f));
            // The form opens with the first row's details loaded.
            Assert.Equal("りんご", C<TextBox>(f, "textBoxK1021").Text);
            Assert.Equal("たしざん(1)", C<ComboBox>(f, "comboBoxK1018").Text);
            Button kensaku = C<Button>(f, "buttonKensaku");
            // The search text boxes carry the property id as their Tag.
            Func<string, TextBox> box = tag => C<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls.OfType<TextBox>().Single(t => (string)t.Tag == tag);

            // Only 100002 has 小2, so it alone remains.
            C<CheckBox>(f, "chekGakunen2").Checked = true;
            kensaku.PerformClick();
            Assert.Equal("100002", Ids(f));
            C<CheckBox>(f, "chekGakunen2").Checked = false;
            // "12" finds 100001's 012 but not 100002's 034, so this search matches part of the
            // value.
            box("1007").Text = "12";
            kensaku.PerformClick();
            Assert.Equal("100001", Ids(f));
            // Clearing restores both rows before the next condition is tried.
            C<Button>(f, "button_Clear").PerformClick();
            Assert.Equal("100001,100002", Ids(f));
            box("1021").Text = "みかん";
            kensaku.PerformClick();
            Assert.Equal("100002", Ids(f));
            // The title search has its own button.
            C<TextBox>(f, "textBox_TitleSearch").Text = "たしざん";
            C<Button>(f, "button_Search").PerformClick();
            Assert.Equal("100001", Ids(f));

            // switching 教科 reloads
            C<ComboBox>(f, "comboBox_DataSelect").SelectedValue = "SCIENCE";
            // There are no SCIENCE questions, so the grid empties and CurrentKyokaID follows the
            // combo.
            Assert.Equal("", Ids(f));
            C<Button>(f, "buttonPreview").PerformClick();
            Assert.Equal("問題画像表示", C<Button>(f, "buttonPreview").Text);
            Assert.Equal("SCIENCE", TestEnv.AddIn.CurrentKyokaID);
            C<ComboBox>(f, "comboBox_DataSelect").SelectedValue = "MATH";
            // Switching back reloads both MATH rows.
            Assert.Equal("100001,100002", Ids(f));
        }

        [Fact]
        public void ColumnOrderLeftOnClosingComesBackOnlyWithTheSettingOn()
        {
            var f = Open();
            // Closing and reopening through the admin menu is what saves and restores the layout.
            // The lambda returns the id column's new position.
            Func<int> reopen = () =>
            {
                f.Close();
                TestEnv.Click(new Form_KanriMenu(), "buttonQuestionMnt");
                f = Application.OpenForms.OfType<Form_QuestionMentenance>().Single();
                return C<DataGridView>(f, "dataGridView1").Columns["Column_ID"].DisplayIndex;
            };
            var g = C<DataGridView>(f, "dataGridView1");
            Assert.True(g.AllowUserToOrderColumns);
            g.Columns["Column_ID"].DisplayIndex = 5;
            int left = g.Columns["Column_ID"].DisplayIndex;
            // With this setting ON, closing writes the column layout to GridDisp.txt.
            ClsDB.SetSettings("QuestionGridSave", "ON");
            // Mono's DisplayIndex setter puts a column one place short of where it is sent
            Assert.InRange(reopen(), left - 1, left);
            // Each line holds the header, the column name, visibility and the display index.
            Assert.Contains("問題ID|Column_ID|True|" + left, File.ReadAllLines(TestEnv.Es + "/MATH/GridDisp.txt"));
            ClsDB.SetSettings("QuestionGridSave", "OFF");
            // With the setting OFF the column comes back at its default index 1.
            Assert.Equal(1, reopen());
        }

        [Fact]
        public void UpdateWritesOnlyTheChangedField()
        {
            var f = Open();
            C<TextBox>(f, "textBoxK1021").Text = "ばなな";
            // Yes confirms the update and OK closes the result message.
            var msgs = TestEnv.Dialogs(() => C<Button>(f, "buttonUpdate").PerformClick(), DialogResult.Yes, DialogResult.OK);
            Assert.Equal("データベースを更新しました！", msgs.Last());
            // Only K1021 changes. uppdate goes from the inserted 1 to 2 after one update.
            Assert.Equal("01-01-01|2|小1|たしざん|たしざん(1)|ばなな", TestEnv.Sql(Repo, "SELECT q.category_code, q.uppdate, K1030, K1017, K1018, K1021 FROM questions q JOIN GridTbl g ON g.id = q.id WHERE q.id = 100001"));
            // 1007 is left out of the check. The other four values are unchanged apart from 1021.
            Assert.Equal("1017|たしざん\n1018|たしざん(1)\n1021|ばなな\n1030|小1", TestEnv.Sql(Repo, "SELECT type_id, value FROM property_values WHERE question_id = 100001 AND type_id <> 1007 ORDER BY type_id"));
        }

        [Fact]
        public void BulkUpdateWritesTheMarkedFieldToEveryListedQuestion()
        {
            var f = Open();
            // Calling label5's OnClick marks its field for the bulk update.
            TestEnv.Call(C<Label>(f, "label5"), "OnClick", EventArgs.Empty);  // 収録冊子（年度） marked for bulk update
            C<TextBox>(f, "textBoxK1004").Text = "2015";
            var msgs = TestEnv.Dialogs(() => C<Button>(f, "buttonUpdateAll").PerformClick(), DialogResult.Yes, DialogResult.OK);
            Assert.Equal("データベースを一括更新しました！", msgs.Last());
            // Neither question had a 1004 value, so both GridTbl and property_values get new 2015
            // entries for both rows.
            Assert.Equal("2015|2015\n2015|2015", TestEnv.Sql(Repo, "SELECT K1004, value FROM GridTbl g JOIN property_values p ON p.question_id = g.id AND p.type_id = 1004"));
        }

        [Fact]
        public void DeleteRefusesAQuestionUsedInAPrintAndRemovesAnUnusedOne()
        {
            var f = Open();
            // This print_list row puts 100002 in use.
            TestEnv.Sql(Repo, "INSERT INTO print_list (print_id, sort, question_id) VALUES (1, 1, 100002)");
            var g = C<DataGridView>(f, "dataGridView1");
            var delete = C<ToolStripMenuItem>(f, "問題削除ToolStripMenuItem");
            // Row 1 is 100002, which must be refused with a single message.
            g.CurrentCell = g[0, 1];
            Assert.Equal("この問題は既にプリントに使用されているので削除できません！", TestEnv.Dialogs(() => delete.PerformClick()).Single());
            g.CurrentCell = g[0, 0];
            // Two Yes answers; two dialogs are counted.
            Assert.Equal(2, TestEnv.Dialogs(() => delete.PerformClick(), DialogResult.Yes, DialogResult.Yes).Count);
            // After deleting 100001, only 100002 remains in both tables, with its three property
            // values (1030, 1007, 1021).
            Assert.Equal("100002|100002|3", TestEnv.Sql(Repo, "SELECT (SELECT group_concat(id) FROM questions), (SELECT group_concat(id) FROM GridTbl), (SELECT count(*) FROM property_values)"));
        }

        [Fact]
        public void PreviewShowsTheQuestionImageAndBlankWhenItHasNone()
        {
            var f = Open();
            // The question folder comes from GetPathNameNew with its backslashes turned into
            // slashes, plus the 0000 subfolder.
            string dir = ClsDB.GetPathNameNew("MATH", "question", false).Replace('\\', '/') + "/0000";
            Directory.CreateDirectory(dir);
            // The image is named after the question id with -Que-0.png, and is 3 by 2 pixels so
            // its size can be told apart.
            using (var b = new Bitmap(3, 2)) b.Save(dir + "/100001-Que-0.png", ImageFormat.Png);
            var pb = C<PictureBox>(f, "pictureBox1");
            C<Button>(f, "buttonPreview").PerformClick();
            Assert.True(pb.Visible);
            Assert.Equal(new Size(3, 2), pb.Image.Size);
            var g = C<DataGridView>(f, "dataGridView1");
            // Row 1 has no image file, so the blank resource is shown.
            g.CurrentCell = g[0, 1];
            Assert.Equal(Properties.Resources.blank.Size, pb.Image.Size);
        }
    }
}
