using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

public sealed partial class Catalog
{
    /// <summary>
    /// Raised after each page is merged, carrying the running count of distinct items so far rather
    /// than the size of that page.
    /// </summary>
    private event EventHandler<ValueEventArgs<int>> TotalFetchedEvent;
    /// <summary>
    /// Raised once, after the page whose more_available flag is false. It is not raised if a
    /// request or parse throws first.
    /// </summary>
    private event EventHandler<ValueEventArgs<Catalog>> FetchedCompletedEvent;
    private Codec easyHttp = new Codec();
    /// <summary>
    /// Keyed by the code of each item. ExFetch replaces this instance at the start of every fetch,
    /// so a reference taken earlier from GetItems keeps the old contents.
    /// </summary>
    private Dictionary<string, CatalogItem> Dictionary = new Dictionary<string, CatalogItem>();

    #region Events
    /// <summary>
    /// The two overload pairs differ only by event argument type: int handlers get the running
    /// count, Catalog handlers get completion.
    /// </summary>
    public void AddCountChangedHandler(EventHandler<ValueEventArgs<int>> totalFetchedEvent)
    {
        TotalFetchedEvent += totalFetchedEvent;
    }

    public void RemoveCountChangedHandler(EventHandler<ValueEventArgs<int>> totalFetchedEvent)
    {
        TotalFetchedEvent -= totalFetchedEvent;
    }

    public void AddCountChangedHandler(EventHandler<ValueEventArgs<Catalog>> fetchedCompletedEvent)
    {
        FetchedCompletedEvent += fetchedCompletedEvent;
    }

    public void RemoveCountChangedHandler(EventHandler<ValueEventArgs<Catalog>> fetchedCompletedEvent)
    {
        FetchedCompletedEvent -= fetchedCompletedEvent;
    }
    #endregion

    #region Helper Method
    /// <summary>
    /// Builds one item from a feed entry. A missing or mistyped field throws here, except the
    /// caption, which falls back to an empty string.
    /// </summary>
    public CatalogItem ParseItem(JObject jObject)
    {
        CatalogItem post = new CatalogItem();
        post.SetDescription(ReadNameOrEmpty(jObject));
        post.SetCode(jObject["taken_at"].Value<string>());
        post.SetTime(jObject[StringDecoder.DecodeString(-2004103704)].Value<string>());
        // Kind must be set before the switch, because only videos read a video location. Any
        // media_type other than "2" is treated as an image.
        post.SetKind(ParseKind(jObject));
        switch (post.GetKind())
        {
            case Kind.Image:
                post.SetSource(CatalogSource.Parse(jObject));
                break;
            case Kind.Video:
                post.SetSource(CatalogSource.Parse(jObject));
                post.SetVideoUrl(ReadLocation(jObject));
                break;
        }
        return post;
    }

    public string ReadLocation(JObject jObject)
    {
        // Throws if the entry has no video_versions.
        var locationName = jObject["video_versions"][StringDecoder.DecodeString(-2004104151)]["url"].Value<string>();
        return locationName;
    }

    /// <summary>
    /// An entry without a caption throws on the indexer. The message goes to the console and an
    /// empty description is used.
    /// </summary>
    public string ReadNameOrEmpty(JObject jObject)
    {
        try
        {
            return jObject["caption"]["text"].Value<string>();
        }
        catch (Exception exc)
        {
            Console.WriteLine(StringDecoder.DecodeString(-2004103783) + exc.Message);
            return string.Empty;
        }
    }

    /// <summary>
    /// Takes taken_at from the last entry of the page, which ExFetch sends as max_id on the next
    /// request. An empty page makes Last null and throws.
    /// </summary>
    public string ReadLastValue(JToken jObject)
    {
        string obj = jObject.Last["taken_at"].Value<string>();
        return obj;
    }

    public Kind ParseKind(JObject jObject)
    {
        Kind MM;
        string a = jObject["media_type"].Value<string>();
        if (a == "2")
        {
            MM = Kind.Video;
        }
        else
        {
            MM = Kind.Image;
        }
        return MM;
    }

    public bool ReadFlag(JToken jObject)
    {
        // Reads the flag from the document root, so any token from the page works. bool.Parse
        // accepts "True" or "False" in any case and throws on anything else.
        bool bMM = bool.Parse(jObject.Root["more_available"].Value<string>());
        return bMM;
    }

