namespace WebApplication2
{
    public partial class Register
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.WebControls.TextBox txtUserName;

        protected System.Web.UI.WebControls.TextBox txtEmail;

        protected System.Web.UI.WebControls.Label lblMessage;

        protected System.Web.UI.WebControls.Button btnRegister;
    }
}
