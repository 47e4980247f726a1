/*
 * Appends an entry to the log.sec file in the startup folder. It first decrypts the existing text
 * through Codec, appends the new entry, and encrypts the whole text back to the same path. Any
 * failure along the way is written to the console and not passed to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal sealed class ErrorLogger
{
    private static Codec codec = new Codec();

    public static void LogException(Exception exc, string context)
    {
        try
        {
            string path = Application.StartupPath + "\\log.sec";
            string text = string.Empty;
            if (File.Exists(path))
            {
                text = codec.Decrypt(path);
            }
            // Each entry is time;context;message, followed by a blank line.
            text = string.Concat(new object[]
            {
                text,
                DateTime.Now,
                ";",
                context,
                ";",
                exc.Message,
                Environment.NewLine,
                Environment.NewLine
            });
            codec.Encrypt(path, text);
        }
        catch (Exception exc2)
        {
            Console.WriteLine(exc2.Message);
        }
    }
}
