using Newtonsoft.Json.Linq;

public sealed partial class Catalog
{
    public enum Kind
    {
        Image,
        Video
    }

    private sealed partial class LoadRequest
    {
        public void Run()
        {
            // Parameterless, so it fits a ThreadStart delegate. The owner and user id are fixed
            // before the call.
            owner.FetchFeed(userId);
        }
    }

    public partial struct PageInfo
    {
        /// <summary>
        /// PageInfo is a struct. A setter called on a copy, such as one returned by a getter or
        /// read from a list, changes only that copy.
        /// </summary>
        public void SetPrivate(bool value) => this.isPrivate = value;
        public bool IsPrivate() => this.isPrivate;
        public void SetUserId(int value) => this.userId = value;
        public void SetUserName(string value) => this.userName = value;
        public void SetFullName(string value) => this.fullName = value;
        public void SetBiography(string value) => this.biography = value;
        public void SetNickname(string value) => this.nickname = value;
        public void SetExternalUrl(string value) => this.externalUrl = value;
        public void SetCounts(Dimensions value) => this.counts = value;
        public Dimensions GetCounts() => this.counts;
        public string GetExternalUrl() => this.externalUrl;
    }

    public partial struct CatalogSource
    {
        /// <summary>
        /// Reads the image candidates of a feed entry, largest first: large, standard, thumbnail.
        /// </summary>
        public static CatalogSource Parse(JObject jObject)
        {
            // Needs image_versions2 with at least three candidates. A missing key or a shorter
            // array throws instead of leaving fields empty.
            JToken candidates = jObject["image_versions2"]["candidates"];
            CatalogSource source = new CatalogSource();
            source.largeUrl = candidates[0]["url"].Value<string>();
            source.standardUrl = candidates[1]["url"].Value<string>();
            source.thumbnailUrl = candidates[2]["url"].Value<string>();
            return source;
        }

        public string GetThumbnailUrl() => this.thumbnailUrl;
        public string GetLargeUrl() => this.largeUrl;
    }

    public partial struct CatalogItem
    {
        /// <summary>
        /// Also a struct. GetSource returns a copy, so a changed source must be stored back with
        /// SetSource.
        /// </summary>
        public string GetCode() => this.code;
        public void SetCode(string value) => this.code = value;
        public void SetTime(string value) => this.time = value;
        public CatalogSource GetSource() => this.source;
        public void SetSource(CatalogSource value) => this.source = value;
        public string GetDescription() => this.description;
        public void SetDescription(string value) => this.description = value;
        public Kind GetKind() => this.kind;
        public void SetKind(Kind value) => this.kind = value;
        public string GetVideoUrl() => this.videoUrl;
        public void SetVideoUrl(string value) => this.videoUrl = value;
    }
}
