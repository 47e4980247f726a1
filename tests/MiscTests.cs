using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

public class MiscTests
{
    [Fact]
    public void Base62EncodesAndDecodesBothWays()
    {
        Base62Codec codec = new Base62Codec();
        // "1Z" is 1 × 62 + 35 = 97, so 'Z' has the digit value 35.
        Assert.Equal(97, codec.DecodeBase62("1Z"));
        Assert.Equal("1Z", codec.EncodeBase62(97));
        // Zero encodes to the empty string, and the empty string decodes back to zero.
        Assert.Equal(0, codec.DecodeBase62(string.Empty));
        Assert.Equal(string.Empty, codec.EncodeBase62(0));
        // A character outside the alphabet counts as digit zero: "1!" decodes as 1 × 62.
        Assert.Equal(62, codec.DecodeBase62("1!"));
        Assert.Equal(123456789, codec.DecodeBase62(codec.EncodeBase62(123456789)));
        // A negative number gives "." instead of throwing.
        Assert.Equal(".", codec.EncodeBase62(-1));
    }

    [Fact]
    public void EnumValuesComeInOrderAndOnlyForEnums()
    {
        Assert.Equal(new[] { ButtonStyle.Default, ButtonStyle.BlueFull, ButtonStyle.BlueOnly }, EnumHelper.GetEnumValues<ButtonStyle>());
        // A non-enum type argument is rejected at run time.
        Assert.Throws<ArgumentException>(() => EnumHelper.GetEnumValues<int>());
    }

    [Fact]
    public void BuildFileNameKeepsTheNameOnlyWhenUnique()
    {
        SettingsStore.SetValue("s-2004099924", "apps");
        SettingsStore.SetValue("s-2004099941", "base");
        string sep = "s-2004103878", part = "s-2004099467";
        // With the flag set, the original name sits between the index and the two digit runs;
        // without it, only the index and the digits remain.
        Assert.Matches("^apps" + sep + "base" + sep + "3" + sep + "photo" + part + @"\d{8}" + part + @"\d{6}\.jpg$", AppPaths.BuildFileName("in/photo.jpg", 3, true));
        Assert.Matches("^apps" + sep + "base" + sep + "4" + sep + @"\d{8}" + part + @"\d{6}\.jpg$", AppPaths.BuildFileName("in/photo.jpg", 4, false));
    }

    [Fact]
    public void ObservableDictionaryReportsAddRemoveAndClear()
    {
        Catalog.ObservableDictionary items = new Catalog.ObservableDictionary();
        List<int> counts = new List<int>();
        items.AddItemsChangedHandler((sender, e) => counts.Add(e.GetValue().Count));
        items.Add("a", new Catalog.CatalogItem());
        items.Add(new KeyValuePair<string, Catalog.CatalogItem>("b", new Catalog.CatalogItem()));
        items["c"] = new Catalog.CatalogItem();
        // Removing a pair whose value is a different instance fails and raises no change event.
        Assert.False(items.Remove(new KeyValuePair<string, Catalog.CatalogItem>("a", new Catalog.CatalogItem())));
        items.Remove("a");
        items.Clear();
        // Every change reports the new count, including the 0 after Clear.
        Assert.Equal(new[] { 1, 2, 3, 2, 0 }, counts);
    }

    [Fact]
    public void HasContentIsTrueForAnyBodyAndThrowsOnErrors()
    {
        Catalog catalog = new Catalog();
        Assert.True(catalog.HasContent("alice"));
        // Any reply body counts as content, and an error reply surfaces as a WebException instead
        // of false.
        Assert.Throws<WebException>(() => catalog.HasContent("nobody"));
    }

    [Fact]
    public void DatabaseAndFtpStopAtTheirOwnChecks()
    {
        DatabaseAccess database = new DatabaseAccess("127.0.0.1", "user", "secret", "posts");
        // The query fails before any connection opens, and the same message is kept as the last
        // error.
        Assert.Equal("s-2004098866", Assert.Throws<Exception>(() => database.QueryRows("query", "posts")).Message);
        Assert.Equal("s-2004098866", database.GetLastError());
        // Opening fails on an argument check, which leaves the state Disconnected and replaces the
        // last error.
        Assert.ThrowsAny<ArgumentException>(() => database.OpenConnection());
        Assert.Equal(DatabaseAccess.ConnectionStatus.Disconnected, database.GetState());
        Assert.NotEqual("s-2004098866", database.GetLastError());

        string log = Path.Combine(Application.StartupPath, "log.sec");
        File.Delete(log);
        Assert.False(new FtpClient().TryCreateFtpDirectory("archive.zip"));
        // An FTP failure is written to the encrypted error log under its own title.
        Assert.Contains(";FTP Archive;", new Codec().Decrypt(log));
    }

    /// <summary>
    /// No connection opens here (the connection string is hidden), so the fields stand in for
    /// one that is open: a failing query reaches the caller, and a close needs no earlier query.
    /// </summary>
    [Fact]
    public void DatabaseQueryFailureReachesCallerAndCloseNeedsNoQuery()
    {
        DatabaseAccess database = new DatabaseAccess("127.0.0.1", "user", "secret", "posts");
        // Setting the fields directly lets the query and close paths run without a server.
        Reach.Set(database, "state", DatabaseAccess.ConnectionStatus.Connected);
        Reach.Set(database, "command", new MySql.Data.MySqlClient.MySqlCommand());
        // A command with no connection throws; the exception reaches the caller and the last error
        // is still recorded.
        Assert.Throws<InvalidOperationException>(() => database.RecordExists("posts", "id", "1", ""));
        Assert.NotNull(database.GetLastError());

        Reach.Set(database, "connection", new MySql.Data.MySqlClient.MySqlConnection());
        database.CloseConnection();
        Assert.Equal(DatabaseAccess.ConnectionStatus.Disconnected, database.GetState());
    }
}
