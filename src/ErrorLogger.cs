using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Appends by decrypting the whole log next to the executable, adding one entry and encrypting
/// everything again.
/// </summary>
internal sealed class ErrorLogger
{
    private static Codec secureString = new Codec();

    public static void LogException(Exception exc, string userId)
    {
        // Failures here only go to the console, so logging never throws back into the caller.
        try
        {
            string path = Application.StartupPath + "\\log.sec";
            string text = string.Empty;
            bool flag = File.Exists(path);
            if (flag)
            {
                text = secureString.Decrypt(path);
            }
            // Each entry is time;userId;message, followed by a blank line.
            object[] array = new object[8]
            {
                text,
                DateTime.Now,
                ";",
                userId,
                ";",
                exc.Message,
                Environment.NewLine,
                Environment.NewLine
            };
            text = string.Concat(array);
            secureString.Encrypt(path, text);
        }
        catch (Exception exc2)
        {
            Console.WriteLine(exc2.Message);
        }
    }
}
