/*
 * Shows a fixed notice; only OK with the hide box checked writes Sushiki30 as OFF, which
 * Form_Settings then loads unchecked.
 */
using System;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_Sushiki30 : Form
    {
        public Form_Sushiki30()
        {
            InitializeComponent();
        }

        //閉じる（今後表示しないときは設定をOFFにする）
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.checkBoxHide.Checked)
            {
                ClsDB.SetSettings("Sushiki30", "OFF");
            }
            this.Close();
        }
    }
}
