/*
 * Checks default.aspx on the shared running site: the top classes listed without their children,
 * and a chosen class's tree linking its subclasses and knowledge points into the main frame
 * through Paper.aspx.
 */
using Xunit;

[Collection("site")]
public class DefaultTests
{
    readonly Browser browser;

    public DefaultTests(Site site) => browser = new Browser(site);

    [Fact]
    public void ListsTheTopClasses()
    {
        string html = browser.Get("default.aspx");
        Assert.Contains("<a href=\"default.aspx?id=1\">初中数学</a>", html);
        Assert.Contains("<a href=\"default.aspx?id=2\">初中语文</a>", html);
        Assert.DoesNotContain("代数", html);
    }

    [Fact]
    public void ShowsTheClassAndItsTree()
    {
        string html = browser.Get("default.aspx?id=1");
        Assert.Contains("<b>初中数学</b>", html);
        Assert.Contains("main.location=&#39;Paper.aspx?cid=3&#39;", html);
        Assert.Contains("href=\"Paper.aspx?kid=1&amp;cid=3\" target=\"main\">一元一次方程</a>", html);
        Assert.Contains("href=\"Paper.aspx?kid=2&amp;cid=3\" target=\"main\">一次函数</a>", html);
        Assert.Contains("href=\"Paper.aspx?cid=4\" target=\"main\">几何</a>", html);
        // Class 2 shows no link carrying a cid.
        Assert.DoesNotContain("cid=", browser.Get("default.aspx?id=2"));
        // A non-numeric id must still answer 200, which Load asserts.
        browser.Get("default.aspx?id=abc");
    }
}
