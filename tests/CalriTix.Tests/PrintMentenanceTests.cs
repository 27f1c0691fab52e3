/*
 * Tests the print maintenance and property maintenance forms against the MATH repositories.
 * OpenOnTwoPrints fills the provided database through ClsDB's import calls, opens プリントメンテナンス from
 * the admin menu and selects プリント2, checking its two questions along the way. The print tests then
 * update or delete through the form's buttons and read the rows back. The property tests open
 * Form_PropatyMnt on the Current data: one saves the 1005 options and the other rebuilds GridTbl.
 */
using System.Linq;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using Xunit;

namespace CalriTix.Tests
{
    public class PrintMentenanceTests
    {
        /// <summary>
        /// The provided database that the print maintenance form edits.
        /// </summary>
        static string Teikyo { get { return TestEnv.Es + "/MATH/Repository.sdf"; } }
        /// <summary>
        /// The Current copy that the property maintenance form reads and rebuilds.
        /// </summary>
        static string Current { get { return TestEnv.Es + "/MATH/Current/Repository.sdf"; } }

        // Three questions and two prints (100001: 問題1; 100002: 問題2, 問題3) put in the provided
        // database the way the admin menu's CSV import does, then プリントメンテナンス opened from
        // the admin menu with プリント2 chosen.
        static Form_PrintMentenance OpenOnTwoPrints()
        {
            TestEnv.Reset();
            for (int q = 1; q <= 3; q++)
            {
                // Only fields 11 to 13 are filled (the Word file, the title and the category
                // path); the other elements stay null.
                string[] f = new string[14];
                f[11] = "q" + q + ".docx"; f[12] = "問題" + q; f[13] = "小1>たしざん>たしざん(1)";
                // Ids are built as 10000 plus the digit, giving 100001 to 100003.
                Assert.Equal(0, ClsDB.ExcelQuestionSave("MATH", "10000" + q, f));
            }
            for (int p = 1; p <= 2; p++)
                Assert.Equal(0, ClsDB.ExcelPrintSave("MATH", "10000" + p, new[] { "M", "プリント" + p, "小1>たしざん", "標準", "指定なし" }));
            // Print 100001 lists question 100001; print 100002 lists 100002 and 100003 at sort 1
            // and 2.
            ClsDB.WritePrintList("MATH", "100001", "100001", 1, 2);
            ClsDB.WritePrintList("MATH", "100002", "100002", 1, 2);
            ClsDB.WritePrintList("MATH", "100002", "100003", 2, 2);

            TestEnv.Click(new Form_KanriMenu(), "buttonPrintMnt");
            // The form the button opens is reached through the add-in's formPrintMnt field.
            Form_PrintMentenance form = TestEnv.AddIn.formPrintMnt;
            var prints = TestEnv.Get<DataGridView>(form, "dataGridView1");
            Assert.Equal(2, prints.Rows.Count);
            // Moving the current cell to the 100002 row is expected to reload the question grid
            // with that print's questions.
            prints.CurrentCell = prints.Rows.Cast<DataGridViewRow>().First(r => r.Cells["id"].Value.ToString() == "100002").Cells[0];
            var questions = TestEnv.Get<DataGridView>(form, "dataGridView2").Rows.Cast<DataGridViewRow>();
            Assert.Equal(new[] { "問題2", "問題3" }, questions.Select(r => r.Cells["title"].Value.ToString()));
            return form;
        }

