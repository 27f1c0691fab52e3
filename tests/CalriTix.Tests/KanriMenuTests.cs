/*
 * Tests the admin menu form's buttons: question and print CSV import, folders made from a category
 * XML, and DB clear, with each test starting from TestEnv.Reset. In, Csv and Docx write the inputs
 * under the data root's in folder, and Pick answers the modal file or folder dialogs a button
 * opens, in the order they appear. Results are read from the MATH provided repository and its
 * network question folder, and the messages shown are checked, often only the last one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CalriTix.UserForms;
using Xunit;

namespace CalriTix.Tests
{
    public class KanriMenuTests
    {
        /// <summary>
        /// Field 11 is the Word file, 12 the field the title is built from, and 13 the category
        /// path, the same positions OpenOnTwoPrints fills for ClsDB.ExcelQuestionSave; the path
        /// 小1＞たしざん＞たしざん(1) is expected back as category_code 01-01-01.
        /// </summary>
        const string Q1 = "M,,E,2024,T,,12,,1,小1算数,,q1.docx,たしざん_j,小1＞たしざん＞たしざん(1),,1,,たしざん";
        /// <summary>
        /// The provided repository at the MATH root, not the Current copy where the print list is
        /// looked up.
        /// </summary>
        static string Db { get { return TestEnv.Es + "/MATH/Repository.sdf"; } }
        /// <summary>
        /// Network folder of the provided question files, named &lt;id&gt;-Que.xml and
        /// &lt;id&gt;-Ans.xml.
        /// </summary>
        static string QDir { get { return "/srv/CalriTix/Network/SysavelDB/SysavelES/MATH/MATH_問題/0000/"; } }

        // 問題CSVファイル登録: a question of two sections (under Mono the XPS preview stops each row,
        // after its XML files: messages of that error come before the last one).
        [Fact]
        public void QuestionCsvImportWritesQuestionPropertiesGridAndXml()
        {
            TestEnv.Reset();
            // The '\f' makes two sections, one for each XML file; only the question text and the
            // answer text are checked.
            Docx(In("q1.docx"), "問題　$$　1+1は？\f答え　２です。\r");
            // The header line is not counted: the next test imports the same row with no header
            // and also expects one.
            Csv(In("q.csv"), "区分,領域", Q1);
            var msgs = TestEnv.Dialogs(() => TestEnv.Click(new Form_KanriMenu(), "button_CSV"), Pick(In("q.csv")));
            // Only the last message is checked, since the row's preview errors come before it.
            Assert.Equal("1 件登録完了しました！", msgs.Last());
            Assert.Equal("100001|たしざん_上|01-01-01|q1.docx", TestEnv.Sql(Db, "SELECT id, title, category_code, filename FROM questions"));
            // Values of types 1001, 1003, 1007 and 1031 in type order, joined onto one line.
            Assert.Equal("01|算数 01|小学校 012 01|選択", TestEnv.Sql(Db, "SELECT value FROM property_values WHERE type_id IN (1001, 1003, 1007, 1031) ORDER BY type_id").Replace("\n", " "));
            Assert.Equal("100001|たしざん_上|012|たしざん", TestEnv.Sql(Db, "SELECT id, title, K1007, K1017 FROM GridTbl"));
            Assert.Contains("1+1", File.ReadAllText(QDir + "100001-Que.xml"));
            Assert.Contains("２です", File.ReadAllText(QDir + "100001-Ans.xml"));
        }

        [Fact]
        public void QuestionCsvImportOfPropertiesOnlyNeedsNoWordFile()
        {
            TestEnv.Reset();
            Csv(In("q.csv"), Q1);
            var f = new Form_KanriMenu();
            // In properties-only mode the row is expected to give the question row, 12 property
            // values and a GridTbl row, with no Word file read and no XML written.
            TestEnv.Get<CheckBox>(f, "checkBoxPonly").Checked = true;
            var msgs = TestEnv.Dialogs(() => TestEnv.Click(f, "button_CSV"), Pick(In("q.csv")));
            Assert.Equal("1 件登録完了しました！", msgs.Last());
            Assert.Equal("100001|12", TestEnv.Sql(Db, "SELECT q.id, COUNT(*) FROM questions q JOIN property_values v ON v.question_id = q.id"));
            Assert.Equal("100001|012", TestEnv.Sql(Db, "SELECT id, K1007 FROM GridTbl"));
            // The folder may not exist at all, or may exist but be empty.
            Assert.False(Directory.Exists(QDir) && Directory.GetFiles(QDir).Length > 0);
        }

        [Fact]
        public void QuestionCsvRowWhoseWordFileIsMissingShowsItsMessage()
        {
            TestEnv.Reset();
            Csv(In("q.csv"), Q1);
            var msgs = TestEnv.Dialogs(() => TestEnv.Click(new Form_KanriMenu(), "button_CSV"), Pick(In("q.csv")));
            // Without q1.docx the row stops with a message naming the file, and no question row is
            // written.
            Assert.Contains("q1.docx", msgs.Last());
            Assert.Equal("", TestEnv.Sql(Db, "SELECT id FROM questions"));
        }

        // プリントCSVファイル登録: the print row, then (a step that under Mono the XPS preview before it
        // does not let the button reach) its list from <name>.csv, the questions found in Current.
        [Fact]
        public void PrintCsvImportWritesPrintAndItsList()
        {
            TestEnv.Reset();
            // The print's list finds its questions in Current by file name, so both must be there
            // before the import.
            TestEnv.Sql(TestEnv.Es + "/MATH/Current/Repository.sdf", "INSERT INTO questions (id, filename) VALUES (100001, 'q1.docx'), (100002, 'q2.docx')");
            Docx(In("p1.docx"), "プリント\r");
            // Category 小1＞たしざん is expected as 01-01, 標準 as template 1001 and 指定なし as name 1000; p1
            // names both the Word file and the list file p1.csv.
            Csv(In("p.csv"), "区分,ファイル", "M,p1,小1＞たしざん,標準,指定なし");
            // The list gives q2 without an extension and q1.docx with one; both are expected to
            // resolve, and their order sets sort, with 100002 first.
            Csv(In("p1.csv"), "問題ファイル", "q2", "q1.docx");
            var f = new Form_KanriMenu();
            TestEnv.Dialogs(() => TestEnv.Click(f, "buttonPrintAdd"), Pick(In("p.csv")));
            Assert.Equal("100001|p1|01-01|1001|1000|p1.docx", TestEnv.Sql(Db, "SELECT id, title, category_code, template_id, name_id, filename FROM prints"));
            // Called by reflection with the CSV folder, the subject and the print row's first
            // fields, since the button does not reach this step; it is expected to return 0.
            Assert.Equal(0, TestEnv.Call(f, "ExcelPrintListAdd", Path.GetDirectoryName(In("p.csv")), "MATH", new[] { "M", "p1" }));
            Assert.Equal("100001|1|100002 100001|2|100001", TestEnv.Sql(Db, "SELECT print_id, sort, question_id FROM print_list").Replace("\n", " "));
        }

        [Fact]
        public void MakeFolderFromXmlMakesOneFolderPerNodeOfEachFile()
        {
            TestEnv.Reset();
            string dest = In("folders");
            Directory.CreateDirectory(dest);
            var f = new Form_KanriMenu();
            // Two answers in order: the XML file for the file dialog, then the destination for the
            // folder dialog.
            TestEnv.Dialogs(() => TestEnv.Click(f, "button_MakeFolderFromXML"), Pick(TestEnv.Es + "/MATH/question_category.xml"), Pick(dest));
            Assert.True(Directory.Exists(dest + "/カテゴリ/小1/たしざん/たしざん(2)"));
            // Ten folders in all, counting every level down to the leaf nodes.
            Assert.Equal(10, Directory.GetDirectories(dest, "*", SearchOption.AllDirectories).Length);

            // a second XML makes its own folders
            string dest2 = In("folders2");
            Directory.CreateDirectory(dest2);
            // The same form is reused; the print XML, made into its own folder, gives four.
            TestEnv.Dialogs(() => TestEnv.Click(f, "button_MakeFolderFromXML"), Pick(TestEnv.Es + "/MATH/print_category.xml"), Pick(dest2));
            Assert.Equal(4, Directory.GetDirectories(dest2, "*", SearchOption.AllDirectories).Length);
        }

        // DBクリア empties the current 教科's provided Repository.sdf only.
        [Fact]
        public void DbClearEmptiesTheCurrentKyokasProvidedRepository()
        {
            // Reset returns the host, so the current subject is switched to SCIENCE before the
            // menu opens; the same five rows go into both repositories.
            TestEnv.Reset().AddIn.CurrentKyokaID = "SCIENCE";
            string rows = "INSERT INTO questions (id) VALUES (100001); INSERT INTO property_values (question_id, type_id) VALUES (100001, 1001);"
                + "INSERT INTO GridTbl (id) VALUES (100001); INSERT INTO prints (id) VALUES (100001); INSERT INTO print_list (print_id) VALUES (100001);";
            string count = "SELECT (SELECT COUNT(*) FROM questions) + (SELECT COUNT(*) FROM property_values) + (SELECT COUNT(*) FROM GridTbl) + (SELECT COUNT(*) FROM prints) + (SELECT COUNT(*) FROM print_list)";
            TestEnv.Sql(Db, rows);
            TestEnv.Sql(TestEnv.Es + "/SCIENCE/Repository.sdf", rows);
            // button5 is the DB clear; the MATH provided repository keeps all five rows, and
            // SCIENCE's names table keeps its two rows.
            TestEnv.Dialogs(() => TestEnv.Click(new Form_KanriMenu(), "button5"));
            Assert.Equal("0", TestEnv.Sql(TestEnv.Es + "/SCIENCE/Repository.sdf", count));
            Assert.Equal("5", TestEnv.Sql(Db, count));
            Assert.Equal("2", TestEnv.Sql(TestEnv.Es + "/SCIENCE/Repository.sdf", "SELECT COUNT(*) FROM names"));
        }

        // Input folder under the data root (laid out anew by TestEnv.Reset).
        internal static string In(params string[] names)
        {
            // The folder is made on each call, since Reset lays the root out anew; the names are
            // joined below it as path parts.
            string dir = TestEnv.Root + "/in";
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Path.Combine(names));
        }

        internal static void Csv(string path, params string[] lines)
        {
            // Written in code page 932 (Shift_JIS), one line per string.
            File.WriteAllLines(path, lines, Encoding.GetEncoding(932));
        }

        // A .docx written by the Word stand-in: text with '\f' between the sections.
        internal static void Docx(string path, string text)
        {
            var doc = TestEnv.Host.Application.Documents.Add();
            doc.Content.Text = text;
            // Closed after saving so that it does not stay open among the host's documents.
            doc.SaveAs(path);
            doc.Close();
        }

        // Answers Mono's file or folder dialog (a modal form) as the user does: types the file name(s)
        // and presses 開く, or selects the folder in its tree and presses OK.
        internal static Func<Form, bool> Pick(params string[] paths)
        {
            return f =>
            {
                // The modal form's owner field holds the dialog object that showed it, either a
                // FileDialog or a folder browser.
                object dialog = TestEnv.Get<object>(f, "owner");
                if (dialog is FileDialog)
                {
                    // Each path is quoted and the paths are joined with spaces, the form a
                    // multi-file name box takes.
                    TestEnv.Get<ComboBox>(dialog, "fileNameComboBox").Text = string.Join(" ", paths.Select(p => "\"" + p + "\""));
                    TestEnv.Get<Button>(dialog, "openSaveButton").PerformClick();
                    return true;
                }
                TreeView tree = TestEnv.Get<TreeView>(dialog, "folderBrowserTreeView");
                TreeNode node = tree.Nodes[0];
                for (string real = ""; node != null && real != paths[0]; )
                {
                    node.Expand();
                    TreeNode next = null;
                    foreach (TreeNode n in node.Nodes)
                    {
                        real = (string)n.GetType().GetProperty("RealPath").GetValue(n);
                        // TrimEnd and then '/' make the prefix test match whole path parts: the
                        // root / gives /, which leads toward any absolute path, and /srv/in leads
                        // to /srv/in/folders but not to /srv/input.
                        if (real == "MyComputer://" || real == paths[0] || paths[0].StartsWith(real.TrimEnd('/') + "/")) { next = n; break; }
                    }
                    // With no matching child, node becomes null, the loop ends and Cancel is
                    // pressed below; when real equals the target, the loop ends on that node and
                    // OK is pressed.
                    node = next;
                }
                tree.SelectedNode = node;
                TestEnv.Get<Button>(dialog, node == null ? "cancelButton" : "okButton").PerformClick();
                return true;
            };
        }
    }
}
