/*
 * Builds a Word question document for one of three menu actions: a blank question from the
 * subject's template, a copy of an existing question, or an edit of the user's own question. Each
 * action stores a mode number (0, 1 or 2) in Globals.ThisAddIn.callQuestionMode, creates a
 * document from the template, fills its sections from stored XML files when copying or editing,
 * saves it to the temp folder and attaches a task pane named after the saved file. The copy and
 * edit paths first look up the title for the typed ID and stop with a message if none is found.
 * The edit path also requires the question to be the user's own.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_QuestionMenu : Form
    {
        public Form_QuestionMenu()
        {
            InitializeComponent();
        }

        //閉じる
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //新しい問題を作成
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Mode 0 marks a blank new question and is stored on the add-in before the document
            // and pane are created.
            Globals.ThisAddIn.callQuestionMode = 0;

            Word.Document doc = AddQuestionDocument();
            ShowMakeQuestionPane(doc, SaveQuestionDocument(doc));

            this.Close();
        }

        //既存の問題から新しい問題を作成
        private void buttonKaihen_Click(object sender, EventArgs e)
        {
            string strKyokaID = ClsDB.GetKyokaID();
            string strID = textBoxID.Text;
            // A null title means no question with this ID exists for the current subject, and this
            // is the only existence check before the XML files are read.
            string strTitle = ClsDB.GetQuestionTitle(strKyokaID, strID);
            if (strTitle == null)
            {
                MessageBox.Show("指定された問題IDの問題がありません！");
                return;
            }

            Globals.ThisAddIn.callQuestionMode = 1;

            Word.Document doc = AddQuestionDocument();
            // The result of IsMyMondai is passed as myflg, which is handed to GetPathNameNew when
            // building the folder the XML files are read from.
            InsertQuestionXml(doc, strKyokaID, strID, ClsDB.IsMyMondai(strKyokaID, strID, 1));
            // The saved file name becomes the pane name, and the source question's title is then
            // shown in the returned pane.
            ShowMakeQuestionPane(doc, SaveQuestionDocument(doc)).SetTitle(strTitle);

            this.Close();
        }

        //自分の問題を変更
        private void buttonChange_Click(object sender, EventArgs e)
        {
            string strKyokaID = ClsDB.GetKyokaID();
            string strID = textBoxID.Text;
            string strTitle = ClsDB.GetQuestionTitle(strKyokaID, strID);
            if (strTitle == null)
            {
                MessageBox.Show("指定された問題IDの問題がありません！");
                return;
            }
            if (!ClsDB.IsMyMondai(strKyokaID, strID, 1))
            {
                MessageBox.Show("変更できるのは自分で作成した問題だけです！");
                return;
            }

            Globals.ThisAddIn.callQuestionMode = 2;

            Word.Document doc = AddQuestionDocument();
            // Ownership was already confirmed above, so true is passed directly as myflg.
            InsertQuestionXml(doc, strKyokaID, strID, true);
            string strPanelName = SaveQuestionDocument(doc);

            // Editing uses the update pane instead of the make pane and stores it in its own
            // add-in field, along with the question ID.
            UserControl_UpdateQuestion uc = new UserControl_UpdateQuestion();
            uc.SetID(strID);
            uc.SetTitle(strTitle);
            uc.SetPanelName(strPanelName);
            Globals.ThisAddIn.userControlUpdateQuestion = uc;
            Globals.ThisAddIn.myCustomTaskPane = ClsWord.AddCustomPane(doc, uc, strPanelName);

            this.Close();
        }

        //問題テンプレートから新しい文書を作成
        //問題作成の作業ウィンドウを表示する
        private UserControl_MakeQuestion ShowMakeQuestionPane(Word.Document doc, string strPanelName)
        {
            UserControl_MakeQuestion uc = new UserControl_MakeQuestion();
            uc.SetPanelName(strPanelName);
            Globals.ThisAddIn.userControlMakeQuestion = uc;
            Globals.ThisAddIn.myCustomTaskPane = ClsWord.AddCustomPane(doc, uc, strPanelName);
            return uc;
        }

        private Word.Document AddQuestionDocument()
        {
            // The template path is built from the root, then \SysavelES\, the subject ID and
            // \templates\, so each subject has its own template.
            string strTemplate = ClsDB.GetSysavelRoot() + @"\SysavelES\" + ClsDB.GetKyokaID() + @"\templates\問題テンプレート.docx";
            object template = strTemplate;
            object missing = System.Reflection.Missing.Value;
            return Globals.ThisAddIn.Application.Documents.Add(ref template, ref missing, ref missing, ref missing);
        }

        //問題のXMLを各セクションに挿入する（MATH：問題・解答、その他：問題・解説・解答）
        private void InsertQuestionXml(Word.Document doc, string strKyokaID, string strID, bool myflg)
        {
            string strFolder = ClsDB.GetPathNameNew(strKyokaID, "question", myflg) + @"\" + ClsDB.GetSaveFolder(strID);

            // Section numbers map to file suffixes. Section 1 is Que, section 2 is Ans for MATH
            // and Col otherwise, section 3 is Ans, and any later section uses XXX. For example, ID
            // 123 in MATH reads 123-Ans.xml for section 2.
            for (int numSection = 1; numSection <= doc.Sections.Count; numSection++)
            {
                string strKubun;
                switch (numSection)
                {
                    case 1:
                        strKubun = "Que";
                        break;
                    case 2:
                        if (strKyokaID == "MATH")
                        {
                            strKubun = "Ans";
                        }
                        else
                        {
                            strKubun = "Col";
                        }
                        break;
                    case 3:
                        strKubun = "Ans";
                        break;
                    default:
                        strKubun = "XXX";
                        break;
                }

                string strXml = strFolder + @"\" + strID + "-" + strKubun + ".xml";
                // When a file is missing, that section keeps the template's content.
                if (File.Exists(strXml))
                {
                    StreamReader sr = new StreamReader(strXml);
                    string s = sr.ReadToEnd();
                    sr.Close();
                    doc.Sections[numSection].Range.InsertXML(s);
                }
            }
        }

        //TEMPフォルダに「問題_日時.docx」で保存し、パネル名（拡張子なしの文書名）を返す
        private string SaveQuestionDocument(Word.Document doc)
        {
            // The name carries the time down to milliseconds and is returned so the same string
            // can name the task pane.
            string strPanelName = "問題_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            object fileName = ClsDB.GetSettings("TempFolder") + @"\" + strPanelName + ".docx";
            object missing = System.Reflection.Missing.Value;

            Globals.ThisAddIn.DocumentSave_F = true;//静的保存において、物理Fileに出力していいよというフラグ
            ((Microsoft.Office.Interop.Word._Document)doc).SaveAs(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            // The flag is lowered right after SaveAs, so only this save is allowed to write a
            // physical file.
            Globals.ThisAddIn.DocumentSave_F = false;

            return strPanelName;
        }
    }
}
