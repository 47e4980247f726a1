using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

public class LogAndCryptoTests
{
    [Fact]
    public void AppendLogAddsTimeTitleMessageAndBlankLine()
    {
        string path = Application.StartupPath + "s-2004101321";
        // Deleting first makes the file hold only the two entries written here, so the pattern can
        // be anchored at both ends.
        File.Delete(path);
        AppLogger.AppendLog("first message", "First");
        AppLogger.AppendLog("second message", "Second");
        string nl = Environment.NewLine;
        // Each entry is a timestamp, the title, the message and then an empty line; [^\n]+ stands
        // for the timestamp, which the test cannot know in advance.
        Assert.Matches("^[^\n]+s-2004101946Firsts-2004101946first message" + nl + nl + "[^\n]+s-2004101946Seconds-2004101946second message" + nl + nl + "$", File.ReadAllText(path));
    }

    [Fact]
    public void LogExceptionKeepsEveryEntryEncryptedAndNeverThrows()
    {
        string path = Path.Combine(Application.StartupPath, "log.sec");
        File.Delete(path);
        ErrorLogger.LogException(new Exception("disk full"), "alice");
        ErrorLogger.LogException(new Exception("timed out"), "bob");
        // The raw file must not hold the plain message; only the decrypted text does.
        Assert.DoesNotContain("disk full", File.ReadAllText(path));
        string log = new Codec().Decrypt(path);
        // Both entries must survive in order, each with its user name and message.
        Assert.Matches(";alice;disk full" + Environment.NewLine + Environment.NewLine + ".*;bob;timed out", log.Replace(Environment.NewLine + Environment.NewLine + DateTime.Now.Year, "\n"));

        // A file that cannot be decrypted is left exactly as it is, and logging to it still does
        // not throw.
        File.WriteAllText(path, "not a log");
        ErrorLogger.LogException(new Exception("lost"), "carol");
        Assert.Equal("not a log", File.ReadAllText(path));
    }

    [Fact]
    public void CryptoRoundTripsAndChecksItsArguments()
    {
        string secret = Crypto.Encrypt("line one\nline two", "key");
        // Two encryptions of the same text differ, so encrypted outputs cannot be compared with
        // each other directly.
        Assert.NotEqual(secret, Crypto.Encrypt("line one\nline two", "key"));
        Assert.Equal("line one\nline two", Crypto.Decrypt(secret, "key"));
        // A wrong key must fail instead of returning wrong text.
        Assert.ThrowsAny<CryptographicException>(() => Crypto.Decrypt(secret, "other key"));
        // Empty plain text is rejected just as null is.
        Assert.Equal("s-2004102022", Assert.Throws<ArgumentNullException>(() => Crypto.Encrypt("", "key")).ParamName);
        Assert.Equal("s-2004102134", Assert.Throws<ArgumentNullException>(() => Crypto.Encrypt("text", null)).ParamName);
        Assert.Equal("s-2004102119", Assert.Throws<ArgumentNullException>(() => Crypto.Decrypt(null, "key")).ParamName);
        // Inputs too short to decrypt are rejected with a SystemException, and its message tells
        // the two lengths apart.
        Assert.Equal("s-2004102090", Assert.Throws<SystemException>(() => Crypto.Decrypt(Convert.ToBase64String(new byte[] { 16, 0 }), "key")).Message);
        Assert.Equal("s-2004101651", Assert.Throws<SystemException>(() => Crypto.Decrypt(Convert.ToBase64String(new byte[] { 16, 0, 0, 0, 1 }), "key")).Message);
    }

    [Fact]
    public void CaptionLinesReachTheSearchControlAndStatsCard()
    {
        string nl = Environment.NewLine;
        // The caption source is encrypted with a fixed key and split on line breaks, so the
        // trailing newline leaves an empty last entry.
        CaptionTexts.SplitLines(Crypto.Encrypt("Downloads" + nl + "User" + nl + "Posts" + nl + "Followers" + nl + "Following" + nl, "s-2004098432"));
        Assert.Equal(new[] { "Downloads", "User", "Posts", "Followers", "Following", "" }, CaptionTexts.Lines);
        using (SettingsStore2 search = new SettingsStore2())
        using (StatsCard card = new StatsCard())
        {
            search.ApplyLabelTexts();
            card.ShowCaptions();
            Assert.Equal("Downloads", Reach.Get<Label>(search, "lbl_download_tranings").Text);
            Assert.Equal("User", Reach.Get<Label>(search, "lbl_url_navigator").Text);
            Assert.Equal("Posts", Reach.Get<Label>(card, "mediaCountBottomLabel").Text);
            Assert.Equal("Followers", Reach.Get<Label>(card, "followCountBottomLabel").Text);
            Assert.Equal("Following", Reach.Get<Label>(card, "followingCountBottomLabel").Text);
        }
    }

    [Fact]
    public void TrialStartsOnceAndIsNeverRegistered()
    {
        // The path is read from the checker's own field, so the file deleted here is the one it
        // writes.
        string path = Reach.Get<string>(typeof(TrialChecker), "trialFile");
        File.Delete(path);
        TrialChecker checker = new TrialChecker();
        checker.EnsureTrialStarted();
        string written = File.ReadAllText(path);
        // A fresh trial ends 30 days from today and is stored encrypted as a short date.
        Assert.Equal(DateTime.Now.AddDays(30).ToShortDateString(), new Codec().Decrypt(path));
        checker.EnsureTrialStarted();
        // A second call leaves an existing trial file untouched.
        Assert.Equal(written, File.ReadAllText(path));
        bool registered = false;
        // Without a network the registration check may throw a WebException; either way the result
        // must not be registered.
        try
        {
            registered = checker.IsRegistered();
        }
        catch (System.Net.WebException)
        {
        }
        Assert.False(registered);
    }
}
