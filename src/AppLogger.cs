/*
 * Keeps a log file in the application's startup directory: each call reads the whole file, appends
 * one entry and writes it all back through the shared codec.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal sealed class AppLogger
{
    private static Codec codec = new Codec();

    public AppLogger()
    {
    }

    public static void AppendLog(string message, string title)
    {
        string logPath = Application.StartupPath + StringDecoder.DecodeString(-2004101321);
        // Stays empty when no log exists yet, so the first entry starts the file.
        string content = string.Empty;
        if (File.Exists(logPath))
        {
            content = codec.ReadFile(logPath);
        }

        content = string.Concat(new object[]
        {
            content,
            DateTime.Now,
            StringDecoder.DecodeString(-2004101946),
            title,
            StringDecoder.DecodeString(-2004101946),
            message,
            Environment.NewLine,
            Environment.NewLine
        });
        codec.WriteFile(logPath, content);
    }
}
