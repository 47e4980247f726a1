/*
 * A checkbox drawn as a flat, borderless button that shows state through images. Unchecked it
 * shows one image, and while pressed or under the mouse it shows a second. Checked it shows a
 * third, and when disabled a fourth. Check changes reach ChangeState on the UI thread through a
 * short-lived worker thread that calls Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public sealed class FlatToggleButton : CheckBox
{
    private IContainer components;
    public FlatToggleButton()
    {
        InitializeComponent();
        this.Appearance = Appearance.Button;
        this.FlatStyle = FlatStyle.Flat;
        this.FlatAppearance.BorderSize = 0;
        this.ImageAlign = ContentAlignment.MiddleLeft;
        this.Image = ImageResources.GetBitmap06();
        this.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.BackColor = Color.Transparent;
    }

    /// <summary>
    /// The image swap is sent back to the UI thread through Invoke. The worker blocks until
    /// ChangeState has run there. Without a handle (before it is created or after disposal) there
    /// is nothing to invoke on, so the swap runs at once.
    /// </summary>
    private void NormalChecked(object sender, EventArgs e)
    {
        if (!IsHandleCreated)
        {
            ChangeState();
            return;
        }
        // A new thread is started for every check change once the handle exists.
        Thread worker = new Thread(DoColoring);
        worker.Start();
    }

    private void DoColoring()
    {
        Invoke(new MethodInvoker(ChangeState));
    }

    /// <summary>
    /// Pointer images apply only while unchecked, so pressing or hovering never replaces the
    /// checked image.
    /// </summary>
    private void NormalCheckBoxMouseDown(object sender, MouseEventArgs e)
    {
        if (!Checked)
        {
            Image = ImageResources.GetBitmap05();
        }
    }

    private void NormalCheckBoxMouseLeave(object sender, EventArgs e)
    {
        if (!Checked)
        {
            Image = ImageResources.GetBitmap06();
        }
    }


    private void NormalCheckBoxMouseMove(object sender, MouseEventArgs e)
    {
        if (!Checked)
        {
            Image = ImageResources.GetBitmap05();
        }
    }

    private void NormalCheckBoxMouseHover(object sender, EventArgs e)
    {
        if (!Checked)
        {
            this.Image = ImageResources.GetBitmap05();
        }
    }

    /// <summary>
    /// Ignores Checked, so re-enabling a checked button shows the unchecked image until the next
    /// toggle.
    /// </summary>
    private void NormalCheckBoxEnabledChanged(object sender, EventArgs e)
    {
        if (!this.Enabled)
        {
            this.Image = ImageResources.GetBitmap04();
        }
        else
        {
            this.Image = ImageResources.GetBitmap06();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.CheckedChanged += new System.EventHandler(this.NormalChecked);
        this.EnabledChanged += new System.EventHandler(this.NormalCheckBoxEnabledChanged);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NormalCheckBoxMouseDown);
        this.MouseLeave += new System.EventHandler(this.NormalCheckBoxMouseLeave);
        this.MouseHover += new System.EventHandler(this.NormalCheckBoxMouseHover);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NormalCheckBoxMouseMove);
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Must run on the UI thread when the handle exists, because it sets Image directly.
    /// </summary>
    private void ChangeState()
    {
        if (Checked)
        {
            Image = ImageResources.GetBitmap02();
        }
        else
        {
            Image = ImageResources.GetBitmap06();
        }
    }
}
