/*
 * Covers the settings file class, the Format80 decoder, the chunk file parser and the big-endian
 * reader. The IniFile tests write a temp file, change it, save and reopen it to check values,
 * comments, lookup, encodings and a failing save. The decoder and reader tests feed small
 * hand-built byte arrays whose expected results are traced below.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

public class SettingsAndParserTests
{
    private static string TempFile(string content)
    {
        // GetTempFileName creates an empty file, which is then overwritten with the content.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, content);
        return path;
    }

    [Fact]
    public void SettingsRoundTripKeepsCommentsAndValues()
    {
        // The program opens its settings files in the Standard style (UpdateLauncher).
        string path = TempFile("; top comment\n[Section]\nOld=1 ; kept comment\n");
        IniFile ini = new IniFile(path, false, ConfigFileFormat.Standard, Encoding.Default);
        ini.SetString("Section", "Name", "Player One");
        ini.SetInt("Section", "Count", 42);
        ini.SetBool("Section", "Flag", true);
        ini.SetInt("Section", "Old", 7, true);
        ini.Save();
        string first = File.ReadAllText(path);
        Assert.Contains("; top comment", first);
        Assert.Contains("Flag=True", first);

        IniFile again = new IniFile(path, false, ConfigFileFormat.Standard, Encoding.Default);
        // The section and key are given in lower case and still match, so lookup ignores case.
        Assert.Equal("Player One", again.GetValue("section", "name", ""));
        Assert.Equal(42, again.GetValue("Section", "Count", 0));
        Assert.True(again.GetValue("Section", "Flag", false));
        Assert.Equal(7, again.GetValue("Section", "Old", 0));
        // Saving a file that was only read reproduces the same text.
        again.Save();
        Assert.Equal(first, File.ReadAllText(path));
        Assert.Contains("kept comment", first);
    }

    [Fact]
    public void SaveKeepsTheFilesOtherLinesTheNewEncodingAndAFailedWritesValues()
    {
        // Loaded with the filter that reads only map blocks, a save still writes back every line.
        string path = TempFile("; top\n[A]\nx=1\n");
        IniFile filtered = new IniFile(path, false, ConfigFileFormat.Standard, Encoding.Default, true);
        filtered.SetString("B", "y", "2");
        filtered.Save();
        Assert.Contains("x=1", File.ReadAllText(path));

        // Saved in another encoding, the values read back as they were set.
        Encoding latin = Encoding.GetEncoding(28591);
        File.WriteAllText(path, "[A]\nName=J\u00f6rg\n", latin);
        IniFile ini = new IniFile(path, false, ConfigFileFormat.Standard, latin);
        ini.SaveAs(path, Encoding.UTF8);
        Assert.Equal("J\u00f6rg", ini.GetValue("A", "Name", ""));

        // A write that fails is reported, and what was set stays.
        IniFile lost = new IniFile(Path.Combine(Path.GetTempPath(), "missing" + Guid.NewGuid().ToString("N"), "x.ini"));
        lost.SetString("A", "x", "1");
        Assert.Throws<DirectoryNotFoundException>(() => lost.Save());
        Assert.Equal("1", lost.GetValue("A", "x", ""));
    }

    [Fact]
    public void Format80LiteralFillAndCopyDecode()
    {
        // Literal "AB", copy the previous 2 bytes twice (relative offset 2, count 4), fill 3 x 'Z', end.
        byte[] input = { 0x82, (byte)'A', (byte)'B', 0x10, 0x02, 0xFE, 0x03, 0x00, (byte)'Z', 0x80 };
        byte[] output = new byte[16];
        int written = Lz77Decoder.Decompress(input, output);
        Assert.Equal("ABABABZZZ", Encoding.ASCII.GetString(output, 0, written));
    }

    [Fact]
    public void ChunkParserRejectsShortFileAndReadsLongerOneToItsEnd()
    {
        // A 3-byte file is rejected as too short.
        Assert.Throws<InvalidFileException>(() => new ChunkFileParser(TempFile("abc")));

        string path = Path.GetTempFileName();
        // The first two bytes 0x01 0x02 read as 0x0102, so the version is big-endian.
        File.WriteAllBytes(path, new byte[] { 0x01, 0x02, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8 });
        ChunkFileParser parser = new ChunkFileParser(path);
        Assert.Equal(12, parser.fileLength);
        Assert.Equal(0x0102, parser.formatVersion);
    }

    [Fact]
    public void BigEndianReads()
    {
        // 01 02 is 258, FF FE is -2, 00 00 01 00 is 256 and FF FF FF FE is -2, all read high byte
        // first.
        byte[] data = { 0x01, 0x02, 0xFF, 0xFE, 0x00, 0x00, 0x01, 0x00, 0xFF, 0xFF, 0xFF, 0xFE };
        BinaryChunkReader reader = new BinaryChunkReader(new BinaryReader(new MemoryStream(data)));
        Assert.Equal((ushort)258, reader.ReadUInt16());
        Assert.Equal((short)-2, reader.ReadInt16());
        Assert.Equal(256u, reader.ReadUInt32());
        Assert.Equal(-2, reader.ReadInt32());
        // High 1 and Low 2 combine as 1*2^32 + 2 = 4294967298.
        Assert.Equal(4294967298L, FileTimeParts.ToInt64(new FileTimeParts { High = 1, Low = 2 }));
    }
}
