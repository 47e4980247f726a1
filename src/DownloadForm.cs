using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

public sealed partial class DownloadForm : Form
{
    /// <summary>
    /// Starts the post's file, the video for videos and the large image otherwise, into the
    /// folder; progress and the end arrive through the downloader's events.
    /// </summary>
    public void StartDownload(Catalog.CatalogItem item, string folder)
    {
        // Only Video uses the video URL. Every other kind takes the large image.
        string url = item.GetKind() == Catalog.Kind.Video ? item.GetVideoUrl() : item.GetSource().GetLargeUrl();
        // LocalPath drops the query, so a URL ending in b.jpg?x=1 saves as b.jpg inside the
        // folder.
        string path = Path.Combine(folder, Path.GetFileName(new Uri(url).LocalPath));
        this.previewPictureBox.ImageLocation = item.GetSource().GetThumbnailUrl();
        this.fileLabel.Text = path;
        this.downloader.StartDownload(url, path);
    }

    private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        this.progressLabel.Text = e.ProgressPercentage + " %";
        this.sizeLabel.Text = e.BytesReceived + " / " + e.TotalBytesToReceive;
        // Redraws the whole bar as a new image on every event, scaled 0 to 100 by percentage.
        this.progressPanel.BackgroundImage = this.progressRenderer.RenderProgressBar(this.progressPanel.Width, this.progressPanel.Height, Color.DimGray, Color.White, 0, 100, e.ProgressPercentage, null);
    }

    private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // Cancellation wins over an error. Only a clean end shows Completed.
        this.statusLabel.Text = e.Cancelled ? "Cancelled" : e.Error != null ? e.Error.Message : "Completed";
        // Nothing is left to stop once the download has ended.
        this.cancelButton.Enabled = false;
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.downloader.CancelDownload();
    }

    private void InitializeComponent()
    {
        this.previewPictureBox = new PictureBox();
        this.titleLabel = new Label();
        this.statusLabel = new Label();
        this.progressLabel = new Label();
        this.progressPanel = new Panel();
        this.sizeLabel = new Label();
        this.speedLabel = new Label();
        this.iconPictureBox = new PictureBox();
        this.fileLabel = new Label();
        this.contentPanel = new Panel();
        this.buttonPanel = new Panel();
        this.cancelButton = new Button();
        this.closeButton = new Button();
        this.SuspendLayout();
        this.previewPictureBox.Location = new Point(12, 12);
        this.previewPictureBox.Size = new Size(80, 80);
        this.previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        this.fileLabel.Location = new Point(104, 12);
        this.fileLabel.Size = new Size(300, 36);
        this.progressPanel.Location = new Point(104, 52);
        this.progressPanel.Size = new Size(208, 16);
        this.progressLabel.Location = new Point(320, 52);
        this.progressLabel.AutoSize = true;
        this.sizeLabel.Location = new Point(104, 76);
        this.sizeLabel.AutoSize = true;
        this.statusLabel.Location = new Point(104, 96);
        this.statusLabel.AutoSize = true;
        this.titleLabel.Visible = this.speedLabel.Visible = this.iconPictureBox.Visible = false;
        this.contentPanel.Controls.AddRange(new Control[] { this.previewPictureBox, this.titleLabel, this.fileLabel, this.progressPanel,
            this.progressLabel, this.sizeLabel, this.speedLabel, this.statusLabel, this.iconPictureBox });
        this.contentPanel.Dock = DockStyle.Fill;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.Location = new Point(12, 6);
        this.cancelButton.Click += new EventHandler(this.OnCancelClick);
        this.closeButton.Text = "Close";
        this.closeButton.Location = new Point(100, 6);
        this.closeButton.DialogResult = DialogResult.OK;
        this.buttonPanel.Controls.AddRange(new Control[] { this.cancelButton, this.closeButton });
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Height = 36;
        this.AcceptButton = this.closeButton;
        this.ClientSize = new Size(420, 160);
        this.Controls.AddRange(new Control[] { this.contentPanel, this.buttonPanel });
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Name = "DownloadForm";
        this.ResumeLayout(false);
    }
}
