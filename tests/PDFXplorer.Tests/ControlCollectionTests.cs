using GARSALIX.Applications.PDFXplorer;
using Xunit;

public class ControlCollectionTests
{
    // Loading a new item set or resetting the results empties the category collection the way
    // ConnectionToken does: ToggleDialog is set, Clear runs, then ToggleDialog is reset. Clear is
    // refused only while the flag is unset.
    [Fact]
    public void TheCategoriesClearWhileTheComponentAllowsIt()
    {
        ControlCollection categories = new ControlCollection(null);
        categories.ToggleDialog = true;
        categories.Clear();
        categories.ToggleDialog = false;

        Assert.Empty(categories);
        Assert.Throws<System.NotSupportedException>(() => categories.Clear());
    }
}
