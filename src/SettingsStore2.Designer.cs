using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public sealed partial class SettingsStore2 : UserControl
{
	private EventHandler<ValueEventArgs<string>> searchEntered;

	private TextBox url_navigator;

	private Label lbl_url_navigator;

	private Panel navPanel;

	private Label lbl_download_tranings;

	private PictureBox lockButton;

	private IContainer components = null;

	public void AddSearchHandler(EventHandler<ValueEventArgs<string>> handler)
	{
		EventHandler<ValueEventArgs<string>> current = this.searchEntered;
		EventHandler<ValueEventArgs<string>> previous;
		do
		{
			previous = current;
			EventHandler<ValueEventArgs<string>> combined = (EventHandler<ValueEventArgs<string>>)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref this.searchEntered, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveSearchHandler(EventHandler<ValueEventArgs<string>> handler)
	{
		EventHandler<ValueEventArgs<string>> current = this.searchEntered;
		EventHandler<ValueEventArgs<string>> previous;
		do
		{
			previous = current;
			EventHandler<ValueEventArgs<string>> remaining = (EventHandler<ValueEventArgs<string>>)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref this.searchEntered, remaining, previous);
		}
		while (current != previous);
	}

	public void SetIconHidden(bool hidden)
	{
		if (hidden)
		{
			this.lockButton.Image = null;
		}
		else
		{
			this.lockButton.Image = ImageResources.GetBitmap09();
		}
	}

	private void url_navigator_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			if (this.searchEntered != null && !string.IsNullOrEmpty(this.url_navigator.Text.Trim()))
			{
				this.searchEntered(this, new ValueEventArgs<string>(this.url_navigator.Text));
			}
		}
	}

	public void ApplyLabelTexts()
	{
		this.lbl_download_tranings.Text = CaptionTexts.Lines[0];
		this.lbl_url_navigator.Text = CaptionTexts.Lines[1];
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.url_navigator = new TextBox();
		this.lbl_url_navigator = new Label();
		this.navPanel = new Panel();
		this.lockButton = new PictureBox();
		this.lbl_download_tranings = new Label();
		this.navPanel.SuspendLayout();
		((ISupportInitialize)(this.lockButton)).BeginInit();
		this.SuspendLayout();
		// 
		// url_navigator
		// 
		this.url_navigator.BackColor = Color.FromArgb(240, 240, 240);
		this.url_navigator.BorderStyle = BorderStyle.None;
		this.url_navigator.Font = new Font(StringDecoder.DecodeString(-2004106585), 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.url_navigator.ForeColor = Color.DimGray;
		this.url_navigator.Location = new Point(8, 6);
		this.url_navigator.Margin = new Padding(3, 0, 3, 3);
		this.url_navigator.Name = StringDecoder.DecodeString(-2004102356);
		this.url_navigator.Size = new Size(218, 20);
		this.url_navigator.TabIndex = 0;
		this.url_navigator.KeyUp += new KeyEventHandler(this.url_navigator_KeyUp);
		// 
		// lbl_url_navigator
		// 
		this.lbl_url_navigator.BackColor = Color.FromArgb(240, 240, 240);
		this.lbl_url_navigator.Font = new Font(StringDecoder.DecodeString(-2004104783), 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
		this.lbl_url_navigator.ForeColor = Color.FromArgb(64, 110, 148);
		this.lbl_url_navigator.Location = new Point(6, 35);
		this.lbl_url_navigator.Margin = new Padding(6, 0, 1, 0);
		this.lbl_url_navigator.Name = StringDecoder.DecodeString(-2004102342);
		this.lbl_url_navigator.Size = new Size(105, 31);
		this.lbl_url_navigator.TabIndex = 1;
		this.lbl_url_navigator.Text = StringDecoder.DecodeString(-2004102968);
		this.lbl_url_navigator.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// navPanel
		// 
		this.navPanel.AutoSize = true;
		this.navPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.navPanel.BackColor = Color.FromArgb(240, 240, 240);
		this.navPanel.Controls.Add(this.lockButton);
		this.navPanel.Controls.Add(this.url_navigator);
		this.navPanel.Location = new Point(112, 35);
		this.navPanel.Margin = new Padding(0, 6, 6, 6);
		this.navPanel.Name = StringDecoder.DecodeString(-2004102949);
		this.navPanel.Padding = new Padding(5, 0, 5, 2);
		this.navPanel.Size = new Size(256, 31);
		this.navPanel.TabIndex = 2;
		// 
		// lockButton
		// 
		this.lockButton.BackColor = Color.Transparent;
		this.lockButton.Location = new Point(232, 8);
		this.lockButton.Name = StringDecoder.DecodeString(-2004106615);
		this.lockButton.Size = new Size(16, 16);
		this.lockButton.SizeMode = PictureBoxSizeMode.StretchImage;
		this.lockButton.TabIndex = 1;
		this.lockButton.TabStop = false;
		// 
		// lbl_download_tranings
		// 
		this.lbl_download_tranings.BackColor = Color.FromArgb(224, 224, 224);
		this.lbl_download_tranings.Font = new Font(StringDecoder.DecodeString(-2004104783), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
		this.lbl_download_tranings.ForeColor = Color.FromArgb(64, 64, 64);
		this.lbl_download_tranings.Location = new Point(6, 6);
		this.lbl_download_tranings.Margin = new Padding(6);
		this.lbl_download_tranings.Name = StringDecoder.DecodeString(-2004103321);
		this.lbl_download_tranings.Padding = new Padding(5, 3, 5, 5);
		this.lbl_download_tranings.Size = new Size(362, 23);
		this.lbl_download_tranings.TabIndex = 3;
		this.lbl_download_tranings.Text = StringDecoder.DecodeString(-2004102923);
		// 
		// SettingsStore2
		// 
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.White;
		this.Controls.Add(this.lbl_download_tranings);
		this.Controls.Add(this.navPanel);
		this.Controls.Add(this.lbl_url_navigator);
		this.Name = StringDecoder.DecodeString(-2004102999);
		this.Size = new Size(374, 72);
		this.navPanel.ResumeLayout(false);
		this.navPanel.PerformLayout();
		((ISupportInitialize)(this.lockButton)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
