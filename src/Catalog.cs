/*
 * Fetches a user's media feed page by page from a feed endpoint and turns each JSON entry into a
 * CatalogItem, collecting them in a dictionary keyed by code. Progress goes out through the count
 * and completed events. LoadInBackground starts a thread that runs a LoadRequest carrying the user
 * id and this catalog. FetchFeed asks for pages with max_id set from the previous page's last
 * taken_at until more_available is false. DownloadPage and LoadProfilePage build a PageInfo by
 * cutting a JSON fragment out of the raw response text between fixed markers. ObservableDictionary
 * raises its change event after each mutation.
 */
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
    /// Raised after every fetched page with the merged item count so far. Handlers run
    /// synchronously on the thread doing the fetch.
    /// </summary>
    private event EventHandler<ValueEventArgs<int>> TotalFetchedEvent;
    /// <summary>
    /// Raised once, only when a page reports more_available false. A fetch that throws part-way
    /// never raises it.
    /// </summary>
    private event EventHandler<ValueEventArgs<Catalog>> FetchedCompletedEvent;
    private Codec codec = new Codec();
    /// <summary>
    /// Keyed by the code of each item. FetchFeed replaces this instance at the start of every fetch,
    /// so a reference taken earlier from GetItems keeps the old contents.
    /// </summary>
    private Dictionary<string, CatalogItem> items = new Dictionary<string, CatalogItem>();

    #region Events
    /// <summary>
    /// Count handlers get the running count, completed handlers get the catalog once paging ends.
    /// </summary>
    public void AddCountChangedHandler(EventHandler<ValueEventArgs<int>> totalFetchedEvent)
    {
        TotalFetchedEvent += totalFetchedEvent;
    }

    public void RemoveCountChangedHandler(EventHandler<ValueEventArgs<int>> totalFetchedEvent)
    {
        TotalFetchedEvent -= totalFetchedEvent;
    }

    public void AddCompletedHandler(EventHandler<ValueEventArgs<Catalog>> fetchedCompletedEvent)
    {
        FetchedCompletedEvent += fetchedCompletedEvent;
    }

    public void RemoveCompletedHandler(EventHandler<ValueEventArgs<Catalog>> fetchedCompletedEvent)
    {
        FetchedCompletedEvent -= fetchedCompletedEvent;
    }
    #endregion

    #region Helper Method
    /// <summary>
    /// Fills a CatalogItem from one feed entry. A missing caption gives an empty description rather
    /// than an exception, but missing taken_at or media_type fields make it throw.
    /// </summary>
    public CatalogItem ParseItem(JObject jObject)
    {
        CatalogItem post = new CatalogItem();
        post.SetDescription(ReadCaptionOrEmpty(jObject));
        post.SetCode(jObject["taken_at"].Value<string>());
        post.SetTime(jObject[StringDecoder.DecodeString(-2004103704)].Value<string>());
        post.SetKind(ParseKind(jObject));
        // Both kinds read the source block, and only Video also reads a video URL, so image items
        // keep the default videoUrl.
        switch (post.GetKind())
        {
            case Kind.Image:
                post.SetSource(CatalogSource.Parse(jObject));
                break;
            case Kind.Video:
                post.SetSource(CatalogSource.Parse(jObject));
                post.SetVideoUrl(ReadVideoUrl(jObject));
                break;
        }
        return post;
    }

    public string ReadVideoUrl(JObject jObject)
    {
        return jObject["video_versions"][StringDecoder.DecodeString(-2004104151)]["url"].Value<string>();
    }

    /// <summary>
    /// Any failure reading caption.text, such as a JSON null caption where indexing "text" throws,
    /// is written to the console and turned into an empty string.
    /// </summary>
    public string ReadCaptionOrEmpty(JObject jObject)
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
    /// Takes taken_at from the last entry of the page, which FetchFeed sends as max_id on the next
    /// request. An empty page makes Last null and throws.
    /// </summary>
    public string ReadLastTakenAt(JToken jObject)
    {
        return jObject.Last["taken_at"].Value<string>();
    }

    /// <summary>
    /// Only media_type "2" counts as video. Every other value, for example "1" or "8", falls
    /// through to Image.
    /// </summary>
    public Kind ParseKind(JObject jObject)
    {
        Kind kind;
        string mediaType = jObject["media_type"].Value<string>();
        if (mediaType == "2")
        {
            kind = Kind.Video;
        }
        else
        {
            kind = Kind.Image;
        }
        return kind;
    }

    /// <summary>
    /// Reads more_available from the document root, not from the items array passed in. bool.Parse
    /// accepts the "True" text that Value&lt;string&gt; gives for a JSON boolean.
    /// </summary>
    public bool ReadMoreAvailable(JToken jObject)
    {
        return bool.Parse(jObject.Root["more_available"].Value<string>());
    }

    /// <summary>
    /// Builds one page's items keyed by GetCode. When two entries share a code, the first one kept
    /// wins and later ones are dropped.
    /// </summary>
    private Dictionary<string, CatalogItem> ReadPosts(JToken jToken)
    {
        Dictionary<string, CatalogItem> posts = new Dictionary<string, CatalogItem>();
        foreach (var jObject in jToken.Children<JObject>())
        {
            var post = ParseItem(jObject);
            if (!posts.ContainsKey(post.GetCode()))
            {
                posts.Add(post.GetCode(), post);
            }
        }
        return posts;
    }

    public Dictionary<string, CatalogItem> GetItems()
    {
        return items;
    }

    /// <summary>
    /// Swaps the reference without raising any event. A later FetchFeed replaces it again with a
    /// fresh dictionary.
    /// </summary>
    public void SetItems(Dictionary<string, CatalogItem> post)
    {
        items = post;
    }

    /// <summary>
    /// Counts over whatever items holds now, so calls made during a fetch see only the pages merged
    /// so far.
    /// </summary>
    public int CountImages()
    {
        return items.Count(PredicateImage);
    }

    public int CountVideos()
    {
        return items.Count(PredicateVideo);
    }

    /// <summary>
    /// Returns at once. The work runs on a new foreground thread executing request.Run with owner
    /// and userId set.
    /// </summary>
    public void LoadInBackground(string userId)
    {
        LoadRequest request = new LoadRequest();
        request.userId = userId;
        request.owner = this;
        Thread thread = new Thread(new ThreadStart(request.Run));
        thread.Start();
    }

    /// <summary>
    /// Blocks until paging ends and runs on the caller's thread. Any HTTP or parse failure
    /// propagates out of the loop.
    /// </summary>
    private void FetchFeed(string userId)
    {
        // Empty on the first request, so the first URL ends in "max_id=" with no value.
        string maxId = string.Empty;
        items = new Dictionary<string, CatalogItem>();
        while (true)
        {
            string json = codec.HttpGet("https://i.instagram.com/api/v1/feed/user/" + userId + "/?max_id=" + maxId);
            JToken page = JObject.Parse(json).Root["items"];
            // Merges the page into the catalog-wide dictionary. A code already seen on an earlier
            // page keeps its first item.
            foreach (var post in ReadPosts(page))
            {
                if (!items.ContainsKey(post.Key))
                {
                    items.Add(post.Key, post.Value);
                }
            }
            if (TotalFetchedEvent != null)
                TotalFetchedEvent(this, new ValueEventArgs<int>(items.Count));
            // Read before more_available is checked, so the next request starts after the last
            // entry of this page.
            maxId = ReadLastTakenAt(page);
            bool isMore = ReadMoreAvailable(page);
            if (!isMore)
            {
                if (FetchedCompletedEvent != null)
                    FetchedCompletedEvent(this, new ValueEventArgs<Catalog>(this));
                break;
            }
        }
    }

    /// <summary>
    /// Requests the feed URL with hl=en and slices the text between the owner marker and
    /// connected_fb_page. It splits that slice on the quote-comma pair and takes the last piece.
    /// Within that piece it cuts again between "pk" and ","full_name", and parses the result as
    /// JSON.
    /// </summary>
    public PageInfo DownloadPage(string userId)
    {
        PageInfo page = new PageInfo();
        var response = codec.HttpGet("https://i.instagram.com/api/v1/feed/user/" + userId + "/?hl=en");
        string data = codec.Data(response, "\"owner\":{", "\"connected_fb_page\"");
        string[] result = data.Split(new string[] { "\"," }, StringSplitOptions.None);
        string recons = codec.Data(result[result.GetUpperBound(0)], "\"pk\"", "\",\"full_name\"");
        // Writes the extracted fragment to debug.txt in the startup folder on every call,
        // overwriting the previous one.
        File.WriteAllText(Path.Combine(Application.StartupPath, "debug.txt"), recons);
        JToken jo = JToken.Parse(recons);
        // Exact, case-sensitive comparison, so anything other than the text "true" between the
        // markers gives false.
        page.SetPrivate(codec.Data(response, "\"is_private\":", ",\"pavili").Equals("true"));
        // User name and nickname both take the same StringDecoder string, not values from the
        // response.
        page.SetUserName(StringDecoder.DecodeString(-2004102493));
        page.SetFullName(jo["full_name"].Value<string>());
        page.SetUserId(jo["pk"].Value<int>());

        // Argument order is media, followers, following, matching the Dimensions constructor.
        page.SetCounts(new PageInfo.Dimensions(
            jo["edge_owner_to_timeline_media"]["count"].Value<int>(),
            jo["edge_followed_by"]["count"].Value<int>(),
            jo["edge_follow"]["count"].Value<int>()));

        page.SetBiography(jo["biography"].Value<string>());
        page.SetExternalUrl(jo["external_url"].Value<string>());
        page.SetNickname(StringDecoder.DecodeString(-2004102493));

        return page;
    }

    /// <summary>
    /// Reads the profile page HTML through codec.GetHtmlSource and parses the slice between the
    /// owner and connected_fb_page markers. Every field then comes from the first element under the
    /// same two StringDecoder keys, then "user".
    /// </summary>
    public PageInfo LoadProfilePage(string userName)
    {
        PageInfo page = new PageInfo();
        string html = codec.GetHtmlSource("https://www.instagram.com/" + userName + "/?hl=en", StringDecoder.DecodeString(-2004106335));
        string result = codec.Data(html, "\"owner\":{", "\"connected_fb_page\"");
        JToken jo = JToken.Parse(result);
        page.SetPrivate(codec.Data(html, "\"is_private\":", ",\"pavili").Equals("true"));
        page.SetUserName(StringDecoder.DecodeString(-2004102493));
        page.SetFullName(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["full_name"].Value<string>());

        page.SetCounts(new PageInfo.Dimensions(
            jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["edge_owner_to_timeline_media"]["count"].Value<int>(),
            jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["edge_followed_by"]["count"].Value<int>(),
            jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["edge_follow"]["count"].Value<int>()));

        page.SetBiography(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["biography"].Value<string>());
        page.SetExternalUrl(jo[StringDecoder.DecodeString(-2004102478)][StringDecoder.DecodeString(-2004102589)][0]["user"]["external_url"].Value<string>());
        page.SetNickname(StringDecoder.DecodeString(-2004102493));
        // The profile page path reads no numeric id, so it is set to 0.
        page.SetUserId(0);
        return page;
    }

    /// <summary>
    /// Any response except that exact literal, including an empty string, counts as having content.
    /// </summary>
    public bool HasContent(string userId)
    {
        string response = codec.HttpGet("https://i.instagram.com/api/v1/feed/user/" + userId + "/?max_id=");
        return !response.Equals("[{\"user\":{");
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
        public string userId;
    }

    /// <summary>
    /// Wraps a Dictionary and raises changed after Add, the indexer setter, Remove(key) and Clear.
    /// The event argument is the live inner dictionary itself, so handlers see later changes too.
    /// </summary>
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

        /// <summary>
        /// An absent key returns false and raises no event.
        /// </summary>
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
            // Raises changed on both insert and overwrite, even when the stored value is the same.
            set
            {
                items[key] = value;
                if (changed != null)
                    changed(this, new ValueEventArgs<Dictionary<string, CatalogItem>>(items));
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key before the event line, so no event fires then.
        /// </summary>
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

        /// <summary>
        /// Holds profile counters. Being a struct nested in a struct, it is copied whenever
        /// PageInfo is copied.
        /// </summary>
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
