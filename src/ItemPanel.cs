/*
 * A fixed-size tile for one CatalogItem. It shows the thumbnail, which the PictureBox loads from
 * its URL, and a badge chosen by kind. The toggle button is created but hidden.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ItemPanel : UserControl
{
    private Catalog.CatalogItem post;
    private IContainer components;
    private PictureBox mainPic;
    private FlatToggleButton chk;
    private PictureBox picState;

    public ItemPanel()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Badges cover only Image and Video. Another kind keeps the default set in
    /// InitializeComponent.
    /// </summary>
    public ItemPanel(Catalog.CatalogItem post)
    {
        this.InitializeComponent();
        this.post = post;
        this.mainPic.ImageLocation = post.GetSource().GetThumbnailUrl();
        switch (post.GetKind())
        {
            case Catalog.Kind.Image:
                this.picState.Image = ImageResources.GetBitmap25();
                break;
            case Catalog.Kind.Video:
                this.picState.Image = ImageResources.GetBitmap30();
                break;
        }
    }

    public Catalog.CatalogItem GetItem() => this.post;

    /// <summary>
    /// Only a left click opens the dialog. It is modal, owned by this tile, and disposed when it
    /// closes.
    /// </summary>
    private void OnPictureClick(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
            return;
        using (DialogForm dialog = new DialogForm())
        {
            dialog.SetPost(this.post);
            dialog.ShowDialog(this);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ItemPanel));
        this.mainPic = new PictureBox();
        this.picState = new PictureBox();
        this.chk = new FlatToggleButton();
        ((System.ComponentModel.ISupportInitialize)this.mainPic).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.picState).BeginInit();
        this.SuspendLayout();
        this.mainPic.BackColor = Color.WhiteSmoke;
        this.mainPic.Cursor = Cursors.Hand;
        this.mainPic.InitialImage = ImageResources.GetBitmap20();
        this.mainPic.Location = new Point(3, 3);
        this.mainPic.Name = "mainPic";
        this.mainPic.Size = new Size(150, 150);
        this.mainPic.SizeMode = PictureBoxSizeMode.StretchImage;
        this.mainPic.TabIndex = 0;
        this.mainPic.TabStop = false;
        this.mainPic.MouseClick += new MouseEventHandler(this.OnPictureClick);
        this.picState.BackgroundImage = ImageResources.GetBitmap31();
        this.picState.Image = ImageResources.GetBitmap25();
        this.picState.Location = new Point(3, 159);
        this.picState.Margin = new Padding(3, 0, 3, 3);
        this.picState.Name = "picStage";
        this.picState.Size = new Size(22, 22);
        this.picState.SizeMode = PictureBoxSizeMode.AutoSize;
        this.picState.TabIndex = 2;
        this.picState.TabStop = false;
        this.chk.Appearance = Appearance.Button;
        this.chk.AutoSize = true;
        this.chk.BackColor = Color.Transparent;
        this.chk.BackgroundImage = (Image)componentResourceManager.GetObject("$this.BackgroundImage");
        this.chk.FlatAppearance.BorderSize = 0;
        this.chk.FlatStyle = FlatStyle.Flat;
        this.chk.Image = (Image)componentResourceManager.GetObject("InstaCheckBox.Image");
        this.chk.ImageAlign = ContentAlignment.MiddleLeft;
        this.chk.Location = new Point(131, 159);
        this.chk.Name = "InstaCheckBox";
        this.chk.Size = new Size(22, 22);
        this.chk.TabIndex = 1;
        this.chk.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.chk.UseVisualStyleBackColor = false;
        this.chk.Visible = false;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = SystemColors.ControlLight;
        this.BackgroundImage = ImageResources.GetBitmap31();
        this.Controls.Add(this.picState);
        this.Controls.Add(this.chk);
        this.Controls.Add(this.mainPic);
        this.Margin = new Padding(5);
        this.Name = "instaContainer";
        this.Size = new Size(156, 184);
        ((System.ComponentModel.ISupportInitialize)this.mainPic).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.picState).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
