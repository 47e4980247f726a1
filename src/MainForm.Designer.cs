using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Search control and stats card on top, the side menu on the left, the footer counts at the
    /// bottom and the tiles in the content panel, which the settings and about panels cover.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.searchButton = new Button();
        this.searchTextBox = new TextBox();
        this.searchPictureBox = new PictureBox();
        this.searchPanel = new Panel();
        this.statsCard = new StatsCard();
        this.searchControl = new SettingsStore2();
        this.headerPanel = new Panel();
        this.contentPanel = new Panel();
        this.footerPanel = new Panel();
        this.sidePanel = new Panel();
        this.navigator = new Navigator();
        this.pageSource = new PageSource();
        this.menuFlowPanel = new FlowLayoutPanel();
        this.postsMenuLabel = new CustomLabel(this.components);
        this.settingsMenuLabel = new CustomLabel(this.components);
        this.menuPanel = new Panel();
        this.aboutMenuLabel = new CustomLabel(this.components);
        this.statusPanel = new Panel();
        this.loadedCountLabel = new Label();
        this.selectedCountLabel = new Label();
        this.infoPanel1 = new Panel();
        this.infoPanel2 = new Panel();
        this.imageCountLabel = new Label();
        this.videoCountLabel = new Label();
        this.tabFlowPanel = new FlowLayoutPanel();
        this.downloadAllLabel = new CustomLabel(this.components);
        this.downloadProgressLabel = new CustomLabel(this.components);
        this.tabLabel3 = new CustomLabel(this.components);
        this.tabPanel = new Panel();
        this.tabLabel4 = new CustomLabel(this.components);
        this.tabLabel5 = new CustomLabel(this.components);
        this.aboutPanel = new Panel();
        this.aboutHeaderLabel = new Label();
        this.aboutContentPanel = new Panel();
        this.aboutLinksPanel = new Panel();
        this.aboutFooterPanel = new Panel();
        this.aboutTitleLabel = new Label();
        this.aboutPictureBox = new PictureBox();
        this.linkLabel1 = new LinkLabel();
        this.linkLabel2 = new LinkLabel();
        this.linkLabel3 = new LinkLabel();
        this.aboutLabel1 = new Label();
        this.aboutLabel2 = new Label();
        this.logoPictureBox = new PictureBox();
        this.productNameLabel = new Label();
        this.aboutLabel3 = new Label();
        this.versionLabel = new Label();
        this.linkLabel4 = new LinkLabel();
        this.aboutLabel4 = new Label();
        this.aboutLabel5 = new Label();
        this.aboutLabel6 = new Label();
        this.iconPictureBox1 = new PictureBox();
        this.iconPictureBox2 = new PictureBox();
        this.iconPictureBox3 = new PictureBox();
        this.iconPictureBox4 = new PictureBox();
        this.aboutLabel7 = new Label();
        this.settingsPanel = new Panel();
        this.browseButton = new Button();
        this.outputFolderLabel = new Label();
        this.settingsLabel1 = new Label();
        this.settingsLabel2 = new Label();
        this.optionComboBox = new ComboBox();
        this.optionsPanel = new Panel();
        this.SuspendLayout();
        // header: search control and stats card; the search panel's own controls stay hidden
        this.searchControl.Dock = DockStyle.Left;
        this.statsCard.Dock = DockStyle.Left;
        this.searchPanel.Controls.AddRange(new Control[] { this.searchTextBox, this.searchPictureBox, this.searchButton });
        this.searchPanel.Visible = false;
        this.navigator.Visible = false;
        this.pageSource.Visible = false;
        this.headerPanel.Controls.AddRange(new Control[] { this.statsCard, this.searchControl, this.searchPanel, this.navigator, this.pageSource });
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Height = 84;
        this.headerPanel.Padding = new Padding(6);
        this.headerPanel.BackColor = Color.White;
        // side menu
        this.postsMenuLabel.Text = "Posts";
        this.settingsMenuLabel.Text = "Settings";
        this.aboutMenuLabel.Text = "About";
        foreach (CustomLabel label in new CustomLabel[] { this.postsMenuLabel, this.settingsMenuLabel, this.aboutMenuLabel })
        {
            label.Size = new Size(110, 30);
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Cursor = Cursors.Hand;
            label.Click += new System.EventHandler(this.OnMenuClick);
        }
        this.menuFlowPanel.Controls.AddRange(new Control[] { this.postsMenuLabel, this.settingsMenuLabel, this.aboutMenuLabel });
        this.menuFlowPanel.FlowDirection = FlowDirection.TopDown;
        this.menuFlowPanel.Dock = DockStyle.Fill;
        this.menuPanel.Controls.Add(this.menuFlowPanel);
        this.menuPanel.Dock = DockStyle.Fill;
        this.sidePanel.Controls.Add(this.menuPanel);
        this.sidePanel.Dock = DockStyle.Left;
        this.sidePanel.Width = 120;
        this.sidePanel.BackColor = Color.FromArgb(240, 240, 240);
        // footer: loaded and selected counts, image and video counts, the bulk download
        this.loadedCountLabel.Location = new Point(0, 4);
        this.selectedCountLabel.Location = new Point(100, 4);
        this.statusPanel.Controls.AddRange(new Control[] { this.loadedCountLabel, this.selectedCountLabel });
        this.statusPanel.Size = new Size(200, 28);
        this.infoPanel1.Controls.Add(this.imageCountLabel);
        this.infoPanel1.Size = new Size(100, 28);
        this.infoPanel2.Controls.Add(this.videoCountLabel);
        this.infoPanel2.Size = new Size(100, 28);
        this.imageCountLabel.Location = new Point(0, 4);
        this.videoCountLabel.Location = new Point(0, 4);
        this.downloadAllLabel.Text = "Download all";
        this.downloadAllLabel.AutoSize = true;
        this.downloadAllLabel.Cursor = Cursors.Hand;
        this.downloadAllLabel.Click += new System.EventHandler(this.OnDownloadAllClick);
        this.downloadProgressLabel.AutoSize = true;
        this.tabLabel3.Visible = this.tabLabel4.Visible = this.tabLabel5.Visible = false;
        this.tabFlowPanel.Controls.AddRange(new Control[] { this.downloadAllLabel, this.downloadProgressLabel, this.tabLabel3, this.tabLabel4, this.tabLabel5 });
        this.tabFlowPanel.Dock = DockStyle.Fill;
        this.tabPanel.Controls.Add(this.tabFlowPanel);
        this.tabPanel.Dock = DockStyle.Right;
        this.tabPanel.Width = 300;
        this.infoPanel1.Location = new Point(200, 0);
        this.infoPanel2.Location = new Point(300, 0);
        this.footerPanel.Controls.AddRange(new Control[] { this.statusPanel, this.infoPanel1, this.infoPanel2, this.tabPanel });
        this.footerPanel.Dock = DockStyle.Bottom;
        this.footerPanel.Height = 28;
        this.footerPanel.BackColor = Color.FromArgb(224, 224, 224);
        // settings: output folder and option
        this.settingsLabel1.Text = "Output folder";
        this.settingsLabel1.Location = new Point(12, 12);
        this.outputFolderLabel.Location = new Point(12, 36);
        this.outputFolderLabel.Size = new Size(500, 20);
        this.browseButton.Text = "Browse";
        this.browseButton.Location = new Point(520, 32);
        this.browseButton.Click += new System.EventHandler(this.OnBrowseClick);
        this.settingsLabel2.Text = "Option";
        this.settingsLabel2.Location = new Point(12, 72);
        this.optionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        for (int i = 1; i <= 12; i++)
        {
            this.optionComboBox.Items.Add(i.ToString());
        }
        this.optionComboBox.Location = new Point(0, 0);
        this.optionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOptionChanged);
        this.optionsPanel.Controls.Add(this.optionComboBox);
        this.optionsPanel.Location = new Point(12, 96);
        this.optionsPanel.Size = new Size(200, 28);
        this.settingsPanel.Controls.AddRange(new Control[] { this.settingsLabel1, this.outputFolderLabel, this.browseButton, this.settingsLabel2, this.optionsPanel });
        this.settingsPanel.Dock = DockStyle.Fill;
        this.settingsPanel.BackColor = Color.White;
        // about: product name and version
        this.productNameLabel.Location = new Point(12, 12);
        this.productNameLabel.AutoSize = true;
        this.versionLabel.Location = new Point(12, 36);
        this.versionLabel.AutoSize = true;
        this.aboutContentPanel.Controls.AddRange(new Control[] { this.productNameLabel, this.versionLabel, this.aboutTitleLabel, this.aboutPictureBox, this.logoPictureBox,
            this.aboutLabel1, this.aboutLabel2, this.aboutLabel3, this.aboutLabel4, this.aboutLabel5, this.aboutLabel6, this.aboutLabel7 });
        this.aboutContentPanel.Dock = DockStyle.Fill;
        this.aboutLinksPanel.Controls.AddRange(new Control[] { this.linkLabel1, this.linkLabel2, this.linkLabel3, this.linkLabel4,
            this.iconPictureBox1, this.iconPictureBox2, this.iconPictureBox3, this.iconPictureBox4 });
        this.aboutLinksPanel.Visible = this.aboutFooterPanel.Visible = this.aboutHeaderLabel.Visible = false;
        this.aboutPanel.Controls.AddRange(new Control[] { this.aboutContentPanel, this.aboutHeaderLabel, this.aboutLinksPanel, this.aboutFooterPanel });
        this.aboutPanel.Dock = DockStyle.Fill;
        this.aboutPanel.BackColor = Color.White;
        // content: the tiles, covered by settings or about when chosen
        this.contentPanel.Controls.AddRange(new Control[] { this.settingsPanel, this.aboutPanel });
        this.contentPanel.Dock = DockStyle.Fill;
        this.contentPanel.AutoScroll = true;
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(900, 620);
        this.Controls.AddRange(new Control[] { this.contentPanel, this.sidePanel, this.headerPanel, this.footerPanel });
        this.Icon = ImageResources.GetIcon01();
        this.Name = "MainForm";
        this.Text = Application.ProductName;
        this.ResumeLayout(false);
    }
}
