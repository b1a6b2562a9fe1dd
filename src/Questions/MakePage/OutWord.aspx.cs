/*
 * Exports the question basket as an HTML body served as a Word document. Session["type"] lists the
 * type ids in section order, and Session["hiddenid" + type id] holds each section's question ids.
 * For each type the page writes a heading numbered in Chinese with the type name, then the
 * numbered question titles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class Questions_MakePage_OutWord : System.Web.UI.Page
{
    B_Questions qll = new B_Questions();

    B_Questions_Type tll = new B_Questions_Type();

    //把试题篮中的试卷导出为Word,type=8为8开,否则为A4
    protected void Page_Load(object sender, EventArgs e)
    {
        function.SetPageNoCache();
        IList<string> iList = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        StringBuilder body = new StringBuilder();
        // Numbering runs on across sections instead of restarting in each.
        int number = 0;
        for (int i = 0; i < iList.Count; i++)
        {
            M_Questions_Type typeModel = tll.GetSelectById(DataConverter.CLng(iList[i]));
            // Heading numbers come from the section's place, i + 1, so the first section is 一, the
            // second 二.
            body.Append("<h3>" + new GetChineseNum((i + 1).ToString(), "1").GetChinNum() + "、" + typeModel.T_Name + "</h3>");
            string[] ids = Convert.ToString(Session["hiddenid" + iList[i]]).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < ids.Length; j++)
            {
                DataTable question = qll.SelectSession(ids[j]);
                number++;
                body.Append("<p>" + number + ". " + question.Rows[0]["p_title"] + "</p>");
            }
        }
        // type=8 gives 26cm by 36.8cm pages; any other value, or none, gives A4.
        string size = (Request.QueryString["type"] == "8") ? "26cm 36.8cm" : "21cm 29.7cm";
        Response.ContentType = "application/msword";
        Response.AddHeader("Content-Disposition", "attachment; filename=" + DataSecurity.MakeFileRndName() + ".doc");
        Response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><style>@page { size: " + size + "; } @page Section1 { size: " + size + "; } div.Section1 { page: Section1; }</style></head><body><div class=\"Section1\">" + body + "</div></body></html>");
        // Ending the response keeps the page's own markup from following the document.
        Response.End();
    }
}
