<%@ Page Language="C#" Inherits="WebApplication2.Register" %>
<html>
<body>
<form id="form1" runat="server">
User Name: <asp:TextBox ID="txtUserName" runat="server" />
Email: <asp:TextBox ID="txtEmail" runat="server" />
<asp:Button ID="btnRegister" runat="server" Text="Register" OnClick="btnRegister_Click" />
<asp:Label ID="lblMessage" runat="server" />
</form>
</body>
</html>
