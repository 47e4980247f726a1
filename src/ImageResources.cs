using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ImageResources
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal ImageResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (ReferenceEquals(resourceManager, null))
        {
            resourceManager = new ResourceManager(StringDecoder.DecodeString(-2004102756), typeof(ImageResources).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static Bitmap GetBitmap01()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004102833), resourceCulture);
    }

    internal static Bitmap GetBitmap02()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004102829), resourceCulture);
    }

    internal static Bitmap GetBitmap03()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004102803), resourceCulture);
    }

    internal static Bitmap GetBitmap04()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004102912), resourceCulture);
    }

    internal static Bitmap GetBitmap05()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004102885), resourceCulture);
    }

    internal static Bitmap GetBitmap06()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004102857), resourceCulture);
    }

    internal static Bitmap GetBitmap07()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101440), resourceCulture);
    }

    internal static Icon GetIcon01()
    {
        return (Icon)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101416), resourceCulture);
    }

    internal static Bitmap GetBitmap08()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101385), resourceCulture);
    }

    internal static Bitmap GetBitmap09()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101503), resourceCulture);
    }

    internal static Bitmap GetBitmap10()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101466), resourceCulture);
    }

    internal static Bitmap GetBitmap11()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101453), resourceCulture);
    }

    internal static Bitmap GetBitmap12()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101560), resourceCulture);
    }

    internal static Bitmap GetBitmap13()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101534), resourceCulture);
    }

    internal static Bitmap GetBitmap14()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101512), resourceCulture);
    }

    internal static Bitmap GetBitmap15()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101601), resourceCulture);
    }

    internal static Bitmap GetBitmap16()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101589), resourceCulture);
    }

    internal static Bitmap GetBitmap17()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101178), resourceCulture);
    }

    internal static Bitmap GetBitmap18()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101176), resourceCulture);
    }

    internal static Bitmap GetBitmap19()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101153), resourceCulture);
    }

    internal static Bitmap GetBitmap20()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101149), resourceCulture);
    }

    internal static Bitmap GetBitmap21()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101132), resourceCulture);
    }

    internal static Bitmap GetBitmap22()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101128), resourceCulture);
    }

    internal static Bitmap GetBitmap23()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101236), resourceCulture);
    }

    internal static Bitmap GetBitmap24()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101219), resourceCulture);
    }

    internal static Bitmap GetBitmap25()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101205), resourceCulture);
    }

    internal static Bitmap GetBitmap26()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101189), resourceCulture);
    }

    internal static Bitmap GetBitmap27()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101304), resourceCulture);
    }

    internal static Bitmap GetBitmap28()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101270), resourceCulture);
    }

    internal static Bitmap GetBitmap29()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101374), resourceCulture);
    }

    internal static Bitmap GetBitmap30()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101346), resourceCulture);
    }

    internal static Bitmap GetBitmap31()
    {
        return (Bitmap)GetResourceManager().GetObject(StringDecoder.DecodeString(-2004101344), resourceCulture);
    }
}
