/*
 * Static, stateless helpers for file handling: classifying a path by extension against two lists
 * read from an XML settings file, probing whether a directory can be listed or has allowing read
 * rules, and small string and time conversions.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

public sealed class FileUtilities
{
    public enum FileKind
    {
        Image,
        Video,
        Unknown
    }

    public FileUtilities()
    {
    }

    public static int ParseSecondsFromTimeSpan(string text)
    {
        // "00:01:30" gives 90; fractions of a second are truncated, and text that TimeSpan.Parse
        // rejects throws.
        return (int)TimeSpan.Parse(text).TotalSeconds;
    }

    public static FileKind GetFileKind(string path)
    {
        string settingsFile = Path.Combine(Application.StartupPath, StringDecoder.DecodeString(-2004099837));
        string firstExtensions = FileLookup.ReadXmlValue(StringDecoder.DecodeString(-2004099772), settingsFile, StringDecoder.DecodeString(-2004099811));
        string secondExtensions = FileLookup.ReadXmlValue(StringDecoder.DecodeString(-2004099794), settingsFile, StringDecoder.DecodeString(-2004099811));

        string extension = Path.GetExtension(path);
        // The empty check is needed because Contains with an empty string is always true; matching
        // is a case-sensitive substring test, and the first list wins when an extension appears in
        // both.
        if (extension != string.Empty && firstExtensions.Contains(extension))
        {
            return FileKind.Image;
        }
        if (extension != string.Empty && secondExtensions.Contains(extension))
        {
            return FileKind.Video;
        }
        return FileKind.Unknown;
    }

    public static bool IsDirectoryAccessible(string path)
    {
        try
        {
            // Any exception, such as a missing path or denied access, is reported as false.
            Directory.GetDirectories(path, StringDecoder.DecodeString(-2004098323), SearchOption.TopDirectoryOnly);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool HasFullAccess(string path)
    {
        bool allowed = false;
        bool denied = false;

        // Exceptions from reading the access control, for example on a missing directory, are not
        // caught here.
        DirectorySecurity security = Directory.GetAccessControl(path);
        if (security == null)
        {
            return false;
        }

        AuthorizationRuleCollection rules = security.GetAccessRules(true, true, typeof(SecurityIdentifier));
        if (rules == null)
        {
            return false;
        }

        foreach (FileSystemAccessRule rule in rules)
        {
            // Only rules that carry every Read bit count; the result is true when at least one
            // such rule allows and none denies, and other rights are not checked.
            if ((FileSystemRights.Read & rule.FileSystemRights) != FileSystemRights.Read)
            {
                continue;
            }

            if (rule.AccessControlType == AccessControlType.Allow)
            {
                allowed = true;
            }
            else if (rule.AccessControlType == AccessControlType.Deny)
            {
                denied = true;
            }
        }

        return allowed && !denied;
    }

    public static bool IsFile(string path)
    {
        if (!File.Exists(path))
        {
            return false;
        }

        FileAttributes attributes = File.GetAttributes(path);
        return (attributes & FileAttributes.Directory) != FileAttributes.Directory;
    }

    public static string RemoveDigits(string text)
    {
        string result = string.Empty;
        foreach (char character in text.ToCharArray())
        {
            int digit;
            // Drops each character that int.TryParse accepts on its own, the digits 0-9, so
            // "abc123" gives "abc", while "123" leaves nothing and falls back to the decoded
            // default below.
            if (!int.TryParse(character.ToString(), out digit))
            {
                result = result + character;
            }
        }

        if (string.IsNullOrEmpty(result))
        {
            result = StringDecoder.DecodeString(-2004106487);
        }
        return result;
    }
}
