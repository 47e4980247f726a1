using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Tree node that pairs a name and a text value with a map of named attributes and a list of child
/// nodes; every field starts as an empty string or empty collection rather than null.
/// </summary>
public sealed class Node
{
	private string name = string.Empty;

	private string value = string.Empty;

	private Dictionary<string, string> attributes = new Dictionary<string, string>();

	private List<Node> children = new List<Node>();
}

/// <summary>
/// Group with its own name and value over a flat list of Node entries, without the attribute map a
/// single Node carries.
/// </summary>
public sealed class NodeGroup
{
	private string name = string.Empty;

	private string value = string.Empty;

	private List<Node> nodes = new List<Node>();
}

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Built once per form from the major and minor parts of the product version with a decoded
	/// string between them. Build and revision are dropped. The Version constructor throws if the
	/// product version string cannot be parsed, which would abort form construction.
	/// </summary>
	private string versionText = string.Concat(new object[]
	{
		new Version(Application.ProductVersion).Major,
		StringDecoder.DecodeString(-2004106698),
		new Version(Application.ProductVersion).Minor
	});

	private Catalog.PageInfo currentPage;

	private Codec codec = new Codec();

	private Catalog catalog = new Catalog();

	private Cache cache = new Cache();

	private List<Control> itemControls = new List<Control>();

	private Catalog.ObservableDictionary selectedItems = new Catalog.ObservableDictionary();

	private int loadedCount = 0;

	private List<string> pendingUrls = new List<string>();

	private List<Catalog.CatalogItem> items = new List<Catalog.CatalogItem>();

	private int currentIndex = 0;

	/// <summary>
	/// Starts at 50 and is not changed anywhere in this class.
	/// </summary>
	private int pageSize = 50;

	private int displayedCount = 0;

	private bool isLoading = false;

	private string outputFolder = string.Empty;

	private FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

	private Button searchButton;

	private TextBox searchTextBox;

	private PictureBox searchPictureBox;

	private Panel searchPanel;

	private StatsCard statsCard;

	private SettingsStore2 searchControl;

	private Panel headerPanel;

	private Panel contentPanel;

	private Panel footerPanel;

	private Panel sidePanel;

	private Navigator navigator;

	private PageSource pageSource;

	private FlowLayoutPanel menuFlowPanel;

	private CustomLabel postsMenuLabel;

	private CustomLabel settingsMenuLabel;

	private Panel menuPanel;

	private CustomLabel aboutMenuLabel;

	private Panel statusPanel;

	private Label loadedCountLabel;

	private Label selectedCountLabel;

	private Panel infoPanel1;

	private Panel infoPanel2;

	private Label imageCountLabel;

	private Label videoCountLabel;

	private FlowLayoutPanel tabFlowPanel;

	private CustomLabel downloadAllLabel;

	private CustomLabel downloadProgressLabel;

	private CustomLabel tabLabel3;

	private Panel tabPanel;

	private CustomLabel tabLabel4;

	private CustomLabel tabLabel5;

	private Panel aboutPanel;

	private Label aboutHeaderLabel;

	private Panel aboutContentPanel;

	private Panel aboutLinksPanel;

	private Panel aboutFooterPanel;

	private Label aboutTitleLabel;

	private PictureBox aboutPictureBox;

	private LinkLabel linkLabel1;

	private LinkLabel linkLabel2;

	private LinkLabel linkLabel3;

	private Label aboutLabel1;

	private Label aboutLabel2;

	private PictureBox logoPictureBox;

	private Label productNameLabel;

	private Label aboutLabel3;

	private Label versionLabel;

	private LinkLabel linkLabel4;

	private Label aboutLabel4;

	private Label aboutLabel5;

	private Label aboutLabel6;

	private PictureBox iconPictureBox1;

	private PictureBox iconPictureBox2;

	private PictureBox iconPictureBox3;

	private PictureBox iconPictureBox4;

	private Label aboutLabel7;

	private Panel settingsPanel;

	private Button browseButton;

	private Label outputFolderLabel;

	private Label settingsLabel1;

	private Label settingsLabel2;

	private ComboBox optionComboBox;

	private Panel optionsPanel;

	private IContainer components = null;

	public MainForm()
	{
		// Must run first: the labels, search control and combo box used below are created here,
		// and touching them earlier would throw a NullReferenceException.
		this.InitializeComponent();
		this.productNameLabel.Text = Application.ProductName;
		this.versionLabel.Text = StringDecoder.DecodeString(-2004106690) + this.versionText;
		// The catalog reports the running count and the end of paging to two handlers.
		this.catalog.AddCountChangedHandler(new EventHandler<ValueEventArgs<int>>(this.OnCountChanged));
		this.catalog.AddCompletedHandler(new EventHandler<ValueEventArgs<Catalog>>(this.OnFetchCompleted));
		// The search control passes the entered text to OnUserNameEntered as the value of its
		// event args.
		this.searchControl.AddSearchHandler(new EventHandler<ValueEventArgs<string>>(this.OnUserNameEntered));
		// Each selection change hands the handler the whole key-to-item dictionary, not just the
		// item that changed.
		this.selectedItems.AddItemsChangedHandler(new EventHandler<ValueEventArgs<Dictionary<string, Catalog.CatalogItem>>>(this.OnSelectionChanged));
		this.RefreshView();
		this.RefreshView(1);
		this.InitializeView();
		int selectedIndex;
		// A stored folder is used only while it still exists on disk. Otherwise a folder under the
		// Desktop is used instead. CreateDirectory does nothing when that folder is already there,
		// so reopening the form is harmless.
		if (Directory.Exists(SettingsStore.GetValue(StringDecoder.DecodeString(-2004106552))))
		{
			this.outputFolder = SettingsStore.GetValue(StringDecoder.DecodeString(-2004106552));
		}
		else
		{
			this.outputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringDecoder.DecodeString(-2004106290));
			Directory.CreateDirectory(this.outputFolder);
		}
		this.outputFolderLabel.Text = this.outputFolder;
		// Falls back to index 11 when the setting is missing or not an integer. A stored number
		// outside the list's range, other than -1, makes the SelectedIndex setter throw
		// ArgumentOutOfRangeException.
		this.optionComboBox.SelectedIndex = (int.TryParse(SettingsStore.GetValue(StringDecoder.DecodeString(-2004106274)), out selectedIndex) ? selectedIndex : 11);
	}

	/// <summary>
	/// Standard designer dispose: the components container exists only if the designer created one,
	/// so it is checked for null before release.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}

