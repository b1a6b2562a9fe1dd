using Xunit;

[Collection("site")]
public class PaperTests
{
    readonly Browser browser;

    public PaperTests(Site site) => browser = new Browser(site);

    [Fact]
    public void StartsWithAnEmptyBasket()
    {
        Assert.DoesNotContain("<h3>", browser.Get("Paper.aspx"));
    }
}
