/*
 * Builds a print in the active Word document from stored questions. On load it fills the category
 * tree from the subject's XML file, and a search fills dtSearch and listBox_Search row for row.
 * Inserting copies the chosen question's XML into the first section and its answer XML into the
 * last one, and appends the ID to the add-in's MondaiList, whose count is the number written for
 * that question. SavePrint, also called from UserControl_UpdatePrint, does the saving, with the
 * panel name that SetPanelName stored.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class UserControl_MakePrint : UserControl
    {
        /// <summary>
        /// Passed for every optional argument of Find.Execute, so the search uses the Text and
        /// Forward already set on the Find object.
        /// </summary>
        static object MISSING = System.Type.Missing;

        private string strKyokaID;
        private string strPanelName;   //対応する右側基本情報パネル名
        /// <summary>
        /// Null until the first search and after a search that returns null; its rows are in the
        /// same order as listBox_Search's items, so a list index is a row index.
        /// </summary>
        private DataTable dtSearch;    //検索結果の問題

        public UserControl_MakePrint()
        {
            InitializeComponent();
        }

        //パネル名を設定する
        public void SetPanelName(string strTitle)
        {
            strPanelName = strTitle;
        }

        private void UserControl_MakePrint_Load(object sender, EventArgs e)
        {
            strKyokaID = ClsDB.GetKyokaID();
            textBoxTitle.Text = Globals.ThisAddIn.PrintTitle;

            //問題のカテゴリ
            string strPath = ClsDB.GetSysavelRoot() + @"\SysavelES\" + strKyokaID + @"\question_category.xml";
            try
            {
                ClsXml cxml = new ClsXml(strPath);
                treeView_Categories.Nodes.Add(cxml.TNode);
                treeView_Categories.Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //問題の検索（カテゴリ・キーワード）
        private void button_Search_Click(object sender, EventArgs e)
        {
            string strCategory = null;
            TreeNode node = treeView_Categories.SelectedNode;
            // The root node, which has no parent, and no selection both leave the category null; a
            // child node's Tag gives the category.
            if (node != null && node.Parent != null)
            {
                strCategory = node.Tag.ToString();
            }

            listBox_Search.Items.Clear();
            dtSearch = ClsDB.GetPrintDataSetSearch(strKyokaID, strCategory, textBoxKeyword.Text.Trim());
            // The list is already empty at this point; the message below shows only for a table
            // that exists but has no rows.
            if (dtSearch == null)
            {
                return;
            }
            foreach (DataRow row in dtSearch.Rows)
            {
                string strTitle = row["title"].ToString();
                if (row["my_flg"].ToString() == "マイデータ")
                {
                    strTitle = strTitle + "（マイデータ）";
                }
                listBox_Search.Items.Add(strTitle);
            }
            if (dtSearch.Rows.Count == 0)
            {
                MessageBox.Show("該当する問題がありません！");
            }
        }

        //選択した問題をプリントに挿入
        private void button_Insert_Click(object sender, EventArgs e)
        {
            int n = listBox_Search.SelectedIndex;
            if (n < 0)
            {
                MessageBox.Show("挿入する問題を選択してください！");
                return;
            }

            DataRow row = dtSearch.Rows[n];
            string strID = row["id"].ToString();
            bool isMyMondai = (row["my_flg"].ToString() == "マイデータ");

            //問題ファイル
            string strFolder = ClsDB.GetPathNameNew(strKyokaID, "question", isMyMondai) + @"\" + ClsDB.GetSaveFolder(strID);
            // E.g. ID 57 gives folder\57-Que.xml and folder\57-Ans.xml; the question file must
            // exist, the answer file is optional.
            string strQue = strFolder + @"\" + strID + "-Que.xml";
            string strAns = strFolder + @"\" + strID + "-Ans.xml";
            if (!File.Exists(strQue))
            {
                MessageBox.Show("問題のファイルが見つかりません！" + Environment.NewLine + strQue);
                return;
            }

            // Added before inserting, so cnt is this question's 1-based number: the third insert
            // gives 3.
            Globals.ThisAddIn.MondaiList.Add(strID);
            int cnt = Globals.ThisAddIn.MondaiList.Count;

            //問題は最初のセクションに、解答は最後のセクション（なければ作る）に挿入する
            Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
            bool isAns = File.Exists(strAns);
            // With an answer file, a one-section document gets a second section so answers never
            // share section 1 with questions; Sections.Count at the answer insert is read after
            // this Add, and with more sections the answer goes into the last one.
            if (isAns && doc.Sections.Count == 1)
            {
                doc.Sections.Add();
            }
            InsertXml(doc, strQue, 1, cnt);
            if (isAns)
            {
                InsertXml(doc, strAns, doc.Sections.Count, cnt);
            }

            listBox_Mondai.Items.Add(ClsDB.HanToZen(cnt.ToString()) + "　" + row["title"].ToString());
        }

        //XMLファイルをセクションの最後に挿入し、問題番号を記載する
        private void InsertXml(Word.Document doc, string strXmlFile, int numSection, int cnt)
        {
            object missing = Type.Missing;
            StreamReader sr = new StreamReader(strXmlFile);
            string s = sr.ReadToEnd();
            sr.Close();

            //セクションの最後（区切りの前）
            object pos = doc.Sections[numSection].Range.End - 1;
            // End - 1 is just before the section's closing mark (section break or last paragraph
            // mark), so the text lands inside the section.
            doc.Range(ref pos, ref pos).Select();
            Globals.ThisAddIn.Application.Selection.InsertParagraphBefore();
            // The first question gets one new paragraph, later ones three, which leaves blank
            // lines between questions.
            if (cnt > 1)
            {
                Globals.ThisAddIn.Application.Selection.InsertParagraphBefore();
                Globals.ThisAddIn.Application.Selection.InsertParagraphBefore();
            }

            pos = doc.Sections[numSection].Range.End - 1;
            doc.Range(ref pos, ref pos).Select();
            Globals.ThisAddIn.Application.Selection.InsertXML(s, ref missing);

            // 問題番号を記載する
            Globals.ThisAddIn.Application.Selection.Find.Text = "$$";
            Globals.ThisAddIn.Application.Selection.Find.Forward = true;
            // Searches forward from the selection for the first "$$"; Word selects a match, which
            // the next lines overwrite, so only that one marker gets the number.
            if (Globals.ThisAddIn.Application.Selection.Find.Execute(MISSING, MISSING, MISSING, MISSING, MISSING, MISSING,
                MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING))
            {
                string stTemp;
                // Numbers 1 to 9 go through ClsDB.HanToZen; from 10 on plain digits are written,
                // e.g. 12 becomes "12".
                if (cnt < 10)
                {
                    stTemp = ClsDB.HanToZen(cnt.ToString());
                }
                else
                {
                    stTemp = cnt.ToString();
                }
                Globals.ThisAddIn.Application.Selection.Range.Text = stTemp;
            }
        }

        //データベースに登録
        private void button_DBSave_Click(object sender, EventArgs e)
        {
            string strmsg = "データベースに登録しますか？";
            DialogResult result = System.Windows.Forms.MessageBox.Show(strmsg, "確認",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            // The wait cursor and repaint come before the save; SavePrint sets the cursor back to
            // default whatever code it gets.
            Cursor.Current = Cursors.WaitCursor;
            this.Refresh();
            SavePrint(strPanelName);
        }

        //プリントを登録して結果を表示する（変更用の作業ウィンドウからも）
        internal static void SavePrint(string strPanelName)
        {
            // 0 is success and -9 ends without a message; any other code falls through to the
            // failure message. On success the document is marked Saved, so Word sees no unsaved
            // changes.
            int nRtnCode = MyClass.ClsWord.SavePrint(strPanelName);

            Cursor.Current = Cursors.Default;

            //保存に成功したとき
            if (nRtnCode == 0)
            {
                // When this add-in flag is set, a separate dialog replaces the success message and
                // the flag is cleared after the dialog closes.
                if (Globals.ThisAddIn.Sushiki30_F)
                {
                    Form_PrintSavedMess form = new Form_PrintSavedMess();
                    form.ShowDialog();
                    Globals.ThisAddIn.Sushiki30_F = false;
                }
                else
                {
                    MessageBox.Show("プリントをデータベースに登録しました！");
                }

                //編集保存フラグをたてる
                Globals.ThisAddIn.Application.ActiveDocument.Saved = true;
                return;
            }
            //他のユーザーが使用中のとき
            else if (nRtnCode == -9)
            {
                return;
            }

            MessageBox.Show("プリントの登録に失敗しました！");
        }
    }
}
