/*
 * Collects pieces of a Windows Forms program: static helpers that find a process, test whether a
 * TCP port is taken, read a URL's response headers and register a font file with GDI; a user
 * control showing three formatted counts, their captions and a profile image; static folder,
 * file-name and host lookups; and the entry point. Each lookup in AppPaths runs its query on first
 * use and caches the result in a static field. A result is fetched again only while the cached
 * value is still empty, so a null result stays cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class SystemTools
{
    /// <summary>
    /// GetProcessesByName gives no defined order, so when several processes share the name any one
    /// of them may be returned; null means none is running.
    /// </summary>
    public static Process FindProcess(string processName)
    {
        var processes = Process.GetProcessesByName(processName);
        if (processes.Length > 0)
            return processes[0];
        return null;
    }

    /// <summary>
    /// The local ports of current TCP connections and of listening sockets are compared.
    /// </summary>
    public static bool IsPortFree(int port)
    {
        IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
        TcpConnectionInformation[] array = properties.GetActiveTcpConnections();
        foreach (TcpConnectionInformation information in array)
        {
            if (information.LocalEndPoint.Port == port)
            {
                return false;
            }
        }
        foreach (IPEndPoint listener in properties.GetActiveTcpListeners())
        {
            if (listener.Port == port)
            {
                return false;
            }
        }
        // True only when no TCP connection's local port and no TCP listener's port match; UDP is
        // not examined, and another program can take the port right after this check.
        return true;
    }

    /// <summary>
    /// GetResponse throws for failed requests, for example a WebException on HTTP error statuses,
    /// so no partial dictionary is returned; each header name becomes a key mapped to its combined
    /// value.
    /// </summary>
    public Dictionary<string, string> GetResponseHeaders(string url)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        WebRequest webRequest = WebRequest.Create(url);
        WebResponse response = webRequest.GetResponse();
        foreach (string key in response.Headers)
        {
            dictionary.Add(key, response.Headers[key]);
        }
        response.Close();
        return dictionary;
    }

    /// <summary>
    /// A missing file is reported on the console instead of being thrown. AddFontResourceW returns
    /// the number of fonts added and zero on failure, and the font stays registered only for the
    /// current session.
    /// </summary>
    public void InstallFont(string fontPath)
    {
        if (!File.Exists(fontPath))
        {
            Console.WriteLine(StringDecoder.DecodeString(-2004099204));
        }
        else
        {
            int result = AddFontResourceW(fontPath);
            // The last Win32 error is read only when the call returned zero, so a stale error code
            // never turns a success into a failure message.
            int error = (result == 0) ? Marshal.GetLastWin32Error() : 0;
            if (error != 0)
            {
                Console.WriteLine(new Win32Exception(error).Message);
            }
            else
            {
                // Reached on success, or when the call returned zero without setting an error
                // code; the count is appended to the chosen message, so one font added prints the
                // second message followed by 1.
                Console.WriteLine((result == 0) ? (StringDecoder.DecodeString(-2004099266) + result) : (StringDecoder.DecodeString(-2004099306) + result));
            }
        }
    }

    /// <summary>
    /// SetLastError lets Marshal.GetLastWin32Error read the failure code, and the path is passed as
    /// a UTF-16 string to the wide-character entry point.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
    public static extern int AddFontResourceW([In][MarshalAs(UnmanagedType.LPWStr)]string fontPath);
}

public sealed class StatsCard : UserControl
{
    private PictureBox profileImage;
    private FlowLayoutPanel basePanel;
    private Panel mediaCountPanel;
    private Label mediaCountLabel;
    private Label mediaCountBottomLabel;
    private Panel followCountPanel;
    private Label followCountLabel;
    private Label followCountBottomLabel;
    private Panel followingCountPanel;
    private Label followingCountLabel;
    private Label followingCountBottomLabel;
    private Codec codec = new Codec();
    private IContainer components = null;

    public StatsCard()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// GetCounts is called once per count and each value goes through codec.FormatCount. Setting
    /// ImageLocation makes the PictureBox load the image from that location, and bitmap24 is shown
    /// while it loads or if loading fails.
    /// </summary>
    public void ShowStats(Catalog.PageInfo page)
    {
        this.mediaCountLabel.Text = this.codec.FormatCount(page.GetCounts().GetMediaCount());
        this.followCountLabel.Text = this.codec.FormatCount(page.GetCounts().GetFollowerCount());
        this.followingCountLabel.Text = this.codec.FormatCount(page.GetCounts().GetFollowingCount());
        this.profileImage.ImageLocation = page.GetExternalUrl();
    }

    /// <summary>
    /// CaptionTexts.Lines must hold at least five entries, or this throws IndexOutOfRangeException.
    /// </summary>
    public void ShowCaptions()
    {
        // Entries 0 and 1 are not read here, and these captions replace the ones set in
        // InitializeComponent.
        this.mediaCountBottomLabel.Text = CaptionTexts.Lines[2];
        this.followCountBottomLabel.Text = CaptionTexts.Lines[3];
        this.followingCountBottomLabel.Text = CaptionTexts.Lines[4];
    }

    /// <summary>
    /// components is never assigned, so the null check skips it and the child controls are released
    /// through base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Locations follow the flow panel's order: the image sits at x=6 with 6 margin (6+60+6=72),
    /// and each 100-wide panel adds 106, giving 72, 178 (0xb2) and 284 (0x11c). Inside a 60-high
    /// panel with padding 5 and 10, 45 pixels remain: the caption takes 19 at the bottom
    /// (y=5+45-19=31) and the fill label gets 26. Layout is suspended until every property is set.
    /// </summary>
    private void InitializeComponent()
    {
        this.basePanel = new FlowLayoutPanel();
        this.profileImage = new PictureBox();
        this.mediaCountPanel = new Panel();
        this.mediaCountLabel = new Label();
        this.mediaCountBottomLabel = new Label();
        this.followCountPanel = new Panel();
        this.followCountLabel = new Label();
        this.followCountBottomLabel = new Label();
        this.followingCountPanel = new Panel();
        this.followingCountLabel = new Label();
        this.followingCountBottomLabel = new Label();
        this.basePanel.SuspendLayout();
        ((ISupportInitialize)this.profileImage).BeginInit();
        this.mediaCountPanel.SuspendLayout();
        this.followCountPanel.SuspendLayout();
        this.followingCountPanel.SuspendLayout();
        base.SuspendLayout();
        this.basePanel.AutoSize = true;
        this.basePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.basePanel.Controls.Add(this.profileImage);
        this.basePanel.Controls.Add(this.mediaCountPanel);
        this.basePanel.Controls.Add(this.followCountPanel);
        this.basePanel.Controls.Add(this.followingCountPanel);
        this.basePanel.Location = new Point(0, 0);
        this.basePanel.Margin = new Padding(0);
        this.basePanel.Name = StringDecoder.DecodeString(-2004105242);
        this.basePanel.Size = new Size(390, 72);
        this.basePanel.TabIndex = 1;
        this.profileImage.BackColor = Color.White;
        this.profileImage.ErrorImage = ImageResources.GetBitmap24();
        this.profileImage.Image = ImageResources.GetBitmap24();
        this.profileImage.InitialImage = ImageResources.GetBitmap24();
        this.profileImage.Location = new Point(6, 6);
        this.profileImage.Margin = new Padding(6);
        this.profileImage.Name = StringDecoder.DecodeString(-2004103098);
        this.profileImage.Size = new Size(60, 60);
        this.profileImage.SizeMode = PictureBoxSizeMode.StretchImage;
        this.profileImage.TabIndex = 0;
        this.profileImage.TabStop = false;
        this.mediaCountPanel.BackColor = Color.FromArgb(240, 240, 240);
        this.mediaCountPanel.Controls.Add(this.mediaCountLabel);
        this.mediaCountPanel.Controls.Add(this.mediaCountBottomLabel);
        this.mediaCountPanel.Location = new Point(72, 6);
        this.mediaCountPanel.Margin = new Padding(0, 6, 6, 6);
        this.mediaCountPanel.Name = StringDecoder.DecodeString(-2004103085);
        this.mediaCountPanel.Padding = new Padding(0, 5, 0, 10);
        this.mediaCountPanel.Size = new Size(100, 60);
        this.mediaCountPanel.TabIndex = 1;
        this.mediaCountLabel.Dock = DockStyle.Fill;
        this.mediaCountLabel.Font = new Font(StringDecoder.DecodeString(-2004103070), 15.75f, FontStyle.Bold);
        this.mediaCountLabel.ForeColor = Color.FromArgb(0x40, 110, 0x94);
        this.mediaCountLabel.Location = new Point(0, 5);
        this.mediaCountLabel.Margin = new Padding(0);
        this.mediaCountLabel.Name = StringDecoder.DecodeString(-2004103053);
        this.mediaCountLabel.Size = new Size(100, 0x1a);
        this.mediaCountLabel.TabIndex = 0;
        this.mediaCountLabel.Text = StringDecoder.DecodeString(-2004106487);
        this.mediaCountLabel.TextAlign = ContentAlignment.TopCenter;
        this.mediaCountBottomLabel.Dock = DockStyle.Bottom;
        this.mediaCountBottomLabel.Font = new Font(StringDecoder.DecodeString(-2004106585), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.mediaCountBottomLabel.ForeColor = Color.DimGray;
        this.mediaCountBottomLabel.Location = new Point(0, 0x1f);
        this.mediaCountBottomLabel.Margin = new Padding(0);
        this.mediaCountBottomLabel.Name = StringDecoder.DecodeString(-2004103561);
        this.mediaCountBottomLabel.Size = new Size(100, 0x13);
        this.mediaCountBottomLabel.TabIndex = 1;
        this.mediaCountBottomLabel.Text = StringDecoder.DecodeString(-2004103166);
        this.mediaCountBottomLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.followCountPanel.BackColor = Color.FromArgb(240, 240, 240);
        this.followCountPanel.Controls.Add(this.followCountLabel);
        this.followCountPanel.Controls.Add(this.followCountBottomLabel);
        this.followCountPanel.Location = new Point(0xb2, 6);
        this.followCountPanel.Margin = new Padding(0, 6, 6, 6);
        this.followCountPanel.Name = StringDecoder.DecodeString(-2004103146);
        this.followCountPanel.Padding = new Padding(0, 5, 0, 10);
        this.followCountPanel.Size = new Size(100, 60);
        this.followCountPanel.TabIndex = 2;
        this.followCountLabel.Dock = DockStyle.Fill;
        this.followCountLabel.Font = new Font(StringDecoder.DecodeString(-2004103070), 15.75f, FontStyle.Bold);
        this.followCountLabel.ForeColor = Color.FromArgb(0x40, 110, 0x94);
        this.followCountLabel.Location = new Point(0, 5);
        this.followCountLabel.Margin = new Padding(0);
        this.followCountLabel.Name = StringDecoder.DecodeString(-2004103131);
        this.followCountLabel.Size = new Size(100, 0x1a);
        this.followCountLabel.TabIndex = 0;
        this.followCountLabel.Text = StringDecoder.DecodeString(-2004106487);
        this.followCountLabel.TextAlign = ContentAlignment.TopCenter;
        this.followCountBottomLabel.Dock = DockStyle.Bottom;
        this.followCountBottomLabel.Font = new Font(StringDecoder.DecodeString(-2004106585), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.followCountBottomLabel.ForeColor = Color.DimGray;
        this.followCountBottomLabel.Location = new Point(0, 0x1f);
        this.followCountBottomLabel.Margin = new Padding(0);
        this.followCountBottomLabel.Name = StringDecoder.DecodeString(-2004103479);
        this.followCountBottomLabel.Size = new Size(100, 0x13);
        this.followCountBottomLabel.TabIndex = 1;
        this.followCountBottomLabel.Text = StringDecoder.DecodeString(-2004103120);
        this.followCountBottomLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.followingCountPanel.BackColor = Color.FromArgb(240, 240, 240);
        this.followingCountPanel.Controls.Add(this.followingCountLabel);
        this.followingCountPanel.Controls.Add(this.followingCountBottomLabel);
        this.followingCountPanel.Location = new Point(0x11c, 6);
        this.followingCountPanel.Margin = new Padding(0, 6, 6, 6);
        this.followingCountPanel.Name = StringDecoder.DecodeString(-2004102720);
        this.followingCountPanel.Padding = new Padding(0, 5, 0, 10);
        this.followingCountPanel.Size = new Size(100, 60);
        this.followingCountPanel.TabIndex = 3;
        this.followingCountLabel.Dock = DockStyle.Fill;
        this.followingCountLabel.Font = new Font(StringDecoder.DecodeString(-2004103070), 15.75f, FontStyle.Bold);
        this.followingCountLabel.ForeColor = Color.FromArgb(0x40, 110, 0x94);
        this.followingCountLabel.Location = new Point(0, 5);
        this.followingCountLabel.Margin = new Padding(0);
        this.followingCountLabel.Name = StringDecoder.DecodeString(-2004102689);
        this.followingCountLabel.Size = new Size(100, 0x1a);
        this.followingCountLabel.TabIndex = 0;
        this.followingCountLabel.Text = StringDecoder.DecodeString(-2004106487);
        this.followingCountLabel.TextAlign = ContentAlignment.TopCenter;
        this.followingCountBottomLabel.Dock = DockStyle.Bottom;
        this.followingCountBottomLabel.Font = new Font(StringDecoder.DecodeString(-2004106585), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.followingCountBottomLabel.ForeColor = Color.DimGray;
        this.followingCountBottomLabel.Location = new Point(0, 0x1f);
        this.followingCountBottomLabel.Margin = new Padding(0);
        this.followingCountBottomLabel.Name = StringDecoder.DecodeString(-2004102678);
        this.followingCountBottomLabel.Size = new Size(100, 0x13);
        this.followingCountBottomLabel.TabIndex = 1;
        this.followingCountBottomLabel.Text = StringDecoder.DecodeString(-2004102657);
        this.followingCountBottomLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = true;
        base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = Color.WhiteSmoke;
        base.Controls.Add(this.basePanel);
        this.Margin = new Padding(0);
        this.Name = StringDecoder.DecodeString(-2004102769);
        this.Size = new Size(390, 72);
        this.basePanel.ResumeLayout(false);
        ((ISupportInitialize)this.profileImage).EndInit();
        this.mediaCountPanel.ResumeLayout(false);
        this.followCountPanel.ResumeLayout(false);
        this.followingCountPanel.ResumeLayout(false);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}

internal sealed class AppPaths
{
    private static Codec codec = new Codec();
    private static string appFolder = string.Empty;
    private static string baseFolder = string.Empty;
    private static string primaryHost = string.Empty;
    private static string secondaryHost = string.Empty;
    private static string tertiaryHost = string.Empty;
    private static string quaternaryHost = string.Empty;
    private static string quinaryHost = string.Empty;
    private static string senaryHost = string.Empty;
    private static string septenaryHost = string.Empty;
    /// <summary>
    /// These two paths are built by plain concatenation, so no separator is added after
    /// StartupPath, unlike DataFilePath, which uses Path.Combine.
    /// </summary>
    public static string ConfigPath = Application.StartupPath + StringDecoder.DecodeString(-2004099880);
    public static string DownloadPath = Application.StartupPath + StringDecoder.DecodeString(-2004099855);
    public static string Separator = StringDecoder.DecodeString(-2004103878);
    public static bool IsEnabled = false;
    public static string DataFilePath = Path.Combine(Application.StartupPath, StringDecoder.DecodeString(-2004099948));

    /// <summary>
    /// The value comes from SettingsStore only while the cache is empty; GetAppFolder follows the
    /// same rule.
    /// </summary>
    public static string GetBaseFolder()
    {
        if (baseFolder == string.Empty)
        {
            baseFolder = SettingsStore.GetValue(StringDecoder.DecodeString(-2004099941));
        }
        return baseFolder;
    }

    /// <summary>
    /// The parts are app folder, base folder, count and file name, joined by the same string that
    /// Separator holds. Only the final name passes through ToValidFileName. With unique set,
    /// "clip.mp4" keeps "clip" before the date and time stamps and ends in ".mp4"; otherwise only
    /// the stamps and the extension remain.
    /// </summary>
    public static string BuildFileName(string path, int count, bool unique)
    {
        if (unique)
        {
            return GetAppFolder() + StringDecoder.DecodeString(-2004103878) + GetBaseFolder() + StringDecoder.DecodeString(-2004103878) + count + StringDecoder.DecodeString(-2004103878) + codec.ToValidFileName(Path.GetFileNameWithoutExtension(path) + StringDecoder.DecodeString(-2004099467) + codec.GetDateStamp() + StringDecoder.DecodeString(-2004099467) + codec.GetTimeStamp() + Path.GetExtension(path));
        }
        return GetAppFolder() + StringDecoder.DecodeString(-2004103878) + GetBaseFolder() + StringDecoder.DecodeString(-2004103878) + count + StringDecoder.DecodeString(-2004103878) + codec.ToValidFileName(codec.GetDateStamp() + StringDecoder.DecodeString(-2004099467) + codec.GetTimeStamp() + Path.GetExtension(path));
    }

    public static string GetAppFolder()
    {
        if (appFolder == string.Empty)
        {
            appFolder = SettingsStore.GetValue(StringDecoder.DecodeString(-2004099924));
        }
        return appFolder;
    }

    /// <summary>
    /// The first call downloads a page through codec.GetHtmlSource and runs it through
    /// ConvertBase64 in Encode mode. The seven host getters differ only in the URL suffix and their
    /// cache field, and each one makes its own network request on first use.
    /// </summary>
    public static string GetPrimaryHost()
    {
        if (primaryHost == string.Empty)
        {
            primaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004100029), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return primaryHost;
    }

    public static string GetSecondaryHost()
    {
        if (secondaryHost == string.Empty)
        {
            secondaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004099986), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return secondaryHost;
    }

    public static string GetTertiaryHost()
    {
        if (tertiaryHost == string.Empty)
        {
            tertiaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004100086), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return tertiaryHost;
    }

    public static string GetQuaternaryHost()
    {
        if (quaternaryHost == string.Empty)
        {
            quaternaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004100042), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return quaternaryHost;
    }

    public static string GetQuinaryHost()
    {
        if (quinaryHost == string.Empty)
        {
            quinaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004099627), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return quinaryHost;
    }

    public static string GetSenaryHost()
    {
        if (senaryHost == string.Empty)
        {
            senaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004099586), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return senaryHost;
    }

    public static string GetSeptenaryHost()
    {
        if (septenaryHost == string.Empty)
        {
            septenaryHost = codec.ConvertBase64(codec.GetHtmlSource(StringDecoder.DecodeString(-2004099919) + "app.samplevendor.example" + StringDecoder.DecodeString(-2004099685), StringDecoder.DecodeString(-2004106335)), Codec.CodecMode.Encode);
        }
        return septenaryHost;
    }
}

internal static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for COM-based features such as the clipboard
    /// and common dialogs.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        // This must run before any control is created, so it comes before MainForm is constructed;
        // Application.Run then blocks until that form closes.
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());
    }
}
