<%@ Page Language="C#" Inherits="InterSerialization.Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>InterSerialization</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtObjectName" runat="server" />
        <asp:Button ID="btnJsn" runat="server" Text="JSON" OnClick="btnJsn_Click" />
        <asp:Button ID="btnXml" runat="server" Text="XML" OnClick="btnXml_Click" />
        <asp:Button ID="btnBin" runat="server" Text="Binary" OnClick="btnBin_Click" />
        <p><asp:Label ID="lblSerializationContent" runat="server" /></p>
        <p><asp:Label ID="lblObjectDeserialization" runat="server" /></p>
    </form>
</body>
</html>
