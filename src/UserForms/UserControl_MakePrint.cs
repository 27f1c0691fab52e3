// TEMPORARY SHELL (coordinator): replaced by the real control.
using System.Windows.Forms;

namespace CalriTix.UserForms
{
    public partial class UserControl_MakePrint : UserControl
    {
    }
}
