/*
 * Maintenance dialog for the prints of CurrentKyokaID. The left grid lists the prints. Entering a
 * row loads its title, directory code and question list into the controls. The buttons rename the
 * selected print, change its directory code or delete it. strPrintID, strTitle and strDirectory
 * hold the row last entered, and MakeDataGrid resets them before reloading. The ClsDB calls that
 * list, check, update or delete prints all pass 2 as their last argument.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_PrintMentenance : Form
    {
        //教科ID
        string strID;
        //選択中のプリント
        string strPrintID;
        /// <summary>
        /// Values loaded from the entered row; Update compares the edited text with these to decide
        /// which fields to write.
        /// </summary>
        string strTitle;
        string strDirectory;

        public Form_PrintMentenance()
        {
            InitializeComponent();
        }

        private void Form_PrintMentenance_Load(object sender, EventArgs e)
        {
            strID = Globals.ThisAddIn.CurrentKyokaID;
            MakeDataGrid();
        }

        #region 一覧表示
        //プリント一覧（収録データ）　問題メンテナンスと同じ教材データベースを読み書きする
        private void MakeDataGrid()
        {
            // Clears the selection and the question grid before the print grid is rebound, so
            // nothing from a renamed or deleted row stays shown.
            strPrintID = null;
            textBoxTitle.Text = "";
            textBoxDirectory.Text = "";
            dataGridView2.DataSource = null;
            dataGridView1.DataSource = ClsDB.GetPrintDataSetGrid(strID, "ment", 2);
        }

        //プリントの行に移動した時　そのプリントの問題一覧
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            // Cells are read by column name, so the grid source needs id, title and directory_code
            // columns; a DBNull value becomes an empty string.
            strPrintID = row.Cells["id"].Value.ToString();
            strTitle = row.Cells["title"].Value.ToString();
            strDirectory = row.Cells["directory_code"].Value.ToString();
            textBoxTitle.Text = strTitle;
            textBoxDirectory.Text = strDirectory;
            dataGridView2.DataSource = ClsDB.GetPrintListData(strID, strPrintID);
        }
        #endregion

        #region 更新・削除
        //タイトル・ディレクトリコードの更新
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Null until a row is entered, and again after each reload.
            if (strPrintID == null)
            {
                return;
            }

            string newTitle = textBoxTitle.Text.Trim();
            string newDirectory = textBoxDirectory.Text.Trim();
            // The check runs on trimmed text, so a title of only spaces counts as empty.
            if (newTitle == "" || newDirectory == "")
            {
                MessageBox.Show("タイトルとディレクトリコードを入力してください！");
                return;
            }

            // Only a changed title is checked and written; a non-null result from
            // IsPrintTitleDuplicat means another print already uses that title.
            if (newTitle != strTitle)
            {
                if (ClsDB.IsPrintTitleDuplicat(strID, newTitle, 2) != null)
                {
                    MessageBox.Show("同じタイトルのプリントが既に登録されています！");
                    return;
                }
                // A non-zero result ends the handler with no reload or message; the title is
                // written first, so a later directory failure leaves the new title stored.
                if (ClsDB.UpdatePrintTitle(strID, strPrintID, newTitle, 2) != 0)
                {
                    return;
                }
            }

            if (newDirectory != strDirectory)
            {
                if (ClsDB.UpdatePrintDirectoryCode(strID, newDirectory, strPrintID, 2) != 0)
                {
                    return;
                }
            }

            // Runs only after every needed write returns 0; with no changes it still reloads and
            // reports success.
            MakeDataGrid();
            MessageBox.Show("更新しました！");
        }

        //プリント削除（プリントリストも削除）
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (strPrintID == null)
            {
                return;
            }

            DialogResult result = MessageBox.Show("選択したプリント「" + strTitle + "」を削除しますか？", "プリント削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The print is deleted before its list entries, and the grid reloads whatever the
                // two calls return.
                ClsDB.DeletePrint(strID, strPrintID, 2);
                ClsDB.DeletePrintList(strID, strPrintID, 2);
                MakeDataGrid();
            }
        }

        //閉じる
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
