using System.Diagnostics;
using Microsoft.Win32;

public sealed class ProcessLauncher
{
    /// <summary>
    /// Opens the url with the browser found through the registry. If the lookup or the start
    /// throws, a fixed fallback program is started with the same url.
    /// </summary>
    public static void OpenFile(string url)
    {
        try
        {
            Process.Start(new ProcessStartInfo(ProcessLauncher.GetDefaultBrowserPath(), url));
        }
        catch
        {
            Process.Start(new ProcessStartInfo(StringDecoder.DecodeString(-2004099021), url));
        }
    }
    private static string GetDefaultBrowserPath()
    {
        string text = string.Empty;
        using (RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(StringDecoder.DecodeString(-2004098610), false))
        {
            text = registryKey.GetValue(null).ToString().ToLower().Replace(string.Concat(new char[]
            {
                '"'
            }), string.Empty);
            if (!text.EndsWith(StringDecoder.DecodeString(-2004098592)))
            {
                // Keeps the text up to four characters past the last marker. If the marker is
                // absent, LastIndexOf gives -1, so the cut keeps the first three characters.
                text = text.Substring(0, text.LastIndexOf(StringDecoder.DecodeString(-2004098570)) + 4);
            }
        }
        return text;
    }
}
