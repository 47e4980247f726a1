using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Text-file, HTTP and small string helpers that the rest of the program shares.
/// </summary>
public sealed class Codec
{
    public enum CodecMode
    {
        Encode,
        Decode
    }

    public string ReadFile(string path)
    {
        return File.ReadAllText(path);
    }

    public void WriteFile(string path, string text)
    {
        File.WriteAllText(path, text);
    }

    public void wq(string path, string text)
    {
        this.WriteFile(path, text);
    }

    /// <summary>
    /// Writes the text encrypted with the product name as pass phrase.
    /// </summary>
    public void Encrypt(string path, string text)
    {
        this.WriteFile(path, Crypto.Encrypt(text, Application.ProductName));
    }

    public string Decrypt(string path)
    {
        return Crypto.Decrypt(this.ReadFile(path), Application.ProductName);
    }

    public string DecryptText(string encoded, string key)
    {
        return Crypto.Decrypt(encoded, key);
    }

    /// <summary>
    /// Returns the response body. A failed request throws to the caller.
    /// </summary>
    public string HttpGet(string url)
    {
        using (WebClient client = new WebClient())
        {
            client.Encoding = Encoding.UTF8;
            return client.DownloadString(url);
        }
    }

    public string GetHtmlSource(string url, string agent)
    {
        using (WebClient client = new WebClient())
        {
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.UserAgent] = agent;
            return client.DownloadString(url);
        }
    }

    public string kb(string url, string agent)
    {
        return this.GetHtmlSource(url, agent);
    }

    /// <summary>
    /// The text between the first start marker and the next end marker after it, or empty when
    /// either is missing.
    /// </summary>
    public string Data(string text, string start, string end)
    {
        int from = text.IndexOf(start, StringComparison.Ordinal);
        if (from < 0)
        {
            return string.Empty;
        }
        from += start.Length;
        int to = text.IndexOf(end, from, StringComparison.Ordinal);
        if (to < 0)
        {
            return string.Empty;
        }
        return text.Substring(from, to - from);
    }

    /// <summary>
    /// A count with its digits grouped, as the stats card shows it: 12345 gives "12,345".
    /// </summary>
    public string FormatCount(int count)
    {
        return count.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    public string ConvertBase64(string text, CodecMode mode)
    {
        if (mode == CodecMode.Encode)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
        return Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }

    public string GetDateStamp()
    {
        return DateTime.Now.ToString("yyyyMMdd");
    }

    public string GetTimeStamp()
    {
        return DateTime.Now.ToString("HHmmss");
    }

    /// <summary>
    /// Replaces every character that is not allowed in a file name with '_'.
    /// </summary>
    public string ToValidFileName(string name)
    {
        foreach (char invalid in Path.GetInvalidFileNameChars())
        {
            name = name.Replace(invalid, '_');
        }
        return name;
    }

    public string ke()
    {
        return Environment.MachineName;
    }
}
