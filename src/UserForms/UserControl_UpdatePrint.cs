/*
 * Changes an existing print: on load it shows the add-in's PrintID and PrintTitle and lists the
 * print's questions numbered from 1, then either saves through UserControl_MakePrint.SavePrint
 * with the panel name given to SetPanelName, or closes the active document without saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class UserControl_UpdatePrint : UserControl
    {
        private string strKyokaID;
        private string strPanelName;   //対応する右側基本情報パネル名

        public UserControl_UpdatePrint()
        {
            InitializeComponent();
        }

        //パネル名を設定する
        public void SetPanelName(string strTitle)
        {
            strPanelName = strTitle;
        }

        //変更するプリントのID・タイトル・問題の一覧
        private void UserControl_UpdatePrint_Load(object sender, EventArgs e)
        {
            strKyokaID = ClsDB.GetKyokaID();
            textBoxID.Text = Globals.ThisAddIn.PrintID;
            textBoxTitle.Text = Globals.ThisAddIn.PrintTitle;

            DataTable dt = ClsDB.GetPrintDataSetArengGrid(strKyokaID, Globals.ThisAddIn.PrintID);
            // A null table leaves the list empty; otherwise rows are numbered 1, 2, 3 in table
            // order through ClsDB.HanToZen.
            if (dt != null)
            {
                int cnt = 0;
                foreach (DataRow row in dt.Rows)
                {
                    cnt++;
                    listBox_Mondai.Items.Add(ClsDB.HanToZen(cnt.ToString()) + "　" + row["title"].ToString());
                }
            }
        }

        //データベースに保存（プリントIDはそのまま）
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string strmsg = "データベースに保存しますか？";
            DialogResult result = MessageBox.Show(strmsg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;

            Cursor.Current = Cursors.WaitCursor;
            this.Refresh();

            UserControl_MakePrint.SavePrint(strPanelName);
        }

        //保存しないで文書を閉じる
        private void buttonEnd_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is read before closing, since ActiveDocument can no longer give it
                // afterwards, and DeleteCustomPanes needs it.
                string strName = Globals.ThisAddIn.Application.ActiveDocument.Name;
                // Marking it saved and passing wdDoNotSaveChanges closes it without Word asking
                // about changes.
                Globals.ThisAddIn.Application.ActiveDocument.Saved = true;
                object missing = System.Type.Missing;
                object SaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                ((Microsoft.Office.Interop.Word._Document)Globals.ThisAddIn.Application.ActiveDocument).Close(ref SaveChanges, ref missing, ref missing);
                ClsWord.DeleteCustomPanes(strName);
            }
            catch
            {
            }
        }
    }
}
