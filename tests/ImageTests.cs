using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.WindowsAPICodePack.Taskbar;
using Xunit;

public class ImageTests
{
    private static readonly Color Grey = Color.FromArgb(46, 46, 46);

    private static bool Light(Image image, int x, int y)
    {
        // Red above 150 marks the light colour, since the bars are drawn in black and white.
        return ((Bitmap)image).GetPixel(x, y).R > 150;
    }

    [Fact]
    public void ResizeStretchesToTheGivenSize()
    {
        Image resized = ImageWriter.ResizeImage(new Bitmap(40, 10), 25, 30);
        Assert.Equal(new Size(25, 30), resized.Size);
    }

    [Fact]
    public void ProgressBarsFillAsTheirCommentsGive()
    {
        ProgressImageRenderer renderer = new ProgressImageRenderer();
        // Width 208 at 50 of 0..100 fills about 104 pixels: light at x=100, dark at x=108.
        Image bar = renderer.RenderProgressBar(208, 16, Color.Black, Color.White, 0, 100, 50, null);
        Assert.True(Light(bar, 100, 8));
        Assert.False(Light(bar, 108, 8));
        // Fills upward from the bottom. At 50% it is light at y=56 and y=100, dark at y=52 above
        // the half mark and at y=106 in the bottom margin.
        Image vertical = renderer.RenderVerticalProgressBar(16, 108, Color.Black, Color.White, 0, 100, 50, null);
        Assert.False(Light(vertical, 8, 52));
        Assert.True(Light(vertical, 8, 56));
        Assert.True(Light(vertical, 8, 100));
        Assert.False(Light(vertical, 8, 106));
        Image low = renderer.RenderVerticalProgressBar(16, 108, Color.Black, Color.White, 0, 100, 5, null);
        // Even at 5% the fill reaches y=101, just above the bottom margin.
        Assert.True(Light(low, 8, 101));
        Assert.False(Light(low, 8, 106));
        // 30 of 120 on a 106 wide bar fills about a quarter, roughly 26 pixels: light at 26, dark
        // at 32.
        Image ratio = renderer.RenderProgressBarByRatio(106, 16, Color.Black, Color.White, 120, 30, null);
        Assert.True(Light(ratio, 26, 8));
        Assert.False(Light(ratio, 32, 8));
    }

    [Fact]
    public void ThumbsAreClampedInsideTheBar()
    {
        ProgressImageRenderer renderer = new ProgressImageRenderer();
        // A value of 95 would push the 16 pixel thumb past the end, so it is clamped to y=84..99.
        Image bottom = renderer.RenderProgressBarWithThumb(20, 100, Color.Black, Color.White, 0, 100, 0, null, 95);
        Assert.True(Light(bottom, 1, 84));
        Assert.False(Light(bottom, 1, 82));
        // A value of 2 puts the thumb at the top: light at y=0, dark at y=17 past its 16 pixels.
        Image top = renderer.RenderProgressBarWithThumb(20, 100, Color.Black, Color.White, 0, 100, 0, null, 2);
        Assert.True(Light(top, 1, 0));
        Assert.False(Light(top, 1, 17));
        // A zero width still returns a 16 by 16 image, the size of the thumb.
        Assert.Equal(new Size(16, 16), renderer.RenderProgressBarWithThumb(0, 100, Color.Black, Color.White, 0, 100, 0, null, 2).Size);
        // The same clamping along x: the thumb ends at x=99, light at 84, dark at 82.
        Image right = renderer.RenderVerticalProgressBarWithThumb(100, 20, Color.Black, Color.White, 0, 100, 0, null, 95);
        Assert.True(Light(right, 84, 1));
        Assert.False(Light(right, 82, 1));
        Image tall = renderer.RenderVerticalProgressBarWithThumb(20, 108, Color.Black, Color.White, 0, 100, 50, null, 0);
        Assert.True(Light(tall, 8, 40));
        Assert.False(Light(tall, 8, 60));
    }

    [Fact]
    public void ToggleSwapsItsImageBeforeItHasAHandle()
    {
        using (FlatToggleButton toggle = new FlatToggleButton())
        {
            // Checked must swap the image even before a window handle exists.
            Image uncheckedImage = toggle.Image;
            toggle.Checked = true;
            Assert.NotSame(uncheckedImage, toggle.Image);
        }
    }

