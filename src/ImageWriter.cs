/*
 * Wraps an unmanaged handle and a Component for disposal, and offers static helpers to stretch an
 * image to a given size and to save it through a GDI+ encoder chosen by MIME type with a quality
 * setting. Dispose and the finalizer both go through ReleaseResources, whose disposed flag makes
 * the release run only once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Security.Cryptography;

sealed class ImageWriter : IDisposable
{
    [DllImport("Kernel32")]
    static extern bool CloseHandle(IntPtr hObject);
    IntPtr handle;
    Component component = new Component();
    bool disposed = false;

    public ImageWriter()
    {
    }
    public ImageWriter(IntPtr handle)
    {
        this.handle = handle;
    }

    public void Dispose()
    {
        ReleaseResources(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// disposing is true only when called from Dispose; from the finalizer the managed Component is
    /// left alone and only the handle is closed and zeroed.
    /// </summary>
    protected void ReleaseResources(bool disposing)
    {
        if (disposed == false)
        {
            if (disposing == true)
                component.Dispose();
            CloseHandle(handle);
            handle = IntPtr.Zero;
            disposed = true;
        }
    }

    ~ImageWriter()
    {
        ReleaseResources(false);
    }

    /// <summary>
    /// Linear search over the installed encoders using an exact, case-sensitive MIME string match;
    /// returns null when no encoder matches.
    /// </summary>
    static ImageCodecInfo GetEncoderInfo(string mimeType)
    {
        int index;
        var encoders = ImageCodecInfo.GetImageEncoders();

        for (index = 0; index < encoders.Length; index++)
        {
            if (encoders[index].MimeType == mimeType)
                return encoders[index];
        }
        return null;
    }

    /// <summary>
    /// Returns a new Bitmap of exactly width by height, stretching the source without keeping its
    /// aspect ratio; the source image is not changed and the caller owns the result.
    /// </summary>
    public static Image ResizeImage(Image image, int width, int height)
    {
        Bitmap result = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(result))
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.DrawImage(image, new Rectangle(0, 0, width, height));
        }
        return result;
    }

    /// <summary>
    /// quality is passed as the single Encoder.Quality parameter, and the encoder is looked up by a
    /// MIME type string obtained from StringDecoder.
    /// </summary>
    public static void SaveWithQuality(Image image, long quality, string path)
    {
        var parameters = new EncoderParameters(1);

        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
        var codec = GetEncoderInfo(StringDecoder.DecodeString(-2004098317));
        image.Save(path, codec, parameters);
        parameters.Dispose();
    }
}
