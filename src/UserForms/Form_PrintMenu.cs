// TEMPORARY SHELL (coordinator): replaced by the real form.
using System.Windows.Forms;

namespace CalriTix.UserForms
{
    public partial class Form_PrintMenu : Form
    {
    }
}
