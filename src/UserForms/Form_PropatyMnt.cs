using System;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_PropatyMnt : Form
    {
        //教科ID
        string strID;

        public Form_PropatyMnt()
        {
            InitializeComponent();
        }

        private void Form_PropatyMnt_Load(object sender, EventArgs e)
        {
            strID = Globals.ThisAddIn.CurrentKyokaID;

            //プロパティ一覧（seq > 0）
            dataGridView1.DataSource = ClsDB.GetDataSetPropatys(strID);
            //選択肢は下の欄で教材データベースから読み書きするので一覧には出さない
            dataGridView1.Columns["input_option"].Visible = false;

            //冊子分類（1005）の選択肢
            textBoxSashi.Text = ClsDB.GetSashiBunrui(strID);
        }

        //冊子分類の選択肢を保存
        private void buttonSashiSave_Click(object sender, EventArgs e)
        {
            ClsDB.UpdateSashibunrui(strID, textBoxSashi.Text.Trim());
            MessageBox.Show("保存しました！");
        }

        //一覧テーブル（GridTbl）の再作成
        private void buttonGridTbl_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int ret = ClsDB.MakeGridTbl(strID);
            this.Cursor = Cursors.Default;
            if (ret == 0)
            {
                MessageBox.Show("一覧テーブルを作成しました！");
            }
        }

        //閉じる
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
