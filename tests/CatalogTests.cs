using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class CatalogTests
{
    /// <summary>
    /// Pages through the stand-in's feed as the main window does and records the events.
    /// </summary>
    private static Catalog Fetch(string userName, List<int> counts)
    {
        Catalog catalog = new Catalog();
        int completed = 0;
        catalog.AddCountChangedHandler((sender, e) => counts.Add(e.GetValue()));
        catalog.AddCompletedHandler((sender, e) => completed++);
        catalog.LoadInBackground(userName);
        // Waits on the message pump so completion events raised through it are seen. Exactly one
        // completion is expected.
        Reach.PumpUntil(() => completed == 1);
        return catalog;
    }

    [Fact]
    public void PagingStopsAtLastPageAndKeepsFirstSeenPost()
    {
        List<int> counts = new List<int>();
        Catalog catalog = Fetch("dave", counts);
        // The count is still 4 after the second page, so that page brings only a duplicate. The
        // first-seen description of 1500000200 is not replaced.
        Assert.Equal(new[] { 4, 4 }, counts);
        Assert.Equal("Two, first seen", catalog.GetItems()["1500000200"].GetDescription());
    }

    [Fact]
    public void EntriesWithoutCaptionOrWithVideoAreRead()
    {
        List<int> counts = new List<int>();
        Dictionary<string, Catalog.CatalogItem> items = Fetch("alice", counts).GetItems();
        // Counts are cumulative: four after the first page, six after the second.
        Assert.Equal(new[] { 4, 6 }, counts);
        Assert.Equal(string.Empty, items["1700000400"].GetDescription());
        Assert.Equal(Catalog.Kind.Video, items["1700000500"].GetKind());
        Assert.Equal("https://www.instagram.com/media/alice/l/a5.mp4", items["1700000500"].GetVideoUrl());
        Assert.Null(items["1700000600"].GetVideoUrl());
        Assert.Equal("https://www.instagram.com/media/alice/t/a6.png", items["1700000600"].GetSource().GetThumbnailUrl());
    }

    [Fact]
    public void ProfilePageReportsPrivateFlag()
    {
        Catalog catalog = new Catalog();
        Assert.True(catalog.LoadProfilePage("bob").IsPrivate());
        Assert.False(catalog.LoadProfilePage("alice").IsPrivate());
    }

    /// <summary>
    /// The feed has no profile markers, so the parse fails, but only after the cut is written.
    /// </summary>
    [Fact]
    public void FeedProfileCutIsWrittenBesideTheProgram()
    {
        // The cut goes beside the program, so any earlier file is deleted first; otherwise the
        // existence check would prove nothing.
        string debug = Path.Combine(Application.StartupPath, "debug.txt");
        File.Delete(debug);
        Assert.ThrowsAny<Newtonsoft.Json.JsonReaderException>(() => new Catalog().DownloadPage("alice"));
        Assert.True(File.Exists(debug));
    }
}
