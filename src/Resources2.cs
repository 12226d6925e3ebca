using System.Drawing;
using System.IO;

/// <summary>
/// The program's hidden resources. Their art and data are not in the project: each member stands
/// in with a blank placeholder or the plainest data that works. Each call gives a new object, as
/// a resource getter does.
/// </summary>
internal static partial class Resources2
{
    /// <summary>Stands in for the hidden program icon: a blank 16x16 icon.</summary>
    public static Icon GetIconResource()
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        // Icon header and one entry: 16x16, 32 bits, image data at offset 22.
        writer.Write((short)0);
        writer.Write((short)1);
        writer.Write((short)1);
        writer.Write((byte)16);
        writer.Write((byte)16);
        writer.Write((byte)0);
        writer.Write((byte)0);
        writer.Write((short)1);
        writer.Write((short)32);
        writer.Write(40 + 1024 + 64);
        writer.Write(22);
        // Bitmap header (height counts the pixels and the mask), then transparent pixels and an
        // empty mask.
        writer.Write(40);
        writer.Write(16);
        writer.Write(32);
        writer.Write((short)1);
        writer.Write((short)32);
        writer.Write(0);
        writer.Write(1024 + 64);
        writer.Write(0);
        writer.Write(0);
        writer.Write(0);
        writer.Write(0);
        writer.Write(new byte[1024 + 64]);
        writer.Flush();
        stream.Position = 0;
        return new Icon(stream);
    }

    /// <summary>A blank (transparent) image of the given size.</summary>
    private static Bitmap Blank(int size)
    {
        return new Bitmap(size, size);
    }

    // Stand in for the hidden 16x16 list icons: game entry flags (1 password, 7, 17) and game
    // kinds (8, 18, 19), user marks (2, 4, 5).
    public static Bitmap GetBitmapResource1()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource2()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource4()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource5()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource7()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource8()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource17()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource18()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource19()
    {
        return Blank(16);
    }

    // Stand in for the hidden 16x16 slot and check box images: 6 not ready, 20 ready.
    public static Bitmap GetBitmapResource6()
    {
        return Blank(16);
    }

    public static Bitmap GetBitmapResource20()
    {
        return Blank(16);
    }

    // Stand in for the hidden 24x24 start markers 1-8 of the first game's map preview.
    public static Bitmap GetBitmapResource9()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource10()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource11()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource12()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource13()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource14()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource15()
    {
        return Blank(24);
    }

    public static Bitmap GetBitmapResource16()
    {
        return Blank(24);
    }

    /// <summary>Stands in for the hidden font file that InstallFont stages: empty.</summary>
    public static byte[] GetBytesResource3()
    {
        return new byte[0];
    }

    /// <summary>
    /// Stands in for the hidden reference settings of ScanReport: an empty INI, so a scan runs
    /// with no reference keys and checks only the forbidden sections.
    /// </summary>
    public static byte[] GetBytesResource4()
    {
        return new byte[0];
    }

    /// <summary>Stands in for the hidden file written at every start (Messages.ResourceFile): empty.</summary>
    public static byte[] GetBytesResource5()
    {
        return new byte[0];
    }
}
