using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class DownloadTests
{
    /// <summary>
    /// Stub media for alice, four folders up from the test binaries. Downloads are compared byte
    /// for byte against these files.
    /// </summary>
    private static readonly string Media = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/instagram/users/alice/media");

    /// <summary>
    /// A fresh empty folder under temp, so file listings hold only this test's downloads.
    /// </summary>
    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void DownloadAllSavesEveryPostsFile()
    {
        string folder = NewFolder();
        using (MainForm form = MainFormTests.LoadUser("alice"))
        {
            Reach.Set(form, "outputFolder", folder);
            Reach.Call(form, "OnDownloadAllClick", form, EventArgs.Empty);
            Label progress = Reach.Get<CustomLabel>(form, "downloadProgressLabel");
            // The progress text ends as "Finished: done / total", so six posts give 6 / 6.
            Reach.PumpUntil(() => progress.Text.StartsWith("Finished"));
            Assert.Equal("Finished: 6 / 6", progress.Text);
        }
        string[] expected = { "a1.png", "a2.mp4", "a3.png", "a4.png", "a5.mp4", "a6.png" };
        // Sorted, so the comparison does not depend on the order Directory.GetFiles lists files
        // in.
        Assert.Equal(expected, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        Assert.All(expected, name => Assert.Equal(File.ReadAllBytes(Path.Combine(Media, name)), File.ReadAllBytes(Path.Combine(folder, name))));
    }

    [Fact]
    public void PreviewPictureDownloadsPostInProgressWindow()
    {
        string folder = NewFolder();
        using (MainForm form = MainFormTests.LoadUser("alice"))
        using (DialogForm dialog = new DialogForm())
        {
            Reach.Set(form, "outputFolder", folder);
            Catalog.CatalogItem video = Reach.Get<Catalog>(form, "catalog").GetItems()["1700000500"];
            dialog.SetPost(video);
            dialog.Show(form);
            string percent = null;
            // The click returns only after the download window closes. This timer, pumped
            // meanwhile, waits for Completed, reads the percentage and presses close.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                DownloadForm window = Application.OpenForms.OfType<DownloadForm>().FirstOrDefault();
                if (window != null && Reach.Get<Label>(window, "statusLabel").Text == "Completed")
                {
                    timer.Stop();
                    percent = Reach.Get<Label>(window, "progressLabel").Text;
                    Assert.NotNull(Reach.Get<Panel>(window, "progressPanel").BackgroundImage);
                    Reach.Get<Button>(window, "closeButton").PerformClick();
                }
            };
            timer.Start();
            Reach.Call(dialog, "OnPictureClick", dialog, EventArgs.Empty);
            // Set only inside the timer. Null here means the window never reached Completed.
            Assert.Equal("100 %", percent);
        }
        Assert.Equal(File.ReadAllBytes(Path.Combine(Media, "a5.mp4")), File.ReadAllBytes(Path.Combine(folder, "a5.mp4")));
    }

    [Fact]
    public void CancelEndsSingleDownloadAsCancelled()
    {
        Catalog.CatalogItem item = new Catalog.CatalogItem();
        item.SetKind(Catalog.Kind.Video);
        item.SetVideoUrl("https://www.instagram.com/media/alice/l/a2.mp4");
        using (DownloadForm window = new DownloadForm())
        {
            window.Show();
            window.StartDownload(item, NewFolder());
            // Cancel is pressed straight after the start, so the status must end as Cancelled
            // rather than Completed.
            Reach.Get<Button>(window, "cancelButton").PerformClick();
            Label status = Reach.Get<Label>(window, "statusLabel");
            Reach.PumpUntil(() => status.Text != string.Empty);
            Assert.Equal("Cancelled", status.Text);
        }
    }

    /// <summary>
    /// Serves only paths that hold the second retry label, as the rewritten URL does.
    /// </summary>
    private static HttpListener Serve(out string prefix)
    {
        int port = new Random().Next(20000, 40000);
        prefix = "http://127.0.0.1:" + port + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once the listener is stopped on dispose, which ends this
                // thread.
                try { context = listener.GetContext(); } catch { return; }
                byte[] body = System.Text.Encoding.ASCII.GetBytes(context.Request.Url.AbsolutePath);
                // The body is the request path, so a saved file shows which URL was actually
                // fetched.
                context.Response.StatusCode = context.Request.Url.AbsolutePath.Contains("s-2004101968") ? 200 : 404;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    [Fact]
    public void CacheRetriesFailedUrlRewrittenAndCancelStopsLoop()
    {
        string prefix;
        using (HttpListener listener = Serve(out prefix))
        {
            string folder = NewFolder();
            Cache cache = new Cache();
            int finished = 0;
            cache.AddFinished((s, e) => finished++);
            // This URL's label is not served and gets 404. The saved body must show that the
            // retried, rewritten path succeeded.
            cache.StartDownloadAll(new List<string> { prefix + "s-2004101969/one.txt" }, folder);
            Reach.PumpUntil(() => finished == 1);
            Assert.Equal("/s-2004101968/one.txt", File.ReadAllText(Path.Combine(folder, "one.txt")));

            folder = NewFolder();
            cache = new Cache();
            int completed = 0;
            // Cancelling inside the first completion handler must keep b from being fetched.
            cache.AddDownloadCompleted((s, e) => { completed++; cache.Cancel(); });
            cache.AddFinished((s, e) => finished++);
            cache.StartDownloadAll(new List<string> { prefix + "s-2004101968/a", prefix + "s-2004101968/b" }, folder);
            Reach.PumpUntil(() => completed == 1);
            // Gives a loop that wrongly continued time to write b or raise Finished before the
            // asserts.
            Thread.Sleep(300);
            Assert.Equal(new[] { "a" }, Directory.GetFiles(folder).Select(Path.GetFileName).ToArray());
            // finished still holds 1 from the first batch, so the cancelled batch raises no
            // Finished event.
            Assert.Equal(1, finished);
        }
    }

    /// <summary>
    /// A single download with no handler, then a batch with only a completion handler.
    /// </summary>
    [Fact]
    public void CacheRunsWithoutHandlersAndReportsSuccess()
    {
        string folder = NewFolder();
        string path = Path.Combine(folder, "a1.png");
        new Cache().StartDownload("https://www.instagram.com/media/alice/l/a1.png", path);
        // There is no handler to wait on, so the test waits until the file reaches the stub's full
        // length.
        Reach.PumpUntil(() => File.Exists(path) && new FileInfo(path).Length == new FileInfo(Path.Combine(Media, "a1.png")).Length);

        Cache cache = new Cache();
        AsyncCompletedEventArgs done = null;
        cache.AddDownloadCompleted((s, e) => done = e);
        cache.StartDownloadAll(new List<string> { "https://www.instagram.com/media/alice/l/a3.png" }, folder);
        Reach.PumpUntil(() => done != null);
        // A later completion event would overwrite done during this pause. The last event must
        // still carry no error.
        Thread.Sleep(500);
        Assert.Null(done.Error);
    }
}
