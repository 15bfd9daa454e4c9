/*
 * Handles the registration button. It trims both text boxes, rejects empty ones with a message,
 * and passes the values to RegisterController.Register. On success it redirects to the thanks
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebApplication2.Core;

namespace WebApplication2
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnRegister_Click(object sender, EventArgs e)
        {

            // Checking the trimmed text makes whitespace-only input count as empty. Returning
            // early shows only the first failing field's message.
            if (txtUserName.Text.Trim().Length == 0)
            {
                lblMessage.Text = string.Format("User Name cannot be empty.");
                return;
            }

            if (txtEmail.Text.Trim().Length == 0)
            {
                lblMessage.Text = string.Format("Email cannot be empty.");
                return;
            }

            var controller = new RegisterController();
            bool IsSuccess = controller.Register(txtUserName.Text.Trim(), txtEmail.Text.Trim());

            // False means no row was inserted. Exceptions from Register are not caught here.
            if (!IsSuccess)
            {
                lblMessage.Text = string.Format("Business Component error.");
                return;
            }


            Response.Redirect("~/Thanks.aspx");
        }
    }
}
