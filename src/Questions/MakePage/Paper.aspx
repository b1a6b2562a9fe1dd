<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Paper.aspx.cs" Inherits="Questions_MakePage_Paper" EnableEventValidation="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>试卷</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Button ID="Button2" runat="server" Text="返回组卷" OnClick="Button2_Click" />
    <asp:Repeater ID="Repeater2" runat="server">
        <ItemTemplate>
            <div>
            <asp:Button ID="Button7" runat="server" OnClick="Button7_Click" CommandArgument='<%# Eval("p_id") %>' Text='<%# GetText(Eval("p_id").ToString()) %>' />
            <%# Eval("p_title") %> 题型:<%# Gettxname(Eval("p_Type").ToString()) %>
            <%# Getndname(Eval("p_Difficulty").ToString()) %> 知识点:<%# GetKnowledge(Eval("p_Knowledge").ToString()) %> 试卷:<%# GetPaper(Eval("p_Paper").ToString()) %>
            </div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater10" runat="server">
        <ItemTemplate>
            <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Container.DataItem %>' />
            <h3><%# GetChineseNumd((Container.ItemIndex + 1).ToString()) %>、<%# GettxName(Container.DataItem) %>
            <asp:Button ID="Button5" runat="server" Text="上移" OnClick="Button5_Click" />
            <asp:Button ID="Button6" runat="server" Text="下移" OnClick="Button6_Click" /></h3>
            <asp:Repeater ID="Repeater1" runat="server" DataSource='<%# Page_list(Container.DataItem) %>'>
                <ItemTemplate>
                    <div>
                    <asp:HiddenField ID="PageIDs" runat="server" Value='<%# Eval("p_id") %>' />
                    <%# Container.ItemIndex + 1 %>.
                    <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnInit="OnInits" />
                    <asp:Button ID="Button2" runat="server" Text="上移" OnClick="Button2_Click1" CommandArgument='<%# Eval("p_id") %>' />
                    <asp:Button ID="Button3" runat="server" Text="下移" OnClick="Button3_Click" CommandArgument='<%# Eval("p_id") %>' />
                    <asp:Button ID="Button4" runat="server" OnClick="Button4_Click" CommandArgument='<%# Eval("p_id") %>' Text='<%# GetText(Eval("p_id").ToString()) %>' />
                    <%# Eval("p_title") %>
                    <%# Getndname(Eval("p_Difficulty").ToString()) %> 知识点:<%# GetKnowledge(Eval("p_Knowledge").ToString()) %> 试卷:<%# GetPaper(Eval("p_Paper").ToString()) %>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
        </ItemTemplate>
    </asp:Repeater>
    </form>
</body>
</html>