public sealed partial class DialogForm : Form
{
	private Catalog.CatalogItem item;

	private PictureBox previewPictureBox;

	private Label messageLabel;

	private Button closeButton;

	private Panel buttonPanel;

	/// <summary>
	/// Each dialog owns its own downloader, so its web client and events are not shared with other
	/// forms.
	/// </summary>
	private FileDownloader downloader = new FileDownloader();

	private IContainer components = null;

	public DialogForm()
	{
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}

public sealed partial class DownloadForm : Form
{
	private FileDownloader downloader = new FileDownloader();

	private ProgressImageRenderer progressRenderer = new ProgressImageRenderer();

	private PictureBox previewPictureBox;

	private Label titleLabel;

	private Label statusLabel;

	private Label progressLabel;

	private Panel progressPanel;

	private Label sizeLabel;

	private Label speedLabel;

	private PictureBox iconPictureBox;

	private Label fileLabel;

	private Panel contentPanel;

	private Panel buttonPanel;

	private Button cancelButton;

	private Button closeButton;

	private IContainer components = null;

	public DownloadForm()
	{
		this.InitializeComponent();
		// Both handlers are attached once, at construction, before any download can start, so
		// progress and completion of the first download already reach this form.
		this.downloader.AddProgressChanged(new DownloadProgressChangedEventHandler(this.OnDownloadProgressChanged));
		this.downloader.AddCompleted(new AsyncCompletedEventHandler(this.OnDownloadCompleted));
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}

public sealed partial class CustomLabel : Label
{
	public CustomLabel()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// Adding to the container before initialization lets the container dispose the label along
	/// with its other components. A null container throws here before anything else runs.
	/// </summary>
	public CustomLabel(IContainer container)
	{
		container.Add(this);
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private IContainer components = null;
}

/// <summary>
/// Wraps one WebClient and re-raises its progress and completion events through its own handler
/// lists, which are changed only by the synchronized Add and Remove methods. It also owns an
/// optional native handle, which is closed when the object is released either by Dispose or by the
/// finalizer.
/// </summary>
internal sealed class FileDownloader : IDisposable
{
	[DllImport("Kernel32", EntryPoint = "CloseHandle")]
	private static extern bool CloseHandle(IntPtr handle);

