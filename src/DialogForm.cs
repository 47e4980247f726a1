using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class DialogForm : Form
{
    /// <summary>
    /// Shows the post's large picture and its caption.
    /// </summary>
    public void SetPost(Catalog.CatalogItem item)
    {
        // Keeps a copy of the struct for the click handler.
        this.item = item;
        this.previewPictureBox.ImageLocation = item.GetSource().GetLargeUrl();
        this.messageLabel.Text = item.GetDescription();
    }

    /// <summary>
    /// Downloads the shown post into the main window's output folder, in a progress window.
    /// </summary>
    private void OnPictureClick(object sender, EventArgs e)
    {
        using (DownloadForm downloadForm = new DownloadForm())
        {
            // Owner must be the MainForm; no owner, or another form, throws. The using disposes
            // the modal form, which ShowDialog does not do.
            downloadForm.StartDownload(this.item, ((MainForm)this.Owner).GetOutputFolder());
            downloadForm.ShowDialog(this);
        }
    }

    private void InitializeComponent()
    {
        this.previewPictureBox = new PictureBox();
        this.messageLabel = new Label();
        this.closeButton = new Button();
        this.buttonPanel = new Panel();
        this.SuspendLayout();
        this.previewPictureBox.Dock = DockStyle.Fill;
        this.previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        this.previewPictureBox.InitialImage = ImageResources.GetBitmap20();
        this.previewPictureBox.Cursor = Cursors.Hand;
        this.previewPictureBox.Click += new EventHandler(this.OnPictureClick);
        this.messageLabel.Dock = DockStyle.Bottom;
        this.messageLabel.Height = 60;
        this.messageLabel.Padding = new Padding(6);
        this.closeButton.Text = "Close";
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new Point(6, 6);
        this.buttonPanel.Controls.Add(this.closeButton);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Height = 36;
        this.AcceptButton = this.closeButton;
        this.ClientSize = new Size(480, 576);
        this.Controls.AddRange(new Control[] { this.previewPictureBox, this.messageLabel, this.buttonPanel });
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Name = "DialogForm";
        this.ResumeLayout(false);
    }
}