    [Fact]
    public void TextAndColorBlockImages()
    {
        TaskbarImageHelper helper = new TaskbarImageHelper();
        Image plain = helper.CreateTextImage(new Size(40, 120), "Label", 10f, "DejaVu Sans", new Point(0, 0), Color.Black);
        Image padded = helper.CreateTextImage(new Size(40, 120), "Label", 10f, "DejaVu Sans", new Point(5, 5), Color.Black);
        // The offset pads both sides, so (5,5) adds 10 to the width and the height.
        Assert.Equal(new Size(plain.Width + 10, plain.Height + 10), padded.Size);
        Assert.True(plain.Width > 4 && plain.Height > 4);

        List<TaskbarImageHelper.ColorBlock> blocks = new List<TaskbarImageHelper.ColorBlock>
        {
            new TaskbarImageHelper.ColorBlock(Color.Red, new Size(10, 10), new Point(0, 0)),
            new TaskbarImageHelper.ColorBlock(Color.Blue, new Size(10, 10), new Point(5, 5))
        };
        // Blocks are drawn in list order. Blue covers red where they overlap at (7,7), (2,2) is
        // red only, and (17,2) shows the background.
        Bitmap blockImage = (Bitmap)helper.CreateColorBlockImage(new Size(20, 20), Color.White, blocks);
        Assert.Equal(Color.Red.ToArgb(), blockImage.GetPixel(2, 2).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), blockImage.GetPixel(7, 7).ToArgb());
        Assert.Equal(Color.White.ToArgb(), blockImage.GetPixel(17, 2).ToArgb());
        Bitmap overlay = new Bitmap(3, 3);
        overlay.SetPixel(2, 2, Color.Lime);
        // The overlay is drawn last from the origin, so its lime pixel at (2,2) covers the red
        // block.
        Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)helper.DrawColorBlocksOverlay(new Size(20, 20), Color.White, blocks, overlay)).GetPixel(2, 2).ToArgb());
    }

    [Fact]
    public void StripesHatchLabelledAndPinkFrame()
    {
        TaskbarImageHelper helper = new TaskbarImageHelper();
        Bitmap stripes = (Bitmap)helper.CreateStripedImage(new Size(90, 30), 46);
        Assert.Equal(Color.White.ToArgb(), stripes.GetPixel(45, 15).ToArgb());
        Assert.Equal(Grey.ToArgb(), stripes.GetPixel(45, 14).ToArgb());
        Assert.Equal(Grey.ToArgb(), stripes.GetPixel(46, 29).ToArgb());
        Assert.Equal(Grey.ToArgb(), stripes.GetPixel(48, 29).ToArgb());

        Bitmap hatch = (Bitmap)helper.CreateHatchImage(new Size(8, 8), HatchStyle.Cross);
        for (int x = 0; x < 8; x++)
        {
            // The cross hatch alternates two shades, so the diagonal holds only red 36 or 62.
            Assert.Contains(hatch.GetPixel(x, x).R, new byte[] { 36, 62 });
        }

        Bitmap labelled = (Bitmap)helper.CreateLabeledImage(new Size(30, 24), "Go");
        // The red channel steps 77, 37, 46 from the corner inward.
        Assert.Equal(new byte[] { 77, 37, 46 }, new[] { labelled.GetPixel(0, 0).R, labelled.GetPixel(1, 1).R, labelled.GetPixel(2, 2).R });
        // A zero width returns null rather than throwing, even with a null label.
        Assert.Null(helper.CreateLabeledImage(new Size(0, 24), null));

        Bitmap pink = (Bitmap)helper.CreatePinkFrameImage(new Size(6, 6));
        Assert.Equal(Color.FromArgb(207, 101, 168).ToArgb(), pink.GetPixel(0, 0).ToArgb());
        Assert.Equal(Color.FromArgb(207, 101, 168).ToArgb(), pink.GetPixel(3, 3).ToArgb());
        // A negative width returns null as well.
        Assert.Null(helper.CreatePinkFrameImage(new Size(-1, 6)));
    }

    [Fact]
    public void GradientStylesAndTheirMissingCases()
    {
        TaskbarImageHelper helper = new TaskbarImageHelper();
        Bitmap icon = new Bitmap(2, 2);
        icon.SetPixel(0, 0, Color.Lime);
        Bitmap blue = (Bitmap)helper.CreateGradientImage(new Size(20, 20), ButtonStyle.BlueOnly, null);
        // BlueOnly leaves the corner black and makes the centre bluer than it is red.
        Assert.Equal(Color.Black.ToArgb(), blue.GetPixel(0, 0).ToArgb());
        Assert.True(blue.GetPixel(10, 10).B > blue.GetPixel(10, 10).R);
        Bitmap grey = (Bitmap)helper.CreateGradientImage(new Size(20, 20), ButtonStyle.Default, null);
        // The default style is grey: red equals blue at the centre.
        Assert.Equal(grey.GetPixel(10, 10).R, grey.GetPixel(10, 10).B);
        // An undefined style draws no gradient, so the centre stays black.
        Assert.Equal(Color.Black.ToArgb(), ((Bitmap)helper.CreateGradientImage(new Size(20, 20), (ButtonStyle)9, null)).GetPixel(10, 10).ToArgb());

        Bitmap withIcon = (Bitmap)helper.CreateGradientImageWithOverlay(new Size(20, 20), ButtonStyle.BlueOnly, icon, new Point(5, 5), null);
        // With an overlay, BlueOnly leaves the centre black and draws the icon at (5,5).
        Assert.Equal(Color.Black.ToArgb(), withIcon.GetPixel(10, 10).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), withIcon.GetPixel(5, 5).ToArgb());
        Assert.True(((Bitmap)helper.CreateGradientImageWithOverlay(new Size(20, 20), ButtonStyle.BlueFull, icon, new Point(5, 5), null)).GetPixel(10, 10).B > 60);

        Bitmap accent = (Bitmap)helper.CreateAccentImage(new Size(20, 20), ButtonStyle.BlueFull, icon, new Point(5, 5), null);
        Assert.Equal(Color.FromArgb(187, 69, 144).ToArgb(), accent.GetPixel(0, 0).ToArgb());
        // A BlueOnly accent leaves the centre fully transparent.
        Assert.Equal(0, ((Bitmap)helper.CreateAccentImage(new Size(20, 20), ButtonStyle.BlueOnly, icon, new Point(5, 5), null)).GetPixel(10, 10).A);
        Bitmap labelled = (Bitmap)helper.CreateAccentImage(new Size(40, 24), ButtonStyle.Default, icon, new Point(-5, -5), "Go");
        // Some pixel has green above 150, so the label is drawn even with a negative icon offset.
        Assert.Contains(Pixels(labelled), argb => Color.FromArgb(argb).G > 150);
    }

    private static List<int> Pixels(Bitmap bitmap)
    {
        List<int> pixels = new List<int>();
        for (int x = 0; x < bitmap.Width; x++)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                pixels.Add(bitmap.GetPixel(x, y).ToArgb());
            }
        }
        return pixels;
    }

    [Fact]
    public void TaskbarProgressOverlayClearAndOneShotTimer()
    {
        TaskbarManager taskbar = TaskbarManager.Instance;
        TaskbarImageHelper.SetTaskbarProgress(3, 10, TaskbarProgressBarState.Normal);
        // Progress and state are kept on the shared TaskbarManager, so they are read back from
        // there.
        Assert.Equal(new object[] { 3, 10, TaskbarProgressBarState.Normal }, new object[] { taskbar.CurrentValue, taskbar.MaximumValue, taskbar.State });
        Icon icon = SystemIcons.Information;
        TaskbarImageHelper.SetTaskbarOverlay(icon);
        Assert.Same(icon, taskbar.OverlayIcon);
        TaskbarImageHelper.ClearTaskbarState();
        Assert.Null(taskbar.OverlayIcon);
        // Clearing sets 100 of 100 with NoProgress and removes the overlay.
        Assert.Equal(new object[] { 100, 100, TaskbarProgressBarState.NoProgress }, new object[] { taskbar.CurrentValue, taskbar.MaximumValue, taskbar.State });

        TaskbarImageHelper.SetTaskbarProgress(7, 10, TaskbarProgressBarState.Paused);
        TaskbarImageHelper.SetTaskbarOverlay(icon);
        // One shot: after 50 ms the timer clears the progress and overlay, then disables itself.
        TaskbarImageHelper.StartProgressTimer(50);
        Reach.PumpUntil(() => taskbar.State == TaskbarProgressBarState.NoProgress, 5);
        Assert.Null(taskbar.OverlayIcon);
        Assert.False(Reach.Get<System.Windows.Forms.Timer>(typeof(TaskbarImageHelper), "progressTimer").Enabled);
    }
}