        [Fact]
        public void PrintTitleAndDirectoryCodeChange_TakenTitleRefused()
        {
            var form = OpenOnTwoPrints();
            TestEnv.Get<TextBox>(form, "textBoxTitle").Text = "プリント1";
            // A title that another print already has is refused with this single message.
            Assert.Equal(new[] { "同じタイトルのプリントが既に登録されています！" }, TestEnv.Dialogs(() => TestEnv.Click(form, "buttonUpdate")));

            TestEnv.Get<TextBox>(form, "textBoxTitle").Text = "たしざんプリント";
            TestEnv.Get<TextBox>(form, "textBoxDirectory").Text = "tashizan";
            Assert.Equal(new[] { "更新しました！" }, TestEnv.Dialogs(() => TestEnv.Click(form, "buttonUpdate")));
            // Print 100001 keeps its title and the default directory code.
            Assert.Equal("100001|プリント1|default\n100002|たしざんプリント|tashizan",
                TestEnv.Sql(Teikyo, "SELECT id, title, directory_code FROM prints ORDER BY id"));
            // The print grid is expected to show the new title after the update.
            Assert.Contains("たしざんプリント", TestEnv.Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["title"].Value));
        }

        [Fact]
        public void PrintDeleteTakesItsListRows()
        {
            var form = OpenOnTwoPrints();
            Assert.Equal(new[] { "選択したプリント「プリント2」を削除しますか？" },
                TestEnv.Dialogs(() => TestEnv.Click(form, "buttonDelete"), DialogResult.Yes));
            // Print 100002 and its list rows are gone; print 100001 and its single list row stay,
            // and the grid drops to one row.
            Assert.Equal("100001", TestEnv.Sql(Teikyo, "SELECT id FROM prints"));
            Assert.Equal("100001|100001", TestEnv.Sql(Teikyo, "SELECT print_id, question_id FROM print_list"));
            Assert.Equal(1, TestEnv.Get<DataGridView>(form, "dataGridView1").Rows.Count);
        }

        [Fact]
        public void PropatyMntListsTypesAndSavesThe1005Options()
        {
            TestEnv.Reset();
            // seq 0 is expected to keep type 1022 out of the list, leaving 22 types.
            TestEnv.Sql(Current, "UPDATE property_types SET seq = 0 WHERE id = 1022");
            var form = new Form_PropatyMnt();
            form.Show();
            var ids = TestEnv.Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["id"].Value.ToString()).ToList();
            Assert.Equal(22, ids.Count);
            Assert.DoesNotContain("1022", ids);

            var box = TestEnv.Get<TextBox>(form, "textBoxSashi");
            // The 1005 options are stored as a single '|'-joined string.
            Assert.Equal("教科書|ワーク|テスト", box.Text);
            box.Text = "教科書|ワーク|テスト|問題集";
            Assert.Equal(new[] { "保存しました！" }, TestEnv.Dialogs(() => TestEnv.Click(form, "buttonSashiSave")));
            // 問題メンテナンス's GetDropDownItems("1005") reads the same row of the provided database
            Assert.Equal("教科書|ワーク|テスト|問題集", ClsDB.GetSashiBunrui("MATH"));
        }

        [Fact]
        public void PropatyMntRebuildsGridTblFromEveryQuestion()
        {
            TestEnv.Reset();
            // Two questions, a provided one and a user one, plus an old GridTbl row that the
            // rebuild has to drop.
            TestEnv.Sql(Current, "INSERT INTO questions (id, title, my_flg) VALUES (100001, '問題1', '収録データ'), (200001, '自分の問題', 'マイデータ');"
                + "INSERT INTO property_values (question_id, type_id, value) VALUES (100001, 1005, 'ワーク'), (100001, 1030, '小1'), (100001, 1009, '列のない項目'), (200001, 1030, '小2');"
                + "INSERT INTO GridTbl (id, title) VALUES (999999, '古い行');");
            var form = new Form_PropatyMnt();
            form.Show();
            Assert.Equal(new[] { "一覧テーブルを作成しました！" }, TestEnv.Dialogs(() => TestEnv.Click(form, "buttonGridTbl")));
            // 200001 has no 1005 value, so its K1005 is empty; 1009 has no column and leaves
            // nothing behind, and 999999 is gone.
            Assert.Equal("100001|問題1|ワーク|小1\n200001|自分の問題||小2",
                TestEnv.Sql(Current, "SELECT id, title, K1005, K1030 FROM GridTbl ORDER BY id"));
        }
    }
}
