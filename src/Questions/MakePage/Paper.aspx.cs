/*
 * Keeps a question basket for assembling a paper in session state: Session["type"] holds the
 * ordered list of type ids, and each Session["hiddenid" + type] holds that type's question ids as
 * a comma-separated string, normally ending in a comma. Handlers add or remove questions, move a
 * question or a whole type section up or down, and move a question to a position picked in a
 * drop-down. Page_Load applies posted drop-down picks before any click handler runs, then binds.
 * Posted values are found by rebuilding generated field names from repeater indexes, so outer
 * items must line up with the type list.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class Questions_MakePage_Paper : System.Web.UI.Page
{
    B_Questions_Class cll = new B_Questions_Class();

    /// <summary>
    /// Resolves knowledge-point ids to names for GetKnowledge.
    /// </summary>
    B_Questions_Knowledge Kll = new B_Questions_Knowledge();

    /// <summary>
    /// Backs every question lookup, including SelectSession, which is given a comma list of ids and
    /// returns a DataTable or null.
    /// </summary>
    B_Questions qll = new B_Questions();

    /// <summary>
    /// Resolves question type ids to type names for GettxName and Gettxname.
    /// </summary>
    B_Questions_Type tll = new B_Questions_Type();

    B_Papers_System pll = new B_Papers_System();

    protected void Page_Load(object sender, EventArgs e)
    {
        function.SetPageNoCache();
        IList<string> iList = new List<string>();
        // With no type list nothing is reordered, but readdata still binds the question list at
        // the end.
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        if (iList.Count > 0)
        {
            for (int i = 0; i < iList.Count; i++)
            {
                // Normalises the stored string to no leading comma and a trailing comma, the form
                // the toggle and matching code elsewhere expects.
                if (BaseClass.Left(Session["hiddenid" + iList[i]].ToString(), 1) == ",")
                {
                    Session["hiddenid" + iList[i]] = BaseClass.Right(Session["hiddenid" + iList[i]].ToString(), Session["hiddenid" + iList[i]].ToString().Length - 1);
                }
                if (BaseClass.Right(Session["hiddenid" + iList[i]].ToString(), 1) != ",")
                {
                    Session["hiddenid" + iList[i]] = Session["hiddenid" + iList[i]].ToString() + ",";
                }
                // A null table means the type's ids gave no data, and the type is removed in the
                // else branch below.
                DataTable dataTable = qll.SelectSession(Session["hiddenid" + iList[i]].ToString());
                if (dataTable != null)
                {
                    for (int k = 0; k < dataTable.Rows.Count; k++)
                    {
                        // Each inner row k of outer item i posts its own DropDownList1; the blank
                        // first item added in OnInits posts an empty string, so only rows where a
                        // position was picked are processed.
                        if (Request.Form[string.Concat("Repeater10$ctl", i.ToString("00"), "$Repeater1$ctl", k.ToString("00"), "$DropDownList1")] != null && Request.Form[string.Concat("Repeater10$ctl", i.ToString("00"), "$Repeater1$ctl", k.ToString("00"), "$DropDownList1")] != "")
                        {
                            string text2 = "";
                            // num is the id of the question in row k, read from its PageIDs field;
                            // the drop-down value is the id of the question whose place it should
                            // take.
                            int num = DataConverter.CLng(Request.Form[string.Concat("Repeater10$ctl", i.ToString("00"), "$Repeater1$ctl", k.ToString("00"), "$PageIDs")]);
                            string text3 = Session["hiddenid" + iList[i]].ToString();
                            string[] array = text3.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // Rebuilds the list with num moved next to the target. For "5,7,9,"
                            // with row 0 (id 5) picking 9: j = 0 skips 5, j = 1 emits ",7", j = 2
                            // emits ",9,5", stored as "7,9,5,".
                            for (int j = 0; j < array.Length; j++)
                            {
                                if (num != DataConverter.CLng(array[j]))
                                {
                                    if (Request.Form[string.Concat("Repeater10$ctl", i.ToString("00"), "$Repeater1$ctl", k.ToString("00"), "$DropDownList1")] == array[j])
                                    {
                                        // k < j means the target lies after the moved row, so the
                                        // moved id is written after it; otherwise before it.
                                        if (k < j)
                                        {
                                            text2 = text2 + "," + array[j] + "," + num;
                                        }
                                        else
                                        {
                                            text2 = text2 + "," + num + "," + array[j];
                                        }
                                    }
                                    else
                                    {
                                        text2 = text2 + "," + array[j];
                                    }
                                }
                                else if (Request.Form[string.Concat("Repeater10$ctl", i.ToString("00"), "$Repeater1$ctl", k.ToString("00"), "$DropDownList1")] == num.ToString())
                                {
                                    // The moved id keeps its own slot only when the row picked
                                    // itself, which leaves the order unchanged; otherwise it is
                                    // left out here and written next to the target.
                                    text2 = text2 + "," + array[j];
                                }
                            }
                            if (BaseClass.Left(text2, 1) == ",")
                            {
                                text2 = BaseClass.Right(text2, text2.Length - 1);
                            }
                            if (BaseClass.Right(text2, 1) != ",")
                            {
                                text2 += ",";
                            }
                            // Later rows of the same type re-read this updated string at the top
                            // of the loop, so several picks in one post apply one after another
                            // against the changing order.
                            Session["hiddenid" + iList[i]] = text2;
                        }
                    }
                }
                else
                {
                    // Removing shifts later types left, so i is stepped back to avoid skipping the
                    // next one; the session list is the same object and is stored again.
                    iList.Remove(iList[i]);
                    Session["type"] = iList;
                    i--;
                }
            }
        }
        readdata();
    }

    /// <summary>
    /// Turns a data-bound type id into the type's display name.
    /// </summary>
    protected string GettxName(object txid)
    {
        int tid = DataConverter.CLng(txid);
        M_Questions_Type selectById = tll.GetSelectById(tid);
        return selectById.T_Name;
    }

    protected string GetChineseNumd(string num)
    {
        return new GetChineseNum(num, "1").GetChinNum();
    }

    /// <summary>
    /// Rebinds both repeaters from current state: Repeater10 gets the ordered type list, one item
    /// per basket section, and Repeater2 gets the questions for the cid and kid query-string
    /// values. Handlers that change the basket call it afterwards so the page reflects the new
    /// session state.
    /// </summary>
    protected void readdata()
    {
        IList<string> iList = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        if (iList != null)
        {
            Repeater10.DataSource = iList;
            Repeater10.DataBind();
        }
        Repeater2.DataSource = qll.GetSelectByCid(DataConverter.CLng(Request.QueryString["cid"]), DataConverter.CLng(Request.QueryString["kid"]));
        Repeater2.DataBind();
    }

    /// <summary>
    /// Init handler for each inner-row DropDownList: three Parent steps reach the outer Repeater10
    /// item, whose HiddenField1 holds the type id. Items are positions 1..n with question ids as
    /// values, so "5,7,9," gives 1→5, 2→7, 3→9.
    /// </summary>
    protected void OnInits(object sender, EventArgs e)
    {
        DropDownList dropDownList = (DropDownList)sender;
        RepeaterItem repeaterItem = (RepeaterItem)dropDownList.Parent.Parent.Parent;
        HiddenField hiddenField = (HiddenField)repeaterItem.FindControl("HiddenField1");
        if (Session["hiddenid" + hiddenField.Value] != null)
        {
            string text = Session["hiddenid" + hiddenField.Value].ToString();
            string[] array = text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < array.Length; i++)
            {
                dropDownList.Items.Add(new ListItem((i + 1).ToString(), array[i]));
            }
            // The blank first item makes an untouched list post an empty value, which Page_Load
            // skips.
            dropDownList.Items.Insert(0, new ListItem("", ""));
        }
    }

    /// <summary>
    /// Renders difficulty as five star images: ndid filled stars followed by 5 - ndid empty ones,
    /// all titled with the level's label. For "3": three sts.gif then two nsts.gif, each titled 中等.
    /// A value outside 1 to 5 leaves the title empty.
    /// </summary>
    public string Getndname(string ndid)
    {
        string text = "";
        string str = "";
        int num = DataConverter.CLng(ndid);
        switch (ndid)
        {
            case "1":
                text = "基础";
                break;
            case "2":
                text = "容易";
                break;
            case "3":
                text = "中等";
                break;
            case "4":
                text = "偏难";
                break;
            case "5":
                text = "极难";
                break;
        }
        for (int i = 0; i < num; i++)
        {
            str = str + "<img src=\"../../images/sts.gif\" title=\"" + text + "\" /> ";
        }
        int num2 = 5 - num;
        for (int j = 0; j < num2; j++)
        {
            str = str + "<img src=\"../../images/nsts.gif\" title=\"" + text + "\" /> ";
        }
        return str;
    }

    public string Gettxname(string txid)
    {
        int tid = DataConverter.CLng(txid);
        M_Questions_Type selectById = tll.GetSelectById(tid);
        return selectById.T_Name;
    }

    public string GetKnowledge(string kid)
    {
        int kid2 = DataConverter.CLng(kid);
        M_Questions_Knowledge selectById = Kll.GetSelectById(kid2);
        return selectById.K_name;
    }

    public string GetPaper(string Paperid)
    {
        int pId = DataConverter.CLng(Paperid);
        M_Papers_System select = pll.GetSelect(pId);
        string p_name = select.p_name;
        // A null or empty paper name falls back to the placeholder 无.
        if (p_name != "" && p_name != null)
        {
            return p_name;
        }
        return "无";
    }

    /// <summary>
    /// Toggles the question id in CommandArgument within the type of the clicked button's outer
    /// Repeater10 item, found three Parent steps up.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        RepeaterItem repeaterItem = (RepeaterItem)button.Parent.Parent.Parent;
        IList<string> iList = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        string text = (Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()] != null) ? Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()].ToString() : "";
        if (BaseClass.Left(text, 1) == ",")
        {
            text = BaseClass.Right(text, text.Length - 1);
        }
        // Wrapping both sides in commas makes this a whole-id match, so id 7 is not found inside
        // 17.
        if (("," + text + ",").IndexOf("," + button.CommandArgument + ",") > -1)
        {
            // For "5,7,9," and id 7: ",5,7,9," becomes ",5,9,", and dropping the leading comma
            // gives "5,9,".
            text = ("," + text).Replace("," + button.CommandArgument + ",", ",");
            if (BaseClass.Left(text, 1) == ",")
            {
                text = BaseClass.Right(text, text.Length - 1);
            }
            Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()] = text;
        }
        else
        {
            // Appends to the raw session value; a null entry concatenates as empty, giving e.g.
            // "7,".
            Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()] = Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()] + button.CommandArgument + ",";
        }
        // A type whose list is now empty or just a comma is dropped from the section list.
        if (Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()].ToString() == "" || Session["hiddenid" + iList[repeaterItem.ItemIndex].ToString()].ToString() == ",")
        {
            iList.Remove(iList[repeaterItem.ItemIndex]);
            Session["type"] = iList;
        }
        readdata();
    }

    //试题加入或移出试题篮
    protected void Button7_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        // The type comes from the question's own record, so the question is toggled in its type's
        // list regardless of which row was clicked.
        M_Questions select = qll.GetSelect(DataConverter.CLng(button.CommandArgument));
        string type = select.p_Type.ToString();
        IList<string> iList = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        // Convert.ToString turns a missing entry into an empty string, so a type not yet in the
        // basket starts with no ids.
        List<string> ids = new List<string>(Convert.ToString(Session["hiddenid" + type]).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
        // Remove succeeds only when the id was present, so one click removes a basketed question
        // and otherwise adds it; the type is registered on first add and dropped when its last id
        // goes.
        if (ids.Remove(select.p_id.ToString()))
        {
            if (ids.Count == 0)
            {
                iList.Remove(type);
            }
        }
        else
        {
            ids.Add(select.p_id.ToString());
            if (iList.IndexOf(type) == -1)
            {
                iList.Add(type);
            }
        }
        // Stored back in trailing-comma form, or as an empty string when no ids remain.
        Session["hiddenid" + type] = ids.Count > 0 ? string.Join(",", ids.ToArray()) + "," : "";
        Session["type"] = iList;
        readdata();
    }

    protected string GetText(string did)
    {
        int did2 = DataConverter.CLng(did);
        M_Questions select = qll.GetSelect(did2);
        // Comma wrapping gives a whole-id test against the list of the question's own type; [-]
        // means already in the basket, [+] means not.
        if (("," + Session["hiddenid" + select.p_Type] + ",").IndexOf("," + select.p_id + ",") > -1)
        {
            return "[-]试题篮";
        }
        return "[+]试题篮";
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Writes a script that sends the topmost frame, not just this page, to default.aspx.
        base.Response.Write("<script>top.location='default.aspx';</script>");
    }

    /// <summary>
    /// Moves the question id in CommandArgument one place up within its type. It finds inner row i
    /// whose posted PageIDs equals that id and uses the id posted by row i - 1 as the partner; for
    /// i = 0 the name contains "ctl-01", no field matches, and nothing changes.
    /// </summary>
    protected void Button2_Click1(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        int num = DataConverter.CLng(button.CommandArgument);
        RepeaterItem repeaterItem = (RepeaterItem)button.Parent.Parent.Parent;
        IList<string> iList = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        DataTable dataTable = qll.SelectSession(Session["hiddenid" + iList[repeaterItem.ItemIndex]].ToString());
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string text2 = "";
            if (num.ToString() == Request.Form[string.Concat("Repeater10$ctl", repeaterItem.ItemIndex.ToString("00"), "$Repeater1$ctl", i.ToString("00"), "$PageIDs")] && Request.Form[string.Concat("Repeater10$ctl", repeaterItem.ItemIndex.ToString("00"), "$Repeater1$ctl", (i - 1).ToString("00"), "$PageIDs")] != null)
            {
                text2 = Request.Form[string.Concat("Repeater10$ctl", repeaterItem.ItemIndex.ToString("00"), "$Repeater1$ctl", (i - 1).ToString("00"), "$PageIDs")];
            }
            if (text2 != null && text2 != "")
            {
                string text3 = "";
                string text4 = Session["hiddenid" + iList[repeaterItem.ItemIndex]].ToString();
                string[] array = text4.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Same rebuild as in Page_Load with the previous id as target; since it precedes,
                // i < j is false and the moved id is written first. For "5,7,9," moving 7 from row
                // 1: j = 0 emits ",7,5", j = 1 skips 7, j = 2 emits ",9", stored as "7,5,9,".
                for (int j = 0; j < array.Length; j++)
                {
                    if (num != DataConverter.CLng(array[j]))
                    {
                        if (text2 == array[j])
                        {
                            if (i < j)
                            {
                                text3 = text3 + "," + array[j] + "," + num;
                            }
                            else
                            {
                                text3 = text3 + "," + num + "," + array[j];
                            }
                        }
                        else
                        {
                            text3 = text3 + "," + array[j];
                        }
                    }
                    else if (text2 == num.ToString())
                    {
                        text3 = text3 + "," + array[j];
                    }
                }
                if (BaseClass.Left(text3, 1) == ",")
                {
                    text3 = BaseClass.Right(text3, text3.Length - 1);
                }
                if (BaseClass.Right(text3, 1) != ",")
                {
                    text3 += ",";
                }
                Session["hiddenid" + iList[repeaterItem.ItemIndex]] = text3;
                readdata();
            }
        }
    }

    /// <summary>
    /// Moves the question one place down: the partner is the id posted by row i + 1, so the last
    /// row finds no field and nothing changes. The partner lies after, so i &lt; j holds and it is
    /// written first; moving 5 in "5,7,9," gives "7,5,9,".
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        int num = DataConverter.CLng(button.CommandArgument);
        IList<string> iList = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        RepeaterItem repeaterItem = (RepeaterItem)button.Parent.Parent.Parent;
        DataTable dataTable = qll.SelectSession(Session["hiddenid" + iList[repeaterItem.ItemIndex]].ToString());
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string text = "";
            if (num.ToString() == Request.Form[string.Concat("Repeater10$ctl", repeaterItem.ItemIndex.ToString("00"), "$Repeater1$ctl", i.ToString("00"), "$PageIDs")] && Request.Form[string.Concat("Repeater10$ctl", repeaterItem.ItemIndex.ToString("00"), "$Repeater1$ctl", (i + 1).ToString("00"), "$PageIDs")] != null)
            {
                text = Request.Form[string.Concat("Repeater10$ctl", repeaterItem.ItemIndex.ToString("00"), "$Repeater1$ctl", (i + 1).ToString("00"), "$PageIDs")];
            }
            if (text != null && text != "")
            {
                string text2 = "";
                string text3 = Session["hiddenid" + iList[repeaterItem.ItemIndex]].ToString();
                string[] array = text3.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < array.Length; j++)
                {
                    if (num != DataConverter.CLng(array[j]))
                    {
                        if (text == array[j])
                        {
                            if (i < j)
                            {
                                text2 = text2 + "," + array[j] + "," + num;
                            }
                            else
                            {
                                text2 = text2 + "," + num + "," + array[j];
                            }
                        } else
                        {
                            text2 = text2 + "," + array[j];
                        }
                    }
                    else if (text == num.ToString())
                    {
                        text2 = text2 + "," + array[j];
                    }
                }
                if (BaseClass.Left(text2, 1) == ",")
                {
                    text2 = BaseClass.Right(text2, text2.Length - 1);
                }
                if (BaseClass.Right(text2, 1) != ",")
                {
                    text2 += ",";
                }
                Session["hiddenid" + iList[repeaterItem.ItemIndex]] = text2;
                if (dataTable != null)
                {
                    dataTable.Clear();
                    string text5 = Session["hiddenid" + iList[repeaterItem.ItemIndex]].ToString();
                    string[] array2 = text5.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < array2.Length; j++)
                    {
                        DataTable dataTable3 = qll.SelectSession(array2[j]);
                        DataRow dr = dataTable3.Rows[0];
                        dataTable.ImportRow(dr);
                    }
                    readdata();
                }
            }
        }
    }

    /// <summary>
    /// Builds one type's rows in stored order: the query on the whole id string supplies a table
    /// whose rows are cleared, then each id is queried alone and its first row imported, so row
    /// order follows the session string.
    /// </summary>
    public DataTable Page_list(object types)
    {
        DataTable dataTable = qll.SelectSession(Session["hiddenid" + types.ToString()].ToString());
        string text = Session["hiddenid" + types.ToString()].ToString();
        if (dataTable != null)
        {
            dataTable.Clear();
        }
        string[] array = text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < array.Length; i++)
        {
            DataTable dataTable3 = qll.SelectSession(array[i]);
            dataTable.ImportRow(dataTable3.Rows[0]);
        }
        return dataTable;
    }

    /// <summary>
    /// Moves the clicked type one place down in Session["type"] by rebuilding the list: other types
    /// are copied in order and the moved value is added right after the one that followed it. For
    /// [A,B,C] moving A gives [B,A,C]; moving the last type C re-adds it at the end, leaving the
    /// order unchanged.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        RepeaterItem repeaterItem = (RepeaterItem)button.Parent;
        HiddenField hiddenField = (HiddenField)repeaterItem.FindControl("HiddenField1");
        string value = hiddenField.Value;
        IList<string> iList = new List<string>();
        IList<string> iList2 = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        int num = iList.IndexOf(value);
        for (int i = 0; i < iList.Count; i++)
        {
            if (iList[i] == value)
            {
                num = i;
            }
            else
            {
                iList2.Add(iList[i]);
            }
            if (num + 1 < iList.Count)
            {
                if (i == num + 1)
                {
                    iList2.Add(value);
                }
            }
            else if (i == iList.Count - 1)
            {
                iList2.Add(value);
            }
        }
        Session["type"] = iList2;
        readdata();
    }

    /// <summary>
    /// Moves the clicked type one place up: while copying the others, the value is inserted just
    /// before the element at ItemIndex - 1. This relies on ItemIndex matching the list position, as
    /// Repeater10 is bound to that list. For [A,B,C] moving C (index 2) gives [A,C,B]; the first
    /// item stays put.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        RepeaterItem repeaterItem = (RepeaterItem)button.Parent;
        HiddenField hiddenField = (HiddenField)repeaterItem.FindControl("HiddenField1");
        string value = hiddenField.Value;
        IList<string> iList = new List<string>();
        IList<string> iList2 = new List<string>();
        if (Session["type"] != null)
        {
            iList = (List<string>)Session["type"];
        }
        if (repeaterItem.ItemIndex > 0)
        {
            for (int i = 0; i < iList.Count; i++)
            {
                if (iList[i] != value)
                {
                    if (repeaterItem.ItemIndex == i + 1)
                    {
                        iList2.Add(value);
                    }
                    iList2.Add(iList[i]);
                }
            }
            Session["type"] = iList2;
        }
        readdata();
    }
}
