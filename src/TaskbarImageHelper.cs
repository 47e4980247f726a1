/*
 * Drives the Windows taskbar button through the Windows API Code Pack (progress value, progress
 * state and overlay icon) and builds small GDI+ bitmaps used as button faces, vertical text strips
 * and fills. Every taskbar call is skipped unless the OS major version is at least 6.
 * StartProgressTimer arms a shared static WinForms Timer whose first tick clears the overlay and
 * progress and then disables the timer, so a progress display resets itself after the given
 * interval. Each image builder creates a new Bitmap that the caller owns, fills a background, then
 * layers borders, gradients, labels or icons on top in drawing order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Security.Cryptography;

using Microsoft.WindowsAPICodePack.Taskbar;

public sealed partial class TaskbarImageHelper
{
    
    /// <summary>
    /// Shared by all callers: StartProgressTimer sets its interval and enables it, and
    /// OnProgressTimerTick disables it after one tick.
    /// </summary>
    static Timer progressTimer = new Timer();
    public static void SetTaskbarProgress(int currentValue, int maximumValue, TaskbarProgressBarState state)
    {
        
        // On OS major versions below 6 the call does nothing.
        if (Environment.OSVersion.Version.Major >= 6)
        {
            var taskbar = TaskbarManager.Instance;
            
            // Taskbar failures are logged through ErrorLogger instead of being passed on to the
            // caller.
            try {
                taskbar.SetProgressValue(currentValue, maximumValue);
                taskbar.SetProgressState(state);
            }
            catch (Exception ex) { ErrorLogger.LogException(ex, StringDecoder.DecodeString(-2004101942)); }
        }
    }

    /// <summary>
    /// Unlike SetTaskbarProgress, this has no exception handling; the overlay's accessibility text
    /// is always empty.
    /// </summary>
    public static void SetTaskbarOverlay(Icon icon)
    {
        if (Environment.OSVersion.Version.Major >= 6)
        {
            var taskbar = TaskbarManager.Instance;
            taskbar.SetOverlayIcon(icon, string.Empty);
        }
    }

    public static void ClearTaskbarState()
    {
        if (Environment.OSVersion.Version.Major >= 6)
        {
            var taskbar = TaskbarManager.Instance;
            taskbar.SetOverlayIcon(null, string.Empty);
            // 100 of 100 with NoProgress is the same reset that OnProgressTimerTick performs.
            SetTaskbarProgress(100, 100, TaskbarProgressBarState.NoProgress);
        }
    }

    public static void StartProgressTimer(int interval)
    {
        progressTimer.Interval = interval;
        // Removing the handler before adding it keeps exactly one handler attached, even when
        // StartProgressTimer is called repeatedly, so a single tick never runs the reset twice.
        progressTimer.Tick -= OnProgressTimerTick;
        progressTimer.Tick += OnProgressTimerTick;
        progressTimer.Enabled = true;
    }
    static void OnProgressTimerTick(object sender, EventArgs e)
    {
        if (Environment.OSVersion.Version.Major >= 6)
        {
            var taskbar = TaskbarManager.Instance;
            taskbar.SetOverlayIcon(null, string.Empty);
            SetTaskbarProgress(100, 100, TaskbarProgressBarState.NoProgress);
        }
        // The timer is disabled even on older OS versions, so each StartProgressTimer call
        // produces at most one tick.
        progressTimer.Enabled = false;
    }

    /// <summary>
    /// Draws the text top to bottom (DirectionVertical) in light grey onto a size-sized bitmap over
    /// backColor, measures the bounds of the whole string, and sizes the result to those bounds
    /// plus padding on each side plus 4 pixels. For example, bounds of 20 by 90 with padding (3,5)
    /// give a 30 by 104 result. The whole text bitmap is then copied in at the padding offset, so
    /// anything beyond the result's edges is cut off.
    /// </summary>
    public Image CreateTextImage(Size size, string text, float fontSize, string fontName, Point padding, Color backColor)
    {
        Bitmap textBitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(textBitmap))
        {
            SolidBrush brush = new SolidBrush(backColor);
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

            Font font = new Font(fontName, fontSize);

            // A single range covering the entire string, so regions[0] holds the bounds of all the
            // text.
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            StringFormat format = new StringFormat();

            RectangleF layout = new RectangleF(0, 0, size.Width, size.Height);

            format.FormatFlags = StringFormatFlags.DirectionVertical;
            format.SetMeasurableCharacterRanges(ranges);

            graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(224, 224, 224)), 0f, 0f, format);

            Region[] regions = graphics.MeasureCharacterRanges(text, font, layout, format);
            RectangleF bounds = regions[0].GetBounds(graphics);

            Bitmap result = new Bitmap(Rectangle.Round(bounds).Width + padding.X * 2 + 4, Rectangle.Round(bounds).Height + padding.Y * 2 + 4);

            using (var resultGraphics = Graphics.FromImage(result)) {
                brush = new SolidBrush(backColor);

                resultGraphics.FillRectangle(brush, 0, 0, result.Width, result.Height);
                resultGraphics.DrawImage(textBitmap, padding.X, padding.Y, textBitmap.Width, textBitmap.Height);
            }

            return result;
        }
    }

    /// <summary>
    /// Fills backColor, then fills each block's rectangle in list order, so a later block paints
    /// over an earlier one where they overlap; an empty list yields a plain backColor bitmap.
    /// </summary>
    public Image CreateColorBlockImage(Size size, Color backColor, List<ColorBlock> blocks)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            SolidBrush brush = new SolidBrush(backColor);
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

            foreach (ColorBlock block in blocks)
            {
                // Each previous brush is disposed before it is replaced, and the last one is
                // disposed after the loop.
                brush.Dispose();
                brush = new SolidBrush(block.GetColor());
                graphics.FillRectangle(brush, block.GetLocation().X, block.GetLocation().Y, block.GetSize().Width, block.GetSize().Height);
            }
            brush.Dispose();
            return bitmap;
        }
    }

    /// <summary>
    /// Builds the same picture as CreateColorBlockImage, then draws overlay at the origin at its
    /// own size on top of the blocks; any part of overlay that extends beyond size is clipped.
    /// </summary>
    public Image DrawColorBlocksOverlay(Size size, Color backColor, List<ColorBlock> blocks, Bitmap overlay)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            SolidBrush brush = new SolidBrush(backColor);
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

            foreach (ColorBlock block in blocks)
            {
                brush.Dispose();
                brush = new SolidBrush(block.GetColor());
                graphics.FillRectangle(brush, block.GetLocation().X, block.GetLocation().Y, block.GetSize().Width, block.GetSize().Height);
            }
            brush.Dispose();

            graphics.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
            return bitmap;
        }
    }

    /// <summary>
    /// On a dark grey fill, draws 1-pixel white bars every 3 pixels from x = 0 up to but not
    /// including fillWidth, each rising from the bottom edge with a height proportional to x
    /// divided by the width, which forms a ramp. For example, with size 90 by 30 the bar at x = 45
    /// is (45/90)*30 = 15 pixels tall and starts at y = 15. The first bar, at x = 0, has height 0.
    /// </summary>
    public Image CreateStripedImage(Size size, int fillWidth)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            SolidBrush brush = new SolidBrush(Color.FromArgb(46, 46, 46));
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

            for (int x = 0; x < fillWidth; x += 3) {
                var stripeHeight = (int)(((float)x / size.Width) * size.Height);
                brush.Dispose();
                brush = new SolidBrush(Color.White);
                graphics.FillRectangle(brush, x, size.Height - stripeHeight, 1, stripeHeight);
            }
            brush.Dispose();
            return bitmap;
        }
    }

    /// <summary>
    /// Fills the whole bitmap with a two-tone dark hatch in the given style.
    /// </summary>
    public Image CreateHatchImage(Size size, HatchStyle style)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            var brush = new HatchBrush(style, Color.FromArgb(36, 36, 36), Color.FromArgb(62, 62, 62));
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);
            brush.Dispose();
        }
        return bitmap;
    }

    /// <summary>
    /// Three nested fills produce a 1-pixel mid-grey outer border, a 1-pixel dark ring, and the
    /// inner face starting at (2,2). Any exception is logged, and the method returns the bitmap
    /// built so far, or null if the Bitmap constructor itself failed.
    /// </summary>
    public Image CreateLabeledImage(Size size, string label)
    {
        Bitmap bitmap = null;

        try {
            bitmap = new Bitmap(size.Width, size.Height);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
                SolidBrush brush = new SolidBrush(Color.FromArgb(77, 77, 77));
                graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);
                brush = new SolidBrush(Color.FromArgb(37, 37, 37));
                graphics.FillRectangle(brush, 1, 1, size.Width - 2, size.Height - 2);
                brush = new SolidBrush(Color.FromArgb(46, 46, 46));
                graphics.FillRectangle(brush, 2, 2, size.Width - 4, size.Height - 4);

                if (!String.IsNullOrEmpty(label)) {
                    // The family name comes from StringDecoder; the other labelled builders use
                    // the same family at 8.25 points.
                    FontFamily family = new FontFamily(StringDecoder.DecodeString(-2004105524));

                    Font font = new Font(family, 8.25f, FontStyle.Regular);
                    // The label's top is half the height, computed with integer division, minus
                    // the font size. For example, a height of 24 or 25 gives 12 - 8.25 = 3.75.
                    graphics.DrawString(label, font, new SolidBrush(Color.FromArgb(224, 224, 224)), 5f, size.Height / 2 - font.Size);
                    font.Dispose();
                    family.Dispose();
                }
            }
        }
        catch (Exception ex) { ErrorLogger.LogException(ex, StringDecoder.DecodeString(-2004101898)); }
        return bitmap;
    }

    /// <summary>
    /// Uses the same three-step layering as CreateLabeledImage, but all three fills share one pink,
    /// so the result is a solid pink rectangle. Errors are logged, and the partial bitmap or null
    /// is returned.
    /// </summary>
    public Image CreatePinkFrameImage(Size size)
    {
        Bitmap bitmap = null;
        
        try {
            bitmap = new Bitmap(size.Width, size.Height);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
                SolidBrush brush = new SolidBrush(Color.FromArgb(207, 101, 168));
                graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);
                brush = new SolidBrush(Color.FromArgb(207, 101, 168));
                graphics.FillRectangle(brush, 1, 1, size.Width - 2, size.Height - 2);
                brush = new SolidBrush(Color.FromArgb(207, 101, 168));
                graphics.FillRectangle(brush, 2, 2, size.Width - 4, size.Height - 4);
            } 
        }
        catch (Exception ex) { ErrorLogger.LogException(ex, StringDecoder.DecodeString(-2004101898)); }
        return bitmap;
    }

    /// <summary>
    /// After a black fill, each style paints two vertical gradients, the first inset by 1 pixel and
    /// the second by 2, which leaves a 1-pixel black border and a 1-pixel lighter ring around the
    /// face. Because each gradient spans the full bitmap rectangle, the inset fills show the
    /// matching part of the ramp. A style that matches none of the cases leaves the bitmap black.
    /// </summary>
    public Image CreateGradientImage(Size size, ButtonStyle style, string label)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            SolidBrush brush = new SolidBrush(Color.Black);
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);
            switch (style)
            {
                case ButtonStyle.Default:
                    Rectangle area = new Rectangle(0, 0, size.Width, size.Height);
                    LinearGradientBrush gradient = new LinearGradientBrush(area, Color.FromArgb(106, 106, 106), Color.FromArgb(76, 76, 76), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(87, 87, 87), Color.FromArgb(70, 70, 70), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
                case ButtonStyle.BlueFull:

                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(58, 73, 91), Color.FromArgb(51, 66, 84), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(49, 66, 85), Color.FromArgb(47, 58, 78), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
                case ButtonStyle.BlueOnly:

                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(58, 73, 91), Color.FromArgb(51, 66, 84), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(44, 61, 80), Color.FromArgb(42, 53, 73), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
            }

            if (!String.IsNullOrEmpty(label)) {
                FontFamily family = new FontFamily(StringDecoder.DecodeString(-2004105524));

                Font font = new Font(family, 8.25f, FontStyle.Regular);
                // The label is drawn twice, first a dark copy one pixel lower and then WhiteSmoke
                // on top, which gives a drop shadow.
                graphics.DrawString(label, font, new SolidBrush(Color.FromArgb(50, 50, 50)), new PointF(5, size.Height / 2 - font.Size + 1));
                graphics.DrawString(label, font, Brushes.WhiteSmoke, new PointF(5, size.Height / 2 - font.Size));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// Builds the same picture as CreateGradientImage, except that only Default and BlueFull are
    /// matched, so any other style leaves the black fill. The icon is drawn last, at iconLocation
    /// and at its own size, so it sits above the label.
    /// </summary>
    public Image CreateGradientImageWithOverlay(Size size, ButtonStyle style, Image icon, Point iconLocation, string label)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            SolidBrush brush = new SolidBrush(Color.Black);
            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);
            switch (style)
            {
                case ButtonStyle.Default:
                    Rectangle area = new Rectangle(0, 0, size.Width, size.Height);
                    LinearGradientBrush gradient = new LinearGradientBrush(area, Color.FromArgb(106, 106, 106), Color.FromArgb(76, 76, 76), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(87, 87, 87), Color.FromArgb(70, 70, 70), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
                case ButtonStyle.BlueFull:

                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(58, 73, 91), Color.FromArgb(51, 66, 84), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(49, 66, 85), Color.FromArgb(47, 58, 78), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
            }

            if (!String.IsNullOrEmpty(label)) {
                FontFamily family = new FontFamily(StringDecoder.DecodeString(-2004105524));

                Font font = new Font(family, 8.25f, FontStyle.Regular);
                graphics.DrawString(label, font, new SolidBrush(Color.FromArgb(50, 50, 50)), new PointF(5, size.Height / 2 - font.Size + 1));
                graphics.DrawString(label, font, Brushes.WhiteSmoke, new PointF(5, size.Height / 2 - font.Size));
            }
            graphics.DrawImage(icon, iconLocation.X, iconLocation.Y, icon.Width, icon.Height);
        }
        return bitmap;
    }

    /// <summary>
    /// There is no base fill outside the switch. Default paints pink and BlueFull a darker pink,
    /// and each gradient has equal end colours, so every layer is flat. Any other style leaves the
    /// new bitmap's initial transparent pixels. The label is drawn without a shadow, and the icon
    /// is drawn last at its own size.
    /// </summary>
    public Image CreateAccentImage(Size size, ButtonStyle style, Image icon, Point iconLocation, string label)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, size.Width, size.Height);
            switch (style)
            {
                case ButtonStyle.Default:
                    SolidBrush brush = new SolidBrush(Color.FromArgb(207, 101, 168));
                    graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

                    Rectangle area = new Rectangle(0, 0, size.Width, size.Height);
                    LinearGradientBrush gradient = new LinearGradientBrush(area, Color.FromArgb(207, 101, 168), Color.FromArgb(207, 101, 168), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(207, 101, 168), Color.FromArgb(207, 101, 168), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
                case ButtonStyle.BlueFull:

                    brush = new SolidBrush(Color.FromArgb(187, 69, 144));
                    graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(187, 69, 144), Color.FromArgb(187, 69, 144), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 1, 1, size.Width - 2, size.Height - 2);
                    area = new Rectangle(0, 0, size.Width, size.Height);
                    gradient = new LinearGradientBrush(area, Color.FromArgb(187, 69, 144), Color.FromArgb(187, 69, 144), LinearGradientMode.Vertical);
                    graphics.FillRectangle(gradient, 2, 2, size.Width - 4, size.Height - 4);
                    break;
            }

            if (!String.IsNullOrEmpty(label)) {
                FontFamily family = new FontFamily(StringDecoder.DecodeString(-2004105524));

                Font font = new Font(family, 8.25f, FontStyle.Regular);
                graphics.DrawString(label, font, Brushes.WhiteSmoke, new PointF(5, size.Height / 2 - font.Size));
            }
            graphics.DrawImage(icon, iconLocation.X, iconLocation.Y, icon.Width, icon.Height);
        }
        return bitmap;
    }
    
    public sealed partial class ColorBlock
    {
        /// <summary>
        /// Holds one rectangle for CreateColorBlockImage and DrawColorBlocksOverlay; the
        /// constructor stores the colour, size and top-left location exactly as given.
        /// </summary>
        Color color;
        Size size;
        Point location;

        public ColorBlock(Color color, Size size, Point location)
        {
            this.color = color;
            this.size = size;
            this.location = location;
        }
    }
}
