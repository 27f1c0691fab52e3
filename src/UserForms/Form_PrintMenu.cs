/*
 * Lists the subject's registered prints and opens one as a new add-in document for changing, hands
 * off to the new-print form, or opens a template or name-column document for editing. Each path
 * builds its Word document through MakeDocument, which creates it from an optional source file and
 * saves it in the temp folder. Each path then records what registration needs in Globals.ThisAddIn
 * fields and closes the menu. The load handler fills myPrints and the list box together, and the
 * kind combo fills names and comboBoxNames together behind a leading "（新規作成）" item, so control
 * indexes map onto these row lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_PrintMenu : Form
    {
        /// <summary>
        /// Subject ID read once on load; every ClsDB query in this form is scoped by it.
        /// </summary>
        private string strKyokaID;
        private List<DataRow> myPrints = new List<DataRow>();   //マイプリント一覧の行
        /// <summary>
        /// Row i here is comboBoxNames item i + 1, because item 0 is the "（新規作成）" entry.
        /// </summary>
        private List<DataRow> names = new List<DataRow>();      //書式・名前欄一覧の行

        public Form_PrintMenu()
        {
            InitializeComponent();
        }

        private void Form_PrintMenu_Load(object sender, EventArgs e)
        {
            // Must be set before comboBoxShurui.SelectedIndex is assigned below, because that
            // assignment raises the kind handler, which queries templates with this ID.
            strKyokaID = ClsDB.GetKyokaID();

            //マイプリント（マイデータのプリント）の一覧
            DataTable dt = ClsDB.GetPrintDataSetGrid(strKyokaID, null, 1);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Only rows flagged "マイデータ" are kept, and each is added to myPrints and the
                    // list box in the same step, so list index n is myPrints[n].
                    if (row["my_flg"].ToString() == "マイデータ")
                    {
                        myPrints.Add(row);
                        listBoxMyPrint.Items.Add(row["title"].ToString());
                    }
                }
            }

            // Moving from no selection to index 0 raises comboBoxShurui_SelectedIndexChanged,
            // which fills the name combo for the first kind.
            comboBoxShurui.SelectedIndex = 0;
        }

        //アドインの文書を作成する：テンプレート（nullのとき空の文書）から作り、TEMPフォルダに「<種類>_<日時>.docx」で保存する
        internal static Word.Document MakeDocument(string strShurui, string strTemplate)
        {
            // A null path becomes Type.Missing, so Documents.Add creates a blank document instead
            // of one based on a template.
            object template = (object)strTemplate ?? Type.Missing;
            object missing = System.Type.Missing;
            Word.Document doc = Globals.ThisAddIn.Application.Documents.Add(ref template, ref missing, ref missing, ref missing);
            doc.Activate();

            string foldername = ClsDB.GetSettings("TempFolder");
            // The millisecond stamp (17 digits) keeps two documents of the same kind made within
            // one second from sharing a file name.
            object fileName = foldername + @"\" + strShurui + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".docx";

            // Raised only around this SaveAs call and lowered right after it.
            Globals.ThisAddIn.DocumentSave_F = true;//静的保存において、物理Fileに出力していいよというフラグ
            object missing0 = System.Reflection.Missing.Value;
            ((Word._Document)doc).SaveAs(ref fileName, ref missing0, ref missing0,
                                ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0,
                                ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0);
            Globals.ThisAddIn.DocumentSave_F = false;

            // The document is active and already saved, so callers can take its Name for the task
            // pane name.
            return doc;
        }

        //新しいプリントを作成
        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (Globals.ThisAddIn.formPrintNew == null)
            {
                Globals.ThisAddIn.formPrintNew = new Form_PrintNew();
                Globals.ThisAddIn.formPrintNew.Show();
            }
            else
            {
                Globals.ThisAddIn.formPrintNew.Activate();
            }
            this.Close();
        }

        //マイプリントの変更
        private void buttonChange_Click(object sender, EventArgs e)
        {
            int n = listBoxMyPrint.SelectedIndex;
            if (n < 0)
            {
                MessageBox.Show("変更するプリントを選択してください！");
                return;
            }

            // The list box index is valid here because myPrints was filled in the same order as
            // the list box.
            DataRow row = myPrints[n];
            string strID = row["id"].ToString();

            //登録されているプリント原本
            string strPath = ClsDB.GetPathNameNew(strKyokaID, "my_print", true) + @"\" + ClsDB.GetSaveFolder(strID) + @"\" + strID + ".docx";
            if (!File.Exists(strPath))
            {
                MessageBox.Show("プリントの文書が見つかりません！" + Environment.NewLine + strPath);
                return;
            }

            Globals.ThisAddIn.HensuClear();
            // The registered original is used as the template of a new temp document, so the file
            // at strPath itself is not opened for editing.
            Word.Document doc = MakeDocument("プリント", strPath);
            // Pane name is the saved file name without ".docx", e.g. "プリント_" followed by the time
            // stamp.
            string strPanelName = Path.GetFileNameWithoutExtension(doc.Name);

            //登録時に使うプリントの情報
            Globals.ThisAddIn.PrintID = strID;
            Globals.ThisAddIn.PrintTitle = row["title"].ToString();
            Globals.ThisAddIn.PrintCategry = row["category_code"].ToString();
            // When no template name is found the print is recorded as "指定なし".
            Globals.ThisAddIn.PrintTemplate = ClsDB.GetPTemplateName(strKyokaID, row["template_id"].ToString()) ?? "指定なし";
            Globals.ThisAddIn.PrintNameColumnQ = ClsDB.GetPNamesName(strKyokaID, row["name_id"].ToString());
            Globals.ThisAddIn.PrintNameColumnA = ClsDB.GetPNamesName(strKyokaID, row["name_ans_id"].ToString());
            Globals.ThisAddIn.PrintNameColumnC = ClsDB.GetPNamesName(strKyokaID, row["name_col_id"].ToString());

            //プリントの問題（並び順）
            DataTable dt = ClsDB.GetPrintDataSetArengGrid(strKyokaID, strID);
            if (dt != null)
            {
                // Question IDs are appended in the row order of the returned table.
                foreach (DataRow r in dt.Rows)
                {
                    Globals.ThisAddIn.MondaiList.Add(r["question_id"].ToString());
                }
            }
            // Mode 1, together with PrintID set above, marks changing an existing print;
            // Form_PrintNew sets mode 0 and no ID.
            Globals.ThisAddIn.PrintMakeMode = 1;
            Globals.ThisAddIn.PrintMake_F = true;

            UserControl_UpdatePrint uc = new UserControl_UpdatePrint();
            uc.SetPanelName(strPanelName);
            Globals.ThisAddIn.userControlUpdatePrint = uc;
            Globals.ThisAddIn.myCustomTaskPane2 = ClsWord.AddCustomPane(doc, uc, strPanelName);

            this.Close();
        }

        //書式・名前欄の種類を選んだとき
        private void comboBoxShurui_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any kind text other than "書式" is treated as category 2.
            int bunrui = (comboBoxShurui.Text == "書式") ? 1 : 2;

            // Both lists are cleared and rebuilt together so the one-item offset between them
            // holds.
            names.Clear();
            comboBoxNames.Items.Clear();
            comboBoxNames.Items.Add("（新規作成）");
            DataTable dt = ClsDB.GetDataSetTemplates(strKyokaID, bunrui);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Rows titled "指定なし" are skipped, so that entry cannot be opened here.
                    if (row["title"].ToString() != "指定なし")
                    {
                        names.Add(row);
                        comboBoxNames.Items.Add(row["title"].ToString());
                    }
                }
            }
            // Selecting the new-document entry raises the name handler, which empties the title
            // box.
            comboBoxNames.SelectedIndex = 0;
        }

        private void comboBoxNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An existing entry puts its title in the box for editing; the new-document entry
            // (index 0) clears it.
            textBoxNamesTitle.Text = (comboBoxNames.SelectedIndex > 0) ? comboBoxNames.Text : "";
        }

        //書式・名前欄の文書を開く（保存すると登録される）
        private void buttonNames_Click(object sender, EventArgs e)
        {
            string strShurui = comboBoxShurui.Text;
            // Trimmed, so a title of only spaces counts as empty.
            string strTitle = textBoxNamesTitle.Text.Trim();
            if (strTitle.Length == 0)
            {
                MessageBox.Show(strShurui + "の名前を入力してください！");
                textBoxNamesTitle.Focus();
                return;
            }

            string strOldWord = null;
            string strOldTitle = null;
            string strPath = null;
            int n = comboBoxNames.SelectedIndex;
            // n > 0 is an existing entry at names[n - 1]; for n == 0 strPath stays null and
            // MakeDocument starts a blank document.
            if (n > 0)
            {
                //登録されている文書を変更する
                strOldTitle = names[n - 1]["title"].ToString();
                strOldWord = names[n - 1]["path"].ToString();
                // The stored path holds a "{root}" placeholder, replaced with
                // ClsDB.GetSysavelRoot() to get the real file; strOldWord keeps the unreplaced
                // form.
                strPath = strOldWord.Replace("{root}", ClsDB.GetSysavelRoot());
                if (!File.Exists(strPath))
                {
                    MessageBox.Show(strShurui + "の文書が見つかりません！" + Environment.NewLine + strPath);
                    return;
                }
            }

            Word.Document doc = MakeDocument(strShurui, strPath);

            //アドインの文書として登録する（作業ウィンドウはない）
            Globals.ThisAddIn.DocumentsList.Add(doc.Name);
            Globals.ThisAddIn.ControlsList.Add(Path.GetFileNameWithoutExtension(doc.Name));

            Globals.ThisAddIn.NamesTitle = strTitle;
            Globals.ThisAddIn.NamesTitleShurui = strShurui;
            // Both old values stay null when the new-document entry was chosen.
            Globals.ThisAddIn.OldWordName = strOldWord;
            Globals.ThisAddIn.OldTitleName = strOldTitle;

            this.Close();
        }

        //閉じる
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
