<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Questions_MakePage_Default" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>组卷</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate><a href="default.aspx?id=<%# Eval("C_Id") %>"><%# Eval("C_ClassName") %></a> </ItemTemplate>
        </asp:Repeater>
        <a href="default.aspx?menu=clear">新建试卷</a>
        纸张:<asp:DropDownList ID="PaperType" runat="server">
            <asp:ListItem Value="4">A4</asp:ListItem>
            <asp:ListItem Value="8">8开</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="Button1" runat="server" Text="导出Word" OnClick="Button1_Click" />
    </div>
    <table width="100%">
        <tr>
            <td valign="top" width="200">
                <% if (Request.QueryString["id"] != null) { %><b><%= GetClassName() %></b><% } %>
                <asp:TreeView ID="tvNav" runat="server" />
            </td>
            <td valign="top"><iframe id="main" name="main" src="Paper.aspx" width="100%" height="600" frameborder="0"></iframe></td>
        </tr>
    </table>
    </form>
</body>
</html>
