/*
 * Checks map previews for two games and the verdicts of the map scan. A static field writes a temp
 * directory once with the first game's theater files and loads them into MapRenderer; FirstGameMap
 * then writes small maps whose tile and overlay arrays are packed by Packed. AssertCell samples
 * the middle pixel of one cell at a given scale. Tests that change AppState.GameDirectory or
 * ScanReport.ExemptTargets put them back before asserting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

public class MapTests
{
    private static string S(int id)
    {
        return StringTable2.GetString(id);
    }

    /// <summary>
    /// A static initializer runs once before the class is first used, so all tests share this
    /// directory and the single LoadAssets call.
    /// </summary>
    private static readonly string Dir = MakeDir();

    /// <summary>
    /// Writes the first game's five theater files once and loads them (LoadAssets runs once per process).
    /// </summary>
    private static string MakeDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "maptests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        // The first file lists four entries, each with an RGB triple, and section 7 points
        // template 7 at the second entry; those four colours are the ones the rendering test
        // expects.
        File.WriteAllText(dir + S(1198010292),
            "[" + S(1198095833) + "]\n1=" + S(1198095416) + "\n2=" + S(1198008546) + "\n3=" + S(1198095552) + "\n4=" + S(1198008528) + "\n" +
            "[" + S(1198095416) + "]\n" + S(1198069010) + "=10,20,30\n" +
            "[" + S(1198008546) + "]\n" + S(1198069010) + "=0,0,200\n" +
            "[" + S(1198095552) + "]\n" + S(1198069010) + "=0,120,0\n" +
            "[" + S(1198008528) + "]\n" + S(1198069010) + "=200,160,0\n" +
            "[7]\n0=" + S(1198008546) + "\n");
        foreach (int id in new[] { 1198010240, 1198010257, 1198008416, 1198008435 })
        {
            // The other four files only need to exist, so they are written empty.
            File.WriteAllText(dir + S(id), "");
        }
        MapRenderer.LoadAssets(dir);
        return dir;
    }

    /// <summary>
    /// A packed section: Format80 literal runs (at most 63 bytes each, then the end code) behind a
    /// 4-byte length header, in base64 over numbered lines.
    /// </summary>
    private static string Packed(string section, byte[] data)
    {
        List<byte> chunk = new List<byte>();
        for (int i = 0; i < data.Length; i += 63)
        {
            // Each run holds at most 63 bytes behind a header byte 0x80|n; 130 bytes become runs
            // of 63, 63 and 4 with headers 0xBF, 0xBF and 0x84.
            int n = Math.Min(63, data.Length - i);
            chunk.Add((byte)(0x80 | n));
            for (int j = 0; j < n; j++)
            {
                chunk.Add(data[i + j]);
            }
        }
        // A lone 0x80, a run of zero bytes, ends the stream.
        chunk.Add(0x80);
        // The packed length goes in front as four bytes in the machine's byte order (little-endian
        // on x86).
        chunk.InsertRange(0, BitConverter.GetBytes(chunk.Count));
        string text = Convert.ToBase64String(chunk.ToArray());
        StringBuilder sb = new StringBuilder("[" + section + "]\n");
        // The base64 text is split into lines of 70 characters under keys numbered from 1.
        for (int i = 0, line = 1; i < text.Length; i += 70, line++)
        {
            sb.Append(line + "=" + text.Substring(i, Math.Min(70, text.Length - i)) + "\n");
        }
        return sb.ToString();
    }

    /// <summary>
    /// First game's map: playable area x 1-3, y 1-2; cell (2,1) template 7 (water), (3,1) ore
    /// overlay, (1,2) a terrain object.
    /// </summary>
    private static string FirstGameMap(string waypoints)
    {
        // Rows are 128 cells wide with 2 bytes per cell, cell index y*128+x; index 2*130 is the
        // template byte of cell 130, which is x 2, y 1.
        byte[] tiles = new byte[2 * 3 * 128];
        tiles[2 * 130] = 7;
        byte[] overlay = new byte[3 * 128];
        // Every cell is filled with 255 so only cell 131 (x 3, y 1) carries an overlay value.
        for (int i = 0; i < overlay.Length; i++)
        {
            overlay[i] = 255;
        }
        overlay[131] = 5;
        string path = Dir + Guid.NewGuid().ToString("N") + ".mpr";
        File.WriteAllText(path,
            "[" + S(1198095465) + "]\n" + S(1198095459) + "=2\n" + S(1198095478) + "=3\n" + S(1198095434) + "=1\n" + S(1198095426) + "=1\n" + S(1198095450) + "=" + S(1198008412) + "\n" +
            Packed(S(1198010324), tiles) + Packed(S(1198010282), overlay) +
            "[" + S(1198095833) + "]\n257=T01\n" +
            "[" + S(1198095867) + "]\n" + waypoints);
        return path;
    }

    private static void AssertCell(Bitmap bitmap, int scale, int x, int y, Color expected)
    {
        // The middle of the cell's square; at scale 2, cell (3,1) is sampled at pixel (7,3).
        Color actual = bitmap.GetPixel(x * scale + scale / 2, y * scale + scale / 2);
        Assert.Equal(expected.ToArgb(), actual.ToArgb());
    }

    [Fact]
    public void FirstGameMapRendersKindColoursInsideAndTransparentOutside()
    {
        Bitmap bitmap = new MapRenderer(FirstGameMap("")).RenderBitmap(2);

        // 128 cells at scale 2 give 256 pixels.
        Assert.Equal(256, bitmap.Width);
        AssertCell(bitmap, 2, 1, 1, Color.FromArgb(10, 20, 30));
        AssertCell(bitmap, 2, 2, 1, Color.FromArgb(0, 0, 200));
        AssertCell(bitmap, 2, 3, 1, Color.FromArgb(200, 160, 0));
        AssertCell(bitmap, 2, 1, 2, Color.FromArgb(0, 120, 0));
        // Pixel (1,1) is cell (0,0) and pixel (9,3) is cell (4,1), both outside the area x 1-3, y
        // 1-2.
        Assert.Equal(0, bitmap.GetPixel(1, 1).A);
        Assert.Equal(0, bitmap.GetPixel(2 * 4 + 1, 2 * 1 + 1).A);
    }

    [Fact]
    public void WaypointPast255DoesNotMoveAPlayerStart()
    {
        // Waypoint 0 at row 2, column 44; waypoint 256 at a later cell once wrapped onto player start 1.
        MapRenderer renderer = new MapRenderer(FirstGameMap("0=300\n256=5000\n"));

        // The private field is read by reflection, so this test depends on the name startMarkers.
        Overlay[] markers = (Overlay[])typeof(MapRenderer).GetField("startMarkers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
        Assert.True(markers[0].IsSet);
        // 300 is 2*128+44, so waypoint 0 lands at row 2, column 44.
        Assert.Equal(2, markers[0].Row);
        Assert.Equal(44, markers[0].Column);
    }

    [Fact]
    public void SecondGameMapRendersFromItsDataFile()
    {
        string dir = Path.Combine(Dir, "second") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        // Nine named colours plus a section 7 that maps template 7 to one of them, loaded once by
        // the static LoadPreviewColors.
        File.WriteAllText(dir + Messages.MapColorsFile,
            "[" + S(1198095400) + "]\n" +
            S(1198095416) + "=10,20,30\n" + S(1198095391) + "=1,1,1\n" + S(1198095587) + "=2,2,2\n" +
            S(1198095552) + "=0,120,0\n" + S(1198095524) + "=0,0,200\n" + S(1198095495) + "=3,3,3\n" +
            S(1198095723) + "=255,255,255\n" + S(1198095686) + "=4,4,4\n" + S(1198095679) + "=5,5,5\n" +
            "[7]\n0=" + S(1198095524) + "\n");
        MapLoader.LoadPreviewColors(dir);
        string path = dir + "map.ini";
        File.WriteAllText(path,
            "[" + S(1198095465) + "]\n" + S(1198095459) + "=2\n" + S(1198095478) + "=3\n" + S(1198095434) + "=1\n" + S(1198095426) + "=1\n" +
            "[" + S(1198095833) + "]\n129=T01\n" +
            "[" + S(1198095867) + "]\n0=67\n");
        // 8192 bytes cover 64*64 cells at 2 bytes each; index 2*66 is the first byte of cell 66,
        // which is x 2, y 1.
        byte[] data = new byte[8192];
        data[2 * 66] = 7;
        File.WriteAllBytes(dir + "map." + S(1198095642), data);

        Bitmap bitmap = new MapLoader(path).GetPreview();

        AssertCell(bitmap, 4, 1, 1, Color.FromArgb(10, 20, 30));
        AssertCell(bitmap, 4, 2, 1, Color.FromArgb(0, 0, 200));
        AssertCell(bitmap, 4, 3, 1, Color.FromArgb(255, 255, 255));
        AssertCell(bitmap, 4, 1, 2, Color.FromArgb(0, 120, 0));
        // At scale 4, pixel (2,2) is cell (0,0) and pixel (18,6) is cell (4,1), both outside the
        // area.
        Assert.Equal(0, bitmap.GetPixel(2, 2).A);
        Assert.Equal(0, bitmap.GetPixel(4 * 4 + 2, 4 * 1 + 2).A);
    }

    [Fact]
    public void ScanGivesPassedFlaggedAndExempt()
    {
        string dir = Path.Combine(Dir, "scan") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        File.WriteAllText(dir + "clean.mpr", "[" + S(1198095465) + "]\n" + S(1198095459) + "=2\n");
        File.WriteAllText(dir + "odd.mpr", "[" + S(1198118899) + "]\n1=x\n");
        string gameDirectory = AppState.GameDirectory;
        // The listings hold the relative folder "scan/", so the reports are built while
        // GameDirectory points at the shared directory, which holds that subfolder.
        AppState.GameDirectory = Dir;

        ScanReport passed = new ScanReport(new ListingItem("scan/;clean.mpr;c;m;a;d;sum1"));
        ScanReport flagged = new ScanReport(new ListingItem("scan/;odd.mpr;c;m;a;d;sum2"));
        // sum3 is exempt only while the third report is built; removing it before the asserts
        // shows each verdict is fixed when the report is constructed, and later tests see the set
        // unchanged.
        ScanReport.ExemptTargets.Add("sum3");
        ScanReport exempt = new ScanReport(new ListingItem("scan/;odd.mpr;c;m;a;d;sum3"));
        ScanReport.ExemptTargets.Remove("sum3");
        AppState.GameDirectory = gameDirectory;

        Assert.Equal(ScanReport.StatusPassed, passed.Verdict);
        Assert.Equal(ScanReport.StatusFlagged, flagged.Verdict);
        Assert.Equal(ScanReport.FlaggedRemedy, flagged.Remedy);
        Assert.Equal(ScanReport.StatusExempt, exempt.Verdict);
    }
}
