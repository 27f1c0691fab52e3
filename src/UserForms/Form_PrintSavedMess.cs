/*
 * Static confirmation dialog with only an OK button, laid out entirely in the designer.
 */
using System.Windows.Forms;

namespace CalriTix.UserForms
{
    //算数30字欄を挿入したプリントの登録メッセージ
    public partial class Form_PrintSavedMess : Form
    {
        public Form_PrintSavedMess()
        {
            InitializeComponent();
        }
    }
}
