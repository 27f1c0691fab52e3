/*
 * Shows a fixed confirmation dialog whose OK button closes it with DialogResult.OK.
 */
using System.Windows.Forms;

namespace CalriTix.UserForms
{
    //算数30字欄を挿入した問題の登録メッセージ
    public partial class Form_QuestionSavedMess : Form
    {
        public Form_QuestionSavedMess()
        {
            InitializeComponent();
        }
    }
}
