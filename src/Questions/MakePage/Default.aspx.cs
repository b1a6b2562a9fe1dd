/*
 * Builds the navigation page for assembling a paper. On load it can clear earlier session
 * selections, binds the question classes under parent id 0 to a repeater, and, when an id is
 * given, fills a tree with that class's child classes and their knowledge points. Tree links open
 * Paper.aspx in the frame named main, passing cid and, for knowledge points, kid. The button
 * redirects to OutWord.aspx with type 8 or 4.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;
using System.Collections.Generic;
using EvreTix.Common;

public partial class Questions_MakePage_Default : System.Web.UI.Page
{
    B_Questions_Class cll = new B_Questions_Class();
    B_Questions_Knowledge Kll = new B_Questions_Knowledge();
    protected void Page_Load(object sender, EventArgs e)
    {
        function.SetPageNoCache();
        //在新的组卷页面进行初始化
        if ((Request.QueryString["menu"] != null) && Request.QueryString["menu"].ToString() == "clear")
        {
            List<string> AllID = new List<string>();
            if (Session["type"] != null)//原先用户有添加过数据
            {
                AllID = (List<string>)Session["type"];
            }
            // Each id stored in the Session["type"] list has its Session["hiddenid"+id] entry
            // reset to an empty string; the list itself stays in session.
            for (int i = 0; i < AllID.Count; i++)
            {
                Session["hiddenid" + AllID[i]] = "";
            }
            // The script reloads the main frame with Paper.aspx, using a random t value, then
            // reloads default.aspx without menu=clear so the clearing does not repeat.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "script", "<script>window.onload=function(){document.getElementById('main').src='Paper.aspx?t=" + DataSecurity.MakeFileRndName() + "';location.href='default.aspx';}</script>");
        }

        DataTable dr = cll.GetSelectByC_ClassId(0);
        Repeater1.DataSource = dr;
        Repeater1.DataBind();

        if (Request.QueryString["id"] != null)
        {
            int KsID = DataConverter.CLng(Request.QueryString["id"]);
            InitTreeNode(tvNav.Nodes, KsID);
        }

    }

    #region  试题栏目
    //递归知识节点
    public void InitTreeNode(TreeNodeCollection Nds, int ParentID)
    {
        // Only the direct children of ParentID are added; each child's knowledge points become its
        // child nodes, but child classes are not descended into further.
        TreeNode Nd;
        DataTable dr = cll.GetSelectByC_ClassId(ParentID);
        foreach (DataRow FDr in dr.Rows)
        {
            Nd = new TreeNode();
            Nd.Value = FDr["C_Id"].ToString();
            Nd.Text = FDr["C_ClassName"].ToString();
            // A class with knowledge points gets a javascript link that loads Paper.aspx into main
            // and also toggles a tree node; any other class gets a plain link targeted at main.
            if (Kll.GetSelectByCid(DataConverter.CLng(FDr["C_Id"].ToString())).Count > 0)
            {
                Nd.NavigateUrl = "javascript:main.location='Paper.aspx?cid=" + FDr["C_Id"].ToString() + "';TreeView_ToggleNode(tvNav_Data,1,tvNavn1,'t',tvNavn1Nodes);";
            }
            else
            {
                Nd.NavigateUrl = "Paper.aspx?cid=" + FDr["C_Id"].ToString();
                Nd.Target = "main";
            }
            Nd.ToolTip = FDr["C_ClassName"].ToString();
            Nds.Add(Nd);

            if (Kll.GetSelectByCid(DataConverter.CLng(FDr["C_Id"].ToString())).Count > 0)
            {
                InitKllTreeNode(Nd.ChildNodes, DataConverter.CLng(FDr["C_Id"].ToString()));
            }
        }

    }

    public void InitKllTreeNode(TreeNodeCollection Nds, int ParentID)
    {
        TreeNode Nd;
        List<M_Questions_Knowledge> dr = Kll.GetSelectByCid(ParentID);
        foreach (M_Questions_Knowledge FDr in dr)
        {
            Nd = new TreeNode();
            Nd.Value = FDr.K_id.ToString();
            Nd.Text = FDr.K_name;
            // Both the knowledge id and its parent class id are passed so Paper.aspx receives
            // both.
            Nd.NavigateUrl = "Paper.aspx?kid=" + FDr.K_id.ToString() + "&cid=" + ParentID.ToString();
            Nd.Target = "main";
            Nd.ToolTip = FDr.K_name;
            Nds.Add(Nd);
        }

    }
    #endregion

    protected string GetClassName()
    {
        // The id is read from the query string again.
        int ClassID = DataConverter.CLng(Request.QueryString["id"]);
        return cll.GetSelect(ClassID).C_ClassName;
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the value "8" gives type=8; every other selection gives type=4.
        if (PaperType.SelectedValue == "8")
        {
            Response.Redirect("OutWord.aspx?type=8");
        }
        else
        {
            Response.Redirect("OutWord.aspx?type=4");
        }
    }
}
