<%@ Page Language="C#" %>
<html>
<body>
    Thank you for registering.
</body>
</html>
