using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Drives Paper.aspx: picking questions into the basket from a class or knowledge point, removing
/// and reordering questions and sections, and exporting to Word. Each test gets a new Browser with
/// its own cookies, so its basket starts empty. Basket reads the state back from hidden fields as
/// "type:id,id type:id", each section's type id followed by its question ids in page order.
/// </summary>
[Collection("site")]
public class PaperTests
{
    readonly Browser browser;

    public PaperTests(Site site) => browser = new Browser(site);

    // The basket as shown: "type:id,id type:id".
    string Basket() => Regex.Replace(string.Concat(Regex.Matches(browser.Html,
        "name=\"Repeater10\\$ctl\\d+\\$(HiddenField1|Repeater1\\$ctl\\d+\\$PageIDs)\"[^>]*value=\"(\\d+)\"")
        .Select(m => (m.Groups[1].Value == "HiddenField1" ? " " : ",") + m.Groups[2].Value + (m.Groups[1].Value == "HiddenField1" ? ":" : ""))), ":,", ":").Trim();

    // Picks the questions listed at these places of Paper.aspx?{query}.
    void Pick(string query, params int[] places)
    {
        // Each click posts the page the previous request returned; place 3 becomes control ctl03,
        // the fourth listed question.
        browser.Get("Paper.aspx?" + query);
        foreach (int place in places)
            browser.Click("Repeater2$ctl" + place.ToString("00") + "$Button7");
    }

    [Fact]
    public void StartsWithAnEmptyBasket()
    {
        Assert.DoesNotContain("<h3>", browser.Get("Paper.aspx"));
    }

    [Fact]
    public void PicksQuestionsFromAClassAndAKnowledgePoint()
    {
        Pick("cid=3", 3, 0);
        // Sections follow the order types were first picked: question 4 of type 2 came before
        // question 1 of type 1.
        Assert.Equal("2:4 1:1", Basket());
        Assert.Matches("一、填空题(.|\n)*二、单选题", browser.Html);
        Pick("kid=1&cid=3", 1, 2);
        // Id 2 joins the existing type 1 section and id 5 opens a type 3 section at the end.
        Assert.Equal("2:4 1:1,2 3:5", Basket());
        // A question already in the basket shows [-]试题篮; clicking takes question 1 out and the
        // button returns to [+].
        Assert.Contains("value=\"[-]试题篮\" id=\"Repeater2_ctl00", browser.Html);
        browser.Click("Repeater2$ctl00$Button7");
        Assert.Equal("2:4 1:2 3:5", Basket());
        Assert.Contains("value=\"[+]试题篮\" id=\"Repeater2_ctl00", browser.Html);
        Assert.DoesNotContain("Button7", browser.Get("Paper.aspx?cid=abc"));
    }

    [Fact]
    public void RemovesQuestions()
    {
        Pick("cid=3", 0, 1, 3);
        browser.Click("Repeater10$ctl01$Repeater1$ctl00$Button4");
        // Removing the only question of a section drops the section too.
        Assert.Equal("1:1,2", Basket());
        browser.Click("Repeater10$ctl00$Repeater1$ctl00$Button4");
        Assert.Equal("1:2", Basket());
    }

    [Fact]
    public void MovesQuestions()
    {
        Pick("cid=3", 0, 1, 2);
        // Button3 moves a question down one place and Button2 moves it up one.
        browser.Click("Repeater10$ctl00$Repeater1$ctl00$Button3");
        Assert.Equal("1:2,1,3", Basket());
        browser.Click("Repeater10$ctl00$Repeater1$ctl02$Button2");
        Assert.Equal("1:2,3,1", Basket());
        browser.Choose("Repeater10$ctl00$Repeater1$ctl02$DropDownList1", "2");
        Assert.Equal("1:1,2,3", Basket());
        browser.Click("Repeater10$ctl00$Repeater1$ctl00$Button3");
        Assert.Equal("1:2,1,3", Basket());
    }

    [Fact]
    public void MovesQuestionsPastTheTenth()
    {
        Pick("cid=3", 0, 1, 2);
        Pick("cid=4", 2, 3, 4, 5, 6, 7, 8, 9);
        // ctl10 is the eleventh row, so moves must work past ctl09.
        browser.Click("Repeater10$ctl00$Repeater1$ctl10$Button2");
        Assert.Equal("1:1,2,3,9,10,11,12,13,14,16,15", Basket());
        browser.Click("Repeater10$ctl00$Repeater1$ctl09$Button3");
        Assert.Equal("1:1,2,3,9,10,11,12,13,14,15,16", Basket());
        browser.Choose("Repeater10$ctl00$Repeater1$ctl10$DropDownList1", "1");
        Assert.Equal("1:16,1,2,3,9,10,11,12,13,14,15", Basket());
    }

    [Fact]
    public void MovesSections()
    {
        Pick("cid=3", 0, 3, 4);
        // Moving the first section up or the last down leaves the order unchanged.
        browser.Click("Repeater10$ctl00$Button5");
        Assert.Equal("1:1 2:4 3:5", Basket());
        browser.Click("Repeater10$ctl02$Button6");
        Assert.Equal("1:1 2:4 3:5", Basket());
        browser.Click("Repeater10$ctl00$Button6");
        Assert.Equal("2:4 1:1 3:5", Basket());
        browser.Click("Repeater10$ctl02$Button5");
        Assert.Equal("2:4 3:5 1:1", Basket());
        // Headings are numbered by position, so the new order sets 一, 二 and 三.
        Assert.Matches("一、填空题(.|\n)*二、解答题(.|\n)*三、单选题", browser.Html);
    }

    [Fact]
    public void NewPaperEmptiesTheBasket()
    {
        Pick("cid=3", 0, 3);
        // menu=clear on default.aspx empties this browser's basket.
        browser.Get("default.aspx?menu=clear");
        Assert.DoesNotContain("<h3>", browser.Get("Paper.aspx"));
    }

    [Theory]
    [InlineData("8", "26cm 36.8cm")]
    [InlineData("4", "21cm 29.7cm")]
    public void ExportsThePaperToWord(string paperType, string size)
    {
        Pick("cid=3", 3, 0, 1);
        // Question 2 now precedes question 1, so the export must read 4, then 2, then 1.
        browser.Click("Repeater10$ctl01$Repeater1$ctl01$Button2");
        browser.Get("default.aspx");
        string doc = browser.Post(new Dictionary<string, string> { ["PaperType"] = paperType, ["Button1"] = "导出Word" });
        // Address is the last request's URI, showing the post ended on OutWord.aspx with the
        // chosen type.
        Assert.EndsWith("/OutWord.aspx?type=" + paperType, browser.Address.ToString());
        Assert.Equal("application/msword", browser.Response.Content.Headers.ContentType.MediaType);
        Assert.EndsWith(".doc", browser.Response.Content.Headers.ContentDisposition.FileName);
        // Numbering runs on across sections: the 填空题 is 1, the two 单选题 are 2 and 3.
        Assert.Matches("一、填空题</h3><p>1. 一次函数.*</p><h3>二、单选题</h3><p>2. 方程 3x-6=0.*</p><p>3. 方程 2x\\+1=5", doc);
        Assert.Contains("size: " + size + ";", doc);
    }

    [Fact]
    public void GoesBackToTheComposer()
    {
        browser.Get("Paper.aspx");
        // Button2 answers with a script sending the top frame back to default.aspx.
        Assert.Contains("<script>top.location='default.aspx';</script>", browser.Click("Button2"));
    }
}
