using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Wraps one WebClient and re-raises its progress and completion events, plus a finished event
/// after a batch. The add and remove methods stand in for event accessors.
/// </summary>
public sealed class Cache
{
    private DownloadProgressChangedEventHandler progressChanged;
    private AsyncCompletedEventHandler downloadCompleted;
    private EventHandler finished;
    public bool IsCancelled;
    private WebClient client;
    private string filePath;
    private Codec codec;
    public Cache()
    {
        this.IsCancelled = false;
        this.client = new WebClient();
        this.codec = new Codec();
    }
    public void AddProgressChanged(DownloadProgressChangedEventHandler value)
    {
        // Retries until no other thread has swapped the delegate between the read and the
        // compare-exchange, so concurrent subscribers never overwrite each other.
        DownloadProgressChangedEventHandler current = this.progressChanged;
        DownloadProgressChangedEventHandler previous;
        do
        {
            previous = current;
            DownloadProgressChangedEventHandler combined = (DownloadProgressChangedEventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<DownloadProgressChangedEventHandler>(ref this.progressChanged, combined, previous);
        }
        while (current != previous);
    }
    public void RemoveProgressChanged(DownloadProgressChangedEventHandler value)
    {
        // Same retry loop. Removing a handler that is not subscribed leaves the list unchanged.
        DownloadProgressChangedEventHandler current = this.progressChanged;
        DownloadProgressChangedEventHandler previous;
        do
        {
            previous = current;
            DownloadProgressChangedEventHandler reduced = (DownloadProgressChangedEventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<DownloadProgressChangedEventHandler>(ref this.progressChanged, reduced, previous);
        }
        while (current != previous);
    }
    public void AddDownloadCompleted(AsyncCompletedEventHandler value)
    {
        AsyncCompletedEventHandler current = this.downloadCompleted;
        AsyncCompletedEventHandler previous;
        do
        {
            previous = current;
            AsyncCompletedEventHandler combined = (AsyncCompletedEventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<AsyncCompletedEventHandler>(ref this.downloadCompleted, combined, previous);
        }
        while (current != previous);
    }
    public void RemoveDownloadCompleted(AsyncCompletedEventHandler value)
    {
        AsyncCompletedEventHandler current = this.downloadCompleted;
        AsyncCompletedEventHandler previous;
        do
        {
            previous = current;
            AsyncCompletedEventHandler reduced = (AsyncCompletedEventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<AsyncCompletedEventHandler>(ref this.downloadCompleted, reduced, previous);
        }
        while (current != previous);
    }
    public void AddFinished(EventHandler value)
    {
        EventHandler current = this.finished;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<EventHandler>(ref this.finished, combined, previous);
        }
        while (current != previous);
    }
    public void RemoveFinished(EventHandler value)
    {
        EventHandler current = this.finished;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<EventHandler>(ref this.finished, reduced, previous);
        }
        while (current != previous);
    }
    private string GetFilePath()
    {
        return this.filePath;
    }
    private void SetFilePath(string value)
    {
        this.filePath = value;
    }
    public void StartDownload(string url_file, string full_path)
    {
        // Removing first keeps exactly one subscription per handler even when this runs many
        // times. Delegate.Remove matches by target and method, so the fresh delegate instance
        // still finds the old one.
        this.client.DownloadFileCompleted -= new AsyncCompletedEventHandler(this.OnDownloadCompleted);
        this.client.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(this.OnProgressChanged);
        this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadCompleted);
        this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnProgressChanged);
        // Returns at once. Progress and the end arrive through the client's events.
        this.client.DownloadFileAsync(new Uri(url_file), full_path);
    }
    public void DownloadFile(string url_file, string full_path)
    {
        if (!this.IsCancelled)
        {
            this.client.DownloadFileCompleted -= new AsyncCompletedEventHandler(this.OnDownloadCompleted);
            this.client.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(this.OnProgressChanged);
            this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadCompleted);
            this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnProgressChanged);
            this.client.DownloadFile(new Uri(url_file), full_path);
            while (File.Exists(this.GetFilePath()))
            {
                Application.DoEvents();
            }
            // A cancel during the blocking transfer only skips the completion event. The file has
            // already been written.
            if (this.IsCancelled)
            {
                return;
            }
            if (this.downloadCompleted != null)
            {
                // Reports success with this object as sender and user state, not the client as
                // OnDownloadCompleted does.
                this.downloadCompleted(this, new AsyncCompletedEventArgs(null, false, this));
            }
        }
    }
    public void StartDownloadAll(List<string> urls, string target_folder)
    {
        // Runs the whole batch on a new thread, so every event it raises arrives off the UI
        // thread.
        new Thread(() => this.DownloadAll(urls, target_folder)).Start();
    }
    private void DownloadAll(List<string> urls, string target_folder)
    {
        foreach (string url in urls)
        {
            // Checked only between files, so the file in progress always finishes.
            if (this.IsCancelled)
            {
                break;
            }
            string file_name = url;
            try
            {
                // Saves under the URL's last segment, so two URLs ending in the same name write to
                // the same path.
                this.DownloadFile(file_name, Path.Combine(target_folder, Path.GetFileName(file_name)));
                Console.WriteLine(StringDecoder.DecodeString(-2004102009) + file_name);
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringDecoder.DecodeString(-2004101994) + file_name + StringDecoder.DecodeString(-2004101992) + ex.Message);
                // A failed URL gets one rewritten retry. A second failure is only logged, so one
                // bad entry never stops the batch.
                file_name = file_name.Replace(StringDecoder.DecodeString(-2004101969), StringDecoder.DecodeString(-2004101968));
                Console.WriteLine(StringDecoder.DecodeString(-2004102075) + file_name + StringDecoder.DecodeString(-2004101992) + ex.Message);
                try
                {
                    this.DownloadFile(file_name, Path.Combine(target_folder, Path.GetFileName(file_name)));
                }
                catch (Exception retryException)
                {
                    Console.WriteLine(StringDecoder.DecodeString(-2004102059) + file_name + StringDecoder.DecodeString(-2004101992) + retryException.Message);
                }
            }
        }
        // Finished fires only for an uncancelled batch, and with null event arguments.
        if (this.IsCancelled)
        {
            return;
        }
        if (this.finished != null)
        {
            this.finished(this, null);
        }
    }
    /// <summary>
    /// Only sets the flag. A transfer already running is not interrupted.
    /// </summary>
    public void Cancel()
    {
        this.IsCancelled = true;
    }
    protected void OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        if (this.progressChanged != null)
        {
            this.progressChanged(sender, e);
        }
    }
    protected void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
    {
        if (this.downloadCompleted != null)
        {
            this.downloadCompleted(sender, e);
        }
    }
}