    /// <summary>
    /// If a page repeats a code, the first entry is kept. Children that are not JSON objects are
    /// skipped.
    /// </summary>
    private Dictionary<string, CatalogItem> ExGetListOfPost(JToken jToken)
    {
        Dictionary<string, CatalogItem> MM = new Dictionary<string, CatalogItem>();
        var jsons = jToken.Children<JObject>();
        foreach (var jObject in jsons)
        {
            var post = ParseItem(jObject);
            if (!MM.ContainsKey(post.GetCode()))
            {
                MM.Add(post.GetCode(), post);
            }
        }
        return MM;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<string, CatalogItem> GetItems()
    {
        Dictionary<string, CatalogItem> MM = Dictionary;
        return MM;
    }

    public void SetItems(Dictionary<string, CatalogItem> post)
    {
        Dictionary = post;
    }

    public int CountStandard()
    {
        var MM = Dictionary;
        int bMM = MM.Count(PredicateImage);
        return bMM;
    }

    public int CountExtended()
    {
        var MM = Dictionary;
        int bMM = MM.Count(PredicateVideo);
        return bMM;
    }

    /// <summary>
    /// Runs the fetch on a new foreground thread, so both events are raised on that thread and UI
    /// handlers must marshal back themselves. The process stays alive until that thread ends.
    /// </summary>
    public void LoadInBackground(string userId)
    {
        LoadRequest MM = new LoadRequest();
        MM.fileName = userId;
        MM.owner = this;
        Thread thread = new Thread(new ThreadStart(MM.Run));
        thread.Start();
    }

    /// <summary>
    /// Pages until the more_available flag is false. Nothing here catches, so a failed request or
    /// parse ends the loop and leaves the pages merged so far.
    /// </summary>
    private void ExFetch(string UserId)
    {
        string MaxId = string.Empty;
        // Replaced before paging, so a repeated fetch does not mix in items from an earlier run.
        Dictionary = new Dictionary<string, CatalogItem>();
        while (true)
        {
            string json = easyHttp.HttpGet("https://i.instagram.com/api/v1/feed/user/" + UserId + "/?max_id=" + MaxId);
            JToken items = JObject.Parse(json).Root["items"];
            var images = ExGetListOfPost(items);
            foreach (var image in images)
            {
                // Items seen on an earlier page are kept as first seen; later pages never
                // overwrite them.
                if (!Dictionary.ContainsKey(image.Key))
                {
                    Dictionary.Add(image.Key, image.Value);
                }
            }
            // For example, two pages of 12 distinct items report 12, then 24.
            if (TotalFetchedEvent != null)
                TotalFetchedEvent(this, new ValueEventArgs<int>(Dictionary.Count));
            MaxId = ReadLastValue(items);
            bool isMore = ReadFlag(items);
            if (!isMore)
            {
                if (FetchedCompletedEvent != null)
                    FetchedCompletedEvent(this, new ValueEventArgs<Catalog>(this));
                break;
            }
        }
    }

    public PageInfo DownloadPage(string userId)
    {
        PageInfo MM = new PageInfo();
        var response = easyHttp.HttpGet("https://i.instagram.com/api/v1/feed/user/" + userId + "/?hl=en");
        // Profile fields are cut out of the raw response by text markers. The last ","-separated
        // piece is then cut again between "pk" and ","full_name" and parsed as JSON, so a change
        // in field order or spelling around these markers breaks parsing.
        string data = easyHttp.Data(response, "\"owner\":{", "\"connected_fb_page\"").ToString();
        string[] result = data.Split(new string[] { "\"," }, StringSplitOptions.None);
        string recons = easyHttp.Data(result[result.GetUpperBound(0)], "\"pk\"", "\",\"full_name\"");
        File.WriteAllText(Path.Combine(Application.StartupPath, "debug.txt"), recons);
        JToken jo = JToken.Parse(recons);
        MM.SetPrivate(easyHttp.Data(response, "\"is_private\":", ",\"pavili").Equals("true"));
        MM.SetUserName(StringDecoder.DecodeString(-2004102493));
        MM.SetFullName(Newtonsoft.Json.Linq.Extensions.Value<string>(jo["full_name"]));
        MM.SetUserId(Newtonsoft.Json.Linq.Extensions.Value<int>(jo["pk"]));

        // Dimensions takes the media, follower and following counts in that order.
        MM.SetCounts(new PageInfo.Dimensions(
            Newtonsoft.Json.Linq.Extensions.Value<int>(jo["edge_owner_to_timeline_media"]["count"]),
            Newtonsoft.Json.Linq.Extensions.Value<int>(jo["edge_followed_by"]["count"]),
            Newtonsoft.Json.Linq.Extensions.Value<int>(jo["edge_follow"]["count"])));

        MM.SetBiography(Newtonsoft.Json.Linq.Extensions.Value<string>(jo["biography"]));
        MM.SetExternalUrl(Newtonsoft.Json.Linq.Extensions.Value<string>(jo["external_url"]));
        MM.SetNickname(StringDecoder.DecodeString(-2004102493));

        return MM;
    }

    /// <summary>
    /// Reads the same fields from the public profile page instead of the feed. No user id is read
    /// here, so it is set to 0.
    /// </summary>
    public PageInfo LoadCachedPage(string MM)
    {
        PageInfo bMM = new PageInfo();
        string aMM = easyHttp.GetHtmlSource("https://www.instagram.com/" + MM + "/?hl=en", StringDecoder.DecodeString(-2004106335));
        string bVal = easyHttp.Data(aMM, "\"owner\":{", "\"connected_fb_page\"").ToString();
        string[] parts = bVal.Split(new string[] { "\"," }, StringSplitOptions.None);
        string result = easyHttp.Data(aMM, "\"owner\":{", "\"connected_fb_page\"");
        JToken jo = JToken.Parse(result);
        bMM.SetPrivate(easyHttp.Data(aMM, "\"is_private\":", ",\"pavili").Equals("true"));
        bMM.SetUserName(StringDecoder.DecodeString(-2004102493));
        bMM.SetFullName(Newtonsoft.Json.Linq.Extensions.Value<string>(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["full_name"]));

        bMM.SetCounts(new PageInfo.Dimensions(
            Newtonsoft.Json.Linq.Extensions.Value<int>(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["edge_owner_to_timeline_media"]["count"]),
            Newtonsoft.Json.Linq.Extensions.Value<int>(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["edge_followed_by"]["count"]),
            Newtonsoft.Json.Linq.Extensions.Value<int>(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["edge_follow"]["count"])));

        bMM.SetBiography(Newtonsoft.Json.Linq.Extensions.Value<string>(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["biography"]));
        bMM.SetExternalUrl(Newtonsoft.Json.Linq.Extensions.Value<string>(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["external_url"]));
        bMM.SetNickname(StringDecoder.DecodeString(-2004102493));
        bMM.SetUserId(0);
        return bMM;
    }

    /// <summary>
    /// Returns true unless the whole response equals this fragment exactly, so any other body,
    /// including an error body, counts as content.
    /// </summary>
    public bool HasContent(string userId)
    {
        string response = easyHttp.HttpGet("https://i.instagram.com/api/v1/feed/user/" + userId + "/?max_id=");
        bool result;
        bool flag = !response.Equals("[{\"user\":{");
        result = flag ? true : false;
        return result;
    }

    private static bool PredicateImage(KeyValuePair<string, CatalogItem> pair)
    {
        return pair.Value.GetKind() == Kind.Image;
    }

    private static bool PredicateVideo(KeyValuePair<string, CatalogItem> pair)
    {
        return pair.Value.GetKind() == Kind.Video;
    }
    #endregion

    private sealed partial class LoadRequest
    {
        public Catalog owner;
        public string fileName;
    }

    public sealed class ObservableDictionary : IDictionary<string, CatalogItem>
    {
        private EventHandler<ValueEventArgs<Dictionary<string, CatalogItem>>> changed;
        private Dictionary<string, CatalogItem> items = new Dictionary<string, CatalogItem>();

        public void AddItemsChangedHandler(EventHandler<ValueEventArgs<Dictionary<string, CatalogItem>>> handler)
        {
            changed += handler;
        }

        public bool ContainsKey(string key)
        {
            return items.ContainsKey(key);
        }

        public ICollection<string> Keys
        {
            get { return items.Keys; }
        }

        public bool Remove(string key)
        {
            if (!items.Remove(key))
                return false;
            if (changed != null)
                changed(this, new ValueEventArgs<Dictionary<string, CatalogItem>>(items));
            return true;
        }

        public bool TryGetValue(string key, out CatalogItem value)
        {
            return items.TryGetValue(key, out value);
        }

        public ICollection<CatalogItem> Values
        {
            get { return items.Values; }
        }

        public CatalogItem this[string key]
        {
            get { return items[key]; }
            set
            {
                items[key] = value;
                if (changed != null)
                    changed(this, new ValueEventArgs<Dictionary<string, CatalogItem>>(items));
            }
        }

        public void Add(KeyValuePair<string, CatalogItem> item)
        {
            items.Add(item.Key, item.Value);
            if (changed != null)
                changed(this, new ValueEventArgs<Dictionary<string, CatalogItem>>(items));
        }

        public void Clear()
        {
            items.Clear();
            Application.DoEvents();
            if (changed != null)
                changed(this, new ValueEventArgs<Dictionary<string, CatalogItem>>(items));
        }

        public bool Contains(KeyValuePair<string, CatalogItem> item)
        {
            return items.Contains(item);
        }

        public void CopyTo(KeyValuePair<string, CatalogItem>[] array, int arrayIndex)
        {
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<string, CatalogItem> item)
        {
            return false;
        }

        public IEnumerator<KeyValuePair<string, CatalogItem>> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(string key, CatalogItem value)
        {
            items.Add(key, value);
            if (changed != null)
                changed(this, new ValueEventArgs<Dictionary<string, CatalogItem>>(items));
        }
    }

    public partial struct PageInfo
    {
        private bool isPrivate;
        private int userId;
        private string userName;
        private string fullName;
        private string biography;
        private string nickname;
        private string externalUrl;
        private Dimensions counts;

        public struct Dimensions
        {
            private int mediaCount;
            private int followerCount;
            private int followingCount;

            public Dimensions(int mediaCount, int followerCount, int followingCount)
            {
                this.mediaCount = mediaCount;
                this.followerCount = followerCount;
                this.followingCount = followingCount;
            }

            public int GetMediaCount() => this.mediaCount;
            public int GetFollowerCount() => this.followerCount;
            public int GetFollowingCount() => this.followingCount;
        }
    }

    public partial struct CatalogSource
    {
        private string thumbnailUrl;
        private string standardUrl;
        private string largeUrl;
    }

    public partial struct CatalogItem
    {
        private string code;
        private string time;
        private CatalogSource source;
        private string description;
        private Kind kind;
        private string videoUrl;
    }
}
