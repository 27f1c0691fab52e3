/*
 * Collects a title, a category from an XML tree, a template and a name column, checks them, and
 * builds a new print document through Form_PrintMenu.MakeDocument. When a name column is chosen,
 * its document is opened, its content is inserted at the start of the new print, and it is closed
 * without saving. The chosen values go into Globals.ThisAddIn with PrintMakeMode 0, and a
 * make-print task pane is attached to the document. Globals.ThisAddIn.formPrintNew holds the open
 * instance; Form_PrintMenu checks it before creating another, and FormClosed sets it back to null.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_PrintNew : Form
    {
        /// <summary>
        /// Subject ID read on load; it scopes the category file path and every template query.
        /// </summary>
        private string strKyokaID;

        public Form_PrintNew()
        {
            InitializeComponent();
        }

        private void Form_PrintNew_Load(object sender, EventArgs e)
        {
            strKyokaID = ClsDB.GetKyokaID();

            //プリントのカテゴリ
            string strPath = ClsDB.GetSysavelRoot() + @"\SysavelES\" + strKyokaID + @"\print_category.xml";
            try
            {
                ClsXml cxml = new ClsXml(strPath);
                treeViewCategory.Nodes.Add(cxml.TNode);
                treeViewCategory.ExpandAll();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            //書式（既定は教科ごとの設定）と名前欄
            string strTemplate = (strKyokaID == "MATH") ? Globals.ThisAddIn.PrintTemplate_M : Globals.ThisAddIn.PrintTemplate_S;
            SetComboItems(comboBoxTemplate, ClsDB.GetDataSetTemplates(strKyokaID, 1), strTemplate);
            SetComboItems(comboBoxNameColumn, ClsDB.GetDataSetTemplates(strKyokaID, 2), "指定なし");
        }

        //「指定なし」と一覧のタイトルをコンボボックスに設定し、strTextを選択する
        private void SetComboItems(ComboBox cmbBox, DataTable dt, string strText)
        {
            // "指定なし" is always item 0, and rows with that title are skipped so it appears only
            // once.
            cmbBox.Items.Add("指定なし");
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["title"].ToString() != "指定なし")
                    {
                        cmbBox.Items.Add(row["title"].ToString());
                    }
                }
            }
            int i = cmbBox.Items.IndexOf(strText);
            // If strText is not in the list, e.g. a saved default template that no longer has a
            // row, the selection falls back to "指定なし".
            cmbBox.SelectedIndex = (i < 0) ? 0 : i;
        }

        //プリントを作成する
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string strTitle = textBoxTitle.Text.Trim();
            if (strTitle.Length == 0)
            {
                MessageBox.Show("プリントのタイトルを入力してください！");
                textBoxTitle.Focus();
                return;
            }

            // Any non-null result from the duplicate check blocks this title.
            if (ClsDB.IsPrintTitleDuplicat(strKyokaID, strTitle) != null)
            {
                MessageBox.Show("同じタイトルのプリントが既に登録されています！" + Environment.NewLine + "別のタイトルを入力してください。");
                textBoxTitle.Focus();
                return;
            }

            TreeNode node = treeViewCategory.SelectedNode;
            // Top-level nodes have no parent and are rejected, so the category always comes from a
            // child node's Tag.
            if (node == null || node.Parent == null)
            {
                MessageBox.Show("カテゴリのフォルダアイコンをクリックして" + Environment.NewLine + "プリントのカテゴリを指定してください！");
                treeViewCategory.Focus();
                return;
            }

            //書式の文書（指定なしのときは空の文書）
            string strTemplatePath = null;
            if (comboBoxTemplate.Text != "指定なし")
            {
                strTemplatePath = ClsDB.GetQTemplatePath(strKyokaID, comboBoxTemplate.Text, 1);
                // A null path and a missing file both stop creation; when the lookup returned null
                // the message shows no path.
                if (strTemplatePath == null || !File.Exists(strTemplatePath))
                {
                    MessageBox.Show("書式の文書が見つかりません！" + Environment.NewLine + strTemplatePath);
                    return;
                }
            }

            //タイトル・名前欄の文書（指定なしのときはなし）
            string strNameColumnPath = null;
            if (comboBoxNameColumn.Text != "指定なし")
            {
                strNameColumnPath = ClsDB.GetQNameColumnPath(strKyokaID, comboBoxNameColumn.Text, 1);
                if (strNameColumnPath == null || !File.Exists(strNameColumnPath))
                {
                    MessageBox.Show("名前欄の文書が見つかりません！" + Environment.NewLine + strNameColumnPath);
                    return;
                }
            }

            Globals.ThisAddIn.HensuClear();
            Word.Document doc = Form_PrintMenu.MakeDocument("プリント", strTemplatePath);
            if (strNameColumnPath != null)
            {
                //名前欄をプリントの先頭の自分の段落（書式の前）に入れる
                object objPath = strNameColumnPath;
                object missing = Type.Missing;
                Word.Document docName = Globals.ThisAddIn.Application.Documents.Open(ref objPath, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing);
                // An empty paragraph is written at position 0 and the name column's WordOpenXML is
                // inserted through that range, so it lands ahead of the template's own content.
                object start = 0;
                Word.Range rng = doc.Range(ref start, ref start);
                rng.Text = "\r";
                rng.InsertXML(docName.Content.WordOpenXML);
                // The name-column file is closed without saving so it stays unchanged, and the
                // print is reactivated because opening the other document made that one active.
                object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
                ((Word._Document)docName).Close(ref saveChanges, ref missing, ref missing);
                doc.Activate();
            }
            string strPanelName = Path.GetFileNameWithoutExtension(doc.Name);

            //登録時に使うプリントの情報（PrintIDは登録時に採番される）
            Globals.ThisAddIn.PrintTitle = strTitle;
            // The category stored is the node's Tag, not its visible text.
            Globals.ThisAddIn.PrintCategry = node.Tag.ToString();
            Globals.ThisAddIn.PrintTemplate = comboBoxTemplate.Text;
            Globals.ThisAddIn.PrintNameColumnQ = comboBoxNameColumn.Text;
            // Mode 0 marks a new print, unlike mode 1 with a PrintID on the change path in
            // Form_PrintMenu.
            Globals.ThisAddIn.PrintMakeMode = 0;
            Globals.ThisAddIn.PrintMake_F = true;

            UserControl_MakePrint uc = new UserControl_MakePrint();
            uc.SetPanelName(strPanelName);
            Globals.ThisAddIn.userControlMakePrint = uc;
            Globals.ThisAddIn.myCustomTaskPane2 = ClsWord.AddCustomPane(doc, uc, strPanelName);

            this.Close();
        }

        //キャンセル
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form_PrintNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared reference lets the next request create a fresh form instead of
            // activating this closed one.
            Globals.ThisAddIn.formPrintNew = null;
        }
    }
}
