/*
 * Draws progress bars into new bitmaps of the requested size. Each method first paints a layered
 * frame: the whole area in the border color, then two darker rectangles inset by one and two
 * pixels, leaving an outer ring in the border color and an inner ring in the first shade. A bitmap
 * resource is then stretched over the filled part, sized from value as a percent of the inner area
 * or as a ratio to maximum, an optional thumb is placed, and any overlay is drawn last from the
 * top-left corner so it covers everything beneath.
 */
using System;
using System.Drawing;

public sealed class ProgressImageRenderer
{
    public ProgressImageRenderer()
    {
    }

    public Image RenderProgressBar(int width, int height, Color borderColor, Color foreColor, int minimum, int maximum, int value, Image overlay)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, width, height);
            SolidBrush brush = new SolidBrush(borderColor);
            graphics.DrawRectangle(Pens.Red, 0, 0, 50, 16);
            graphics.FillRectangle(brush, 0, 0, width, height);
            brush.Color = Color.FromArgb(37, 37, 37);
            graphics.FillRectangle(brush, 1, 1, width - 2, height - 2);
            brush.Color = Color.FromArgb(46, 46, 46);
            graphics.FillRectangle(brush, 2, 2, width - 4, height - 4);
            brush.Dispose();

            // value is treated as a percent of the inner width, which leaves a four-pixel margin
            // on each side; width 108 and value 25 give 25 pixels, and integer division truncates,
            // so width 58 and value 33 give 16.
            int fillWidth = value * (width - 8) / 100;
            graphics.DrawImage(ImageResources.GetBitmap26(), 4, 4, fillWidth, height - 8);

            // The overlay is not scaled, so one larger than the bitmap is cropped and a smaller
            // one covers only the top-left part.
            if (overlay != null)
            {
                graphics.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
            }
        }
        return bitmap;
    }

    public Image RenderVerticalProgressBar(int width, int height, Color borderColor, Color foreColor, int minimum, int maximum, int value, Image overlay)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, width, height);
            SolidBrush brush = new SolidBrush(borderColor);
            graphics.DrawRectangle(Pens.Red, 0, 0, 50, 16);
            graphics.FillRectangle(brush, 0, 0, width, height);
            brush.Color = Color.FromArgb(37, 37, 37);
            graphics.FillRectangle(brush, 1, 1, width - 2, height - 2);
            brush.Color = Color.FromArgb(46, 46, 46);
            graphics.FillRectangle(brush, 2, 2, width - 4, height - 4);
            brush.Dispose();

            // The fill grows upward and its bottom always stays at height - 4. Example: height 108
            // and value 50 give fillHeight 50 and top 108 - 4 - 50 = 54, so the bottom is at 104.
            int fillHeight = value * (height - 8) / 100;
            graphics.DrawImage(ImageResources.GetBitmap27(), 4, height - 4 - fillHeight, width - 8, fillHeight);

            if (overlay != null)
            {
                graphics.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
            }
        }
        return bitmap;
    }

    public Image RenderProgressBarByRatio(int width, int height, Color borderColor, Color foreColor, double maximum, double value, Image overlay)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, width, height);
            SolidBrush brush = new SolidBrush(borderColor);
            graphics.DrawRectangle(Pens.Red, 0, 0, 50, 16);
            graphics.FillRectangle(brush, 0, 0, width, height);
            brush.Color = Color.FromArgb(37, 37, 37);
            graphics.FillRectangle(brush, 1, 1, width - 2, height - 2);
            brush.Color = Color.FromArgb(46, 46, 46);
            graphics.FillRectangle(brush, 2, 2, width - 4, height - 4);
            brush.Dispose();

            // Here the fill is the ratio value / maximum of width - 6, truncated toward zero:
            // width 106, maximum 200 and value 50 give 25 pixels.
            int fillWidth = (int)(value / maximum * (width - 6));
            graphics.DrawImage(ImageResources.GetBitmap27(), 4, 4, fillWidth, height - 8);

            if (overlay != null)
            {
                graphics.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
            }
        }
        return bitmap;
    }

    public Image RenderProgressBarWithThumb(int width, int height, Color borderColor, Color foreColor, int minimum, int maximum, int value, Image overlay, int thumbPosition)
    {
        Image thumb = ImageResources.GetBitmap29();
        // If anything in the drawing throws, the catch hands back the thumb resource itself
        // instead of a bar.
        try
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(bitmap, 0, 0, width, height);
                SolidBrush brush = new SolidBrush(borderColor);
                graphics.DrawRectangle(Pens.Red, 0, 0, 50, 16);
                graphics.FillRectangle(brush, 0, 0, width, height);
                // This variant and the next use lighter inner shades (48 and 54) than the plain
                // bars (37 and 46).
                brush.Color = Color.FromArgb(48, 48, 48);
                graphics.FillRectangle(brush, 1, 1, width - 2, height - 2);
                brush.Color = Color.FromArgb(54, 54, 54);
                graphics.FillRectangle(brush, 2, 2, width - 4, height - 4);
                brush.Dispose();

                int fillWidth = value * (width - 8) / 100;
                // The same thumb resource is stretched to draw the fill as well.
                graphics.DrawImage(thumb, 4, 4, fillWidth, height - 8);

                // Centres the thumb vertically on thumbPosition and clamps it inside the bitmap:
                // with height 100 and a 20-pixel thumb, position 50 gives top 40, 5 gives 0, and
                // 95 (at least 90) gives 80.
                int thumbTop = thumbPosition - thumb.Height / 2;
                if (thumbTop < 0)
                {
                    thumbTop = 0;
                }
                if (thumbPosition >= height - thumb.Height / 2)
                {
                    thumbTop = height - thumb.Height;
                }
                graphics.DrawImage(thumb, 0, thumbTop, thumb.Width, thumb.Height);

                if (overlay != null)
                {
                    graphics.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
                }
            }
            return bitmap;
        }
        catch
        {
            return thumb;
        }
    }

    public Image RenderVerticalProgressBarWithThumb(int width, int height, Color borderColor, Color foreColor, int minimum, int maximum, int value, Image overlay, int thumbPosition)
    {
        Image thumb = ImageResources.GetBitmap28();
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(bitmap, 0, 0, width, height);
            SolidBrush brush = new SolidBrush(borderColor);
            graphics.DrawRectangle(Pens.Red, 0, 0, 50, 16);
            graphics.FillRectangle(brush, 0, 0, width, height);
            brush.Color = Color.FromArgb(48, 48, 48);
            graphics.FillRectangle(brush, 1, 1, width - 2, height - 2);
            brush.Color = Color.FromArgb(54, 54, 54);
            graphics.FillRectangle(brush, 2, 2, width - 4, height - 4);
            brush.Dispose();

            // The fill runs downward from the top inner corner, its length a percent of height -
            // 8, so height 108 and value 50 give 50.
            int fillLength = value * (height - 8) / 100;
            graphics.DrawImage(thumb, 4, 4, width - 8, fillLength);

            // Same centring and clamping as the horizontal thumb, but along the width: width 100
            // and a 20-pixel thumb put position 50 at left 40 and position 95 at left 80.
            int thumbLeft = thumbPosition - thumb.Width / 2;
            if (thumbLeft < 0)
            {
                thumbLeft = 0;
            }
            if (thumbPosition >= width - thumb.Width / 2)
            {
                thumbLeft = width - thumb.Width;
            }
            graphics.DrawImage(thumb, thumbLeft, 0, thumb.Width, thumb.Height);

            if (overlay != null)
            {
                graphics.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
            }
        }
        return bitmap;
    }
}
