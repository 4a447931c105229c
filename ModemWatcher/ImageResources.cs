using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ImageResources
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal ImageResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (ReferenceEquals(resourceMan, null))
        {
            ResourceManager temp = new ResourceManager(StringTable.GetString(-239314862), typeof(ImageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo value)
    {
        resourceCulture = value;
    }

    internal static Bitmap GetBitmap01()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314934), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap02()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314919), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap03()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314898), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap04()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314891), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap05()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314488), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap06()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314476), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap07()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314459), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap08()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314438), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap09()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314545), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap10()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314535), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap11()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314527), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap12()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314509), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap13()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314597), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap14()
    {
        object obj = GetResourceManager().GetObject(StringTable.GetString(-239314586), resourceCulture);
        return (Bitmap)obj;
    }
}
