// TEMPORARY SHELL (coordinator): replaced by the real Load handler.
using System;

namespace CalriTix.UserForms
{
    public partial class UserControl_MakeQuestion
    {
        private void UserControl_MakeQuestion_Load(object sender, EventArgs e)
        {
        }
    }
}
