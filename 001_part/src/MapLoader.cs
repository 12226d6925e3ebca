using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

internal sealed partial class MapLoader
{
	private IniFile mapIni;

    private static IniFile colorIni;

    private struct MapTile
    {
        public int TileId;

        public int TileFlags;

        public string Label;

        public string Description;

        public bool IsHighlighted;
     }

    private struct MapObject
    {
        public int PosX;

        public int PosY;

        public int Kind;
    }

    private MapTile[,] tiles = new MapTile[64, 64];

    private List<MapObject> objects = new List<MapObject>();

    private int firstValue = -1;

    private int secondValue = -1;

    private int thirdValue = -1;

    private int fourthValue = -1;

    private Color color1;

    private Color color2;

    private Color color3;

    private Color color4;

    private Color color5;

    private Color color6;

    private Color color7;

    private Color color8;

    private Color color9;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="iniPath">Path to the INI file.</param>
    public MapLoader(string iniPath)
    {
        mapIni = new IniFile(iniPath);

        // All four values default to -1 when the key is absent, matching the field initialisers.
        firstValue = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095459), -1);
        secondValue = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095478), -1);
        thirdValue = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095434), -1);
        fourthValue = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095426), -1);

        string colorSection = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095450), StringTable2.GetString(1198095400)).ToLower();

        // colorIni is static and read here without a check, so it must be assigned before any
        // MapLoader is built.
        color1 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095416), StringTable2.GetString(1198095372)));
        color2 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095391), StringTable2.GetString(1198095376)));
        color3 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095587), StringTable2.GetString(1198095607)));
        color4 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095552), StringTable2.GetString(1198095573)));
        color5 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095524), StringTable2.GetString(1198095541)));
        color6 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095495), StringTable2.GetString(1198095515)));
        color9 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095723), StringTable2.GetString(1198095733)));
        color7 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095686), StringTable2.GetString(1198095699)));
        color8 = gr(colorIni.GetValue(colorSection, StringTable2.GetString(1198095679), StringTable2.GetString(1198095624)));

        // The data file path swaps the last three characters of the INI path, so the INI path must
        // end in a three-letter extension, or Substring throws for paths shorter than three
        // characters.
        string dataPath = iniPath.Substring(0, iniPath.Length - 3) + StringTable2.GetString(1198095642);
        // 4096 entries fill the 64 by 64 grid exactly, one entry per cell.
        MapTile[] tileData = new MapTile[4096];
        byte[] bytes = File.ReadAllBytes(dataPath);
        int i = 0;
        int offset = 0;
        // Each tile takes two bytes, id then flags, so the file must hold at least 8192 bytes or
        // the read throws IndexOutOfRangeException.
        while (i < tileData.Length)
        {
            tileData[i].TileId = bytes[offset];
            tileData[i].TileFlags = bytes[offset + 1];
            i += 1;
            offset += 1;
            offset += 1;
        }

        // These three calls run after the raw bytes are parsed and before the grid is filled, so
        // any change they make to tileData shows up in the grid.
        gr();
        gs(tileData);
        gr(tileData);

        for (int y = 0; y < 64; y++)
        for (int x = 0; x < 64; x++)
        {
            // The flat array is row-major: cell (x 3, y 2) comes from index 2 * 64 + 3 = 131, yet
            // the grid is stored as [x, y].
            int index = y * 64 + x;
            tiles[x, y] = tileData[index];

            if (gr(x, y))
            {
                tiles[x, y].IsHighlighted = true;
            }
        }
    }
}
