/*
 * Loads the current settings into the controls on Load and writes them back when the set button is
 * pressed. Template lists are filled only for the MATH and SCIENCE rows found in the
 * installed-subject table. Template and admin choices go to Globals.ThisAddIn, and the two
 * check-box flags go to ClsDB.SetSettings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_Settings : Form
    {
        public Form_Settings()
        {
            InitializeComponent();
        }

        #region "ロード"
        /// <summary>
        /// Pairs with Form_Settings_FormClosed, which clears this registration.
        /// </summary>
        private void Form_Settings_Load(object sender, EventArgs e)
        {
            // 開いている間はThisAddInから参照できるようにする
            Globals.ThisAddIn.formSettings = this;

            // 教科（インストール済み）
            DataTable dt = ClsDB.GetDataSetTextBooks();
            comboBoxKyoka.DisplayMember = "title";
            comboBoxKyoka.ValueMember = "code";
            // DisplayMember and ValueMember are set before DataSource, so the binding uses title
            // for the shown text and code for SelectedValue.
            comboBoxKyoka.DataSource = dt;
            comboBoxKyoka.SelectedValue = Globals.ThisAddIn.CurrentKyokaID;

            // 既定のプリントテンプレート（インストール済みの教科のみ）
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["code"].ToString() == "MATH")
                    {
                        SetTemplates(comboBoxTemplate_M, "MATH", Globals.ThisAddIn.PrintTemplate_M);
                    }
                    if (row["code"].ToString() == "SCIENCE")
                    {
                        SetTemplates(comboBoxTemplate_S, "SCIENCE", Globals.ThisAddIn.PrintTemplate_S);
                    }
                }
            }
            // SetTemplates always adds the no-selection entry first, so a combo is enabled exactly
            // when its subject's row was found.
            comboBoxTemplate_M.Enabled = comboBoxTemplate_M.Items.Count > 0;
            comboBoxTemplate_S.Enabled = comboBoxTemplate_S.Items.Count > 0;

            // 算数30字欄の案内（未設定は表示）
            checkBoxSushiki30.Checked = ClsDB.GetSettings("Sushiki30") != "OFF";
            // 問題一覧の列の表示を復元
            checkBoxQuestionGridSave.Checked = ClsDB.GetSettings("QuestionGridSave") == "ON";
            // 管理者モード
            checkBoxKanrisha.Checked = Globals.ThisAddIn.KanrishaMode;
        }

        private void SetTemplates(ComboBox combo, string kyokaID, string current)
        {
            combo.Items.Add("指定なし");
            DataTable dt = ClsDB.GetDataSetTemplates(kyokaID, 1);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    combo.Items.Add(row["title"].ToString());
                }
            }
            // If current matches no added item, SelectedItem stays null, and buttonOK_Click then
            // leaves the stored template unchanged.
            combo.SelectedItem = current;
        }
        #endregion

        #region "設定"
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 教科
            if (comboBoxKyoka.SelectedValue != null)
            {
                // SelectedValue is null when the list is empty, and the subject then stays
                // unchanged.
                Globals.ThisAddIn.CurrentKyokaID = comboBoxKyoka.SelectedValue.ToString();
                ClsDB.KyokaSave(comboBoxKyoka.Text, Globals.ThisAddIn.CurrentKyokaID);
            }

            // 既定のプリントテンプレート（settings.txtへは終了時に書き込む）
            if (comboBoxTemplate_M.SelectedItem != null)
            {
                // Choosing the first entry stores its literal text, not null.
                Globals.ThisAddIn.PrintTemplate_M = comboBoxTemplate_M.SelectedItem.ToString();
            }
            if (comboBoxTemplate_S.SelectedItem != null)
            {
                Globals.ThisAddIn.PrintTemplate_S = comboBoxTemplate_S.SelectedItem.ToString();
            }

            // These are written as ON or OFF. Load treats Sushiki30 as on unless it is exactly
            // OFF, but treats QuestionGridSave as on only when it is exactly ON.
            ClsDB.SetSettings("Sushiki30", checkBoxSushiki30.Checked ? "ON" : "OFF");
            ClsDB.SetSettings("QuestionGridSave", checkBoxQuestionGridSave.Checked ? "ON" : "OFF");

            // 管理者メニューボタンの表示切替
            Globals.ThisAddIn.KanrishaMode = checkBoxKanrisha.Checked;
            // Applies the admin setting to the ribbon immediately.
            Globals.Ribbons.Ribbon1.button_KanriMenu.Visible = Globals.ThisAddIn.KanrishaMode;

            this.Close();
        }
        #endregion

        #region "閉じる"
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form_Settings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the reference only when the add-in still points at this instance, so a form
            // registered later is not cleared.
            if (Globals.ThisAddIn.formSettings == this)
            {
                Globals.ThisAddIn.formSettings = null;
            }
        }
        #endregion
    }
}
