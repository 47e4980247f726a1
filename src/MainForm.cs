using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private int downloadedCount = 0;

    internal string GetOutputFolder()
    {
        return this.outputFolder;
    }

    /// <summary>
    /// Shows the posts view first and listens to the bulk download, whose events arrive on its
    /// worker thread.
    /// </summary>
    private void InitializeView()
    {
        this.ShowPanel(null);
        this.cache.AddDownloadCompleted(new AsyncCompletedEventHandler(this.OnFileDownloaded));
        this.cache.AddFinished(new EventHandler(this.OnDownloadsFinished));
    }

    /// <summary>
    /// Footer: posts loaded so far and posts selected.
    /// </summary>
    private void RefreshView()
    {
        this.loadedCountLabel.Text = this.loadedCount.ToString();
        this.selectedCountLabel.Text = this.selectedItems.Count.ToString();
    }

    /// <summary>
    /// Footer: images and videos of the loaded feed.
    /// </summary>
    private void RefreshView(int page)
    {
        this.imageCountLabel.Text = this.catalog.CountImages().ToString();
        this.videoCountLabel.Text = this.catalog.CountVideos().ToString();
    }

    /// <summary>
    /// A user name typed in the search control: profile counts, picture and lock icon, then the
    /// feed in the background.
    /// </summary>
    private void OnUserNameEntered(object sender, ValueEventArgs<string> e)
    {
        string userName = e.GetValue().Trim();
        this.currentPage = this.catalog.LoadProfilePage(userName);
        this.statsCard.ShowStats(this.currentPage);
        this.searchControl.SetIconHidden(!this.currentPage.IsPrivate());
        this.isLoading = true;
        this.catalog.LoadInBackground(userName);
    }

    private void OnCountChanged(object sender, ValueEventArgs<int> e)
    {
        this.Invoke(new MethodInvoker(delegate
        {
            this.loadedCount = e.GetValue();
            this.RefreshView();
        }));
    }

    /// <summary>
    /// The feed is complete: one tile per post, four to a row.
    /// </summary>
    private void OnFetchCompleted(object sender, ValueEventArgs<Catalog> e)
    {
        this.Invoke(new MethodInvoker(delegate
        {
            foreach (Control control in this.itemControls)
            {
                this.contentPanel.Controls.Remove(control);
                control.Dispose();
            }
            this.itemControls.Clear();
            this.items = e.GetValue().GetItems().Values.ToList();
            for (int i = 0; i < this.items.Count; i++)
            {
                ItemPanel panel = new ItemPanel(this.items[i]);
                panel.Location = new Point(5 + (i % 4) * 166, 5 + (i / 4) * 194 + this.contentPanel.AutoScrollPosition.Y);
                this.itemControls.Add(panel);
                this.contentPanel.Controls.Add(panel);
            }
            this.displayedCount = this.items.Count;
            this.isLoading = false;
            this.RefreshView(1);
        }));
    }

    private void OnSelectionChanged(object sender, ValueEventArgs<Dictionary<string, Catalog.CatalogItem>> e)
    {
        this.selectedCountLabel.Text = e.GetValue().Count.ToString();
    }

    /// <summary>
    /// Hands every loaded post's file, the video for videos and the large image otherwise, to the
    /// bulk download.
    /// </summary>
    private void OnDownloadAllClick(object sender, EventArgs e)
    {
        this.pendingUrls = new List<string>();
        foreach (Catalog.CatalogItem item in this.catalog.GetItems().Values)
        {
            this.pendingUrls.Add(item.GetKind() == Catalog.Kind.Video ? item.GetVideoUrl() : item.GetSource().GetLargeUrl());
        }
        this.downloadedCount = 0;
        this.downloadProgressLabel.Text = "0 / " + this.pendingUrls.Count;
        this.cache.StartDownloadAll(this.pendingUrls, this.outputFolder);
    }

    private void OnFileDownloaded(object sender, AsyncCompletedEventArgs e)
    {
        this.Invoke(new MethodInvoker(delegate
        {
            this.downloadedCount++;
            this.downloadProgressLabel.Text = this.downloadedCount + " / " + this.pendingUrls.Count;
        }));
    }

    private void OnDownloadsFinished(object sender, EventArgs e)
    {
        this.Invoke(new MethodInvoker(delegate
        {
            this.downloadProgressLabel.Text = "Finished: " + this.downloadedCount + " / " + this.pendingUrls.Count;
        }));
    }

    private void OnBrowseClick(object sender, EventArgs e)
    {
        if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
        {
            this.outputFolder = this.folderBrowserDialog.SelectedPath;
            this.outputFolderLabel.Text = this.outputFolder;
            SettingsStore.SetValue(StringDecoder.DecodeString(-2004106552), this.outputFolder);
        }
    }

    private void OnOptionChanged(object sender, EventArgs e)
    {
        SettingsStore.SetValue(StringDecoder.DecodeString(-2004106274), this.optionComboBox.SelectedIndex.ToString());
    }

    private void OnMenuClick(object sender, EventArgs e)
    {
        this.ShowPanel(sender == this.settingsMenuLabel ? this.settingsPanel : sender == this.aboutMenuLabel ? this.aboutPanel : null);
    }

    /// <summary>
    /// The settings and about panels cover the tiles; null shows the tiles.
    /// </summary>
    private void ShowPanel(Panel panel)
    {
        this.settingsPanel.Visible = panel == this.settingsPanel;
        this.aboutPanel.Visible = panel == this.aboutPanel;
        if (panel != null)
        {
            panel.BringToFront();
        }
    }
}