	/// <summary>
	/// The handle stays IntPtr.Zero here, and ReleaseResources still passes that zero value to
	/// CloseHandle.
	/// </summary>
	public FileDownloader()
	{
	}

	public FileDownloader(IntPtr handle)
	{
		this.handle = handle;
	}

	/// <summary>
	/// The finalizer is suppressed only after the release has run, so the handle is never closed a
	/// second time from the finalizer thread.
	/// </summary>
	public void Dispose()
	{
		this.ReleaseResources(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The disposed flag makes repeated calls do nothing. The managed component and web client are
	/// released only when disposing is true, because during finalization they may already have been
	/// finalized. The handle is closed on both paths.
	/// </summary>
	protected void ReleaseResources(bool disposing)
	{
		if (!this.disposed)
		{
			if (disposing)
			{
				this.component.Dispose();
				this.webClient.Dispose();
			}
			FileDownloader.CloseHandle(this.handle);
			// Zeroing the handle, together with the disposed flag, keeps a stale value from being
			// reused after release.
			this.handle = IntPtr.Zero;
			this.disposed = true;
		}
	}

	/// <summary>
	/// Passes false so that only the native handle is closed; the managed members are left to their
	/// own finalization.
	/// </summary>
	~FileDownloader()
	{
		this.ReleaseResources(false);
	}

	/// <summary>
	/// Synchronized locks the instance, so concurrent subscribers cannot lose each other's handlers
	/// between the read and the write of the delegate field. Combining with a null field simply
	/// yields the new handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddProgressChanged(DownloadProgressChangedEventHandler value)
	{
		this.progressChanged = (DownloadProgressChangedEventHandler)Delegate.Combine(this.progressChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveProgressChanged(DownloadProgressChangedEventHandler value)
	{
		// Removing a handler that was never added leaves the list unchanged.
		this.progressChanged = (DownloadProgressChangedEventHandler)Delegate.Remove(this.progressChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddCompleted(AsyncCompletedEventHandler value)
	{
		this.completed = (AsyncCompletedEventHandler)Delegate.Combine(this.completed, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveCompleted(AsyncCompletedEventHandler value)
	{
		this.completed = (AsyncCompletedEventHandler)Delegate.Remove(this.completed, value);
	}

	/// <summary>
	/// Unsubscribing before subscribing keeps exactly one forwarding handler per event, even over
	/// repeated calls. For example, three calls still raise progress once per update, not three
	/// times. A malformed or relative URL makes the Uri constructor throw before anything starts.
	/// WebClient also throws if an earlier asynchronous download on it is still running.
	/// </summary>
	public void StartDownload(string url, string localFilename)
	{
		this.webClient.DownloadFileCompleted -= this.OnCompleted;
		this.webClient.DownloadProgressChanged -= this.OnProgressChanged;
		this.webClient.DownloadFileCompleted += this.OnCompleted;
		this.webClient.DownloadProgressChanged += this.OnProgressChanged;
		this.webClient.DownloadFileAsync(new Uri(url), localFilename);
	}

	/// <summary>
	/// Blocks the caller and raises none of the forwarded events; any failure surfaces as an
	/// exception instead of through the completion handler.
	/// </summary>
	public void DownloadFileSync(string url, string localFilename)
	{
		this.webClient.DownloadFile(new Uri(url), localFilename);
	}

	public void CancelDownload()
	{
		// A cancelled download still raises the completion event, with Cancelled set to true in
		// its args.
		this.webClient.CancelAsync();
	}

	protected void OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		if (this.progressChanged != null)
		{
			// The sender passed on is the WebClient, not this downloader.
			this.progressChanged(sender, e);
		}
	}

	protected void OnCompleted(object sender, AsyncCompletedEventArgs e)
	{
		if (this.completed != null)
		{
			this.completed(sender, e);
		}
	}

	private IntPtr handle;

	private bool disposed = false;

	private Component component = new Component();

	private WebClient webClient = new WebClient();

	private DownloadProgressChangedEventHandler progressChanged;

	private AsyncCompletedEventHandler completed;
}
