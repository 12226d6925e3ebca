/*
 * Builds a 256 by 256 preview image of a 64 by 64 tile map from an INI description plus a binary
 * tile file, using colours from a shared colour INI. LoadPreviewColors must run first, because the
 * constructor and ReadGroundKinds both read the static colorIni. The constructor reads the map
 * rectangle and colour set, loads 4096 two-byte cell records into a flat array, and adds player
 * starts, terrain objects and ground kinds. It then copies the array into the grid. GetPreview
 * only reads that grid and the colours, so it can be called any number of times.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

internal sealed partial class MapLoader
{
	private IniFile mapIni;

    /// <summary>
    /// Static and null until LoadPreviewColors runs; constructing a MapLoader before that throws on
    /// the first colour lookup.
    /// </summary>
    private static IniFile colorIni;

    private struct MapTile
    {
        public int TileId;

        public int TileFlags;

        public string TerrainObject;

        public string GroundKind;

        public bool HasPlayerStart;
     }

    /// <summary>
    /// A player start; Number is its waypoint number, 0 to 7 after the checks in ReadPlayerStarts.
    /// </summary>
    private struct MapObject
    {
        public int PosX;

        public int PosY;

        public int Number;
    }

    /// <summary>
    /// Indexed [x, y]; the flat tile array is row-major and is converted in the constructor loop.
    /// </summary>
    private MapTile[,] tiles = new MapTile[64, 64];

    private List<MapObject> objects = new List<MapObject>();

    /// <summary>
    /// All four bounds stay -1 when their key is missing; with mapX and mapWidth both -1, every x
    /// satisfies x &gt;= -2, so GetPreview leaves the whole image transparent.
    /// </summary>
    private int mapHeight = -1;

    private int mapWidth = -1;

    private int mapX = -1;

    private int mapY = -1;

    private Color clearColor;

    private Color rockColor;

    private Color roadColor;

    private Color treeColor;

    private Color color5;

    private Color color6;

    private Color color7;

    private Color color8;

    private Color startColor;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="iniPath">Path to the INI file.</param>
    public MapLoader(string iniPath)
    {
        mapIni = new IniFile(iniPath);

        mapHeight = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095459), -1);
        mapWidth = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095478), -1);
        mapX = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095434), -1);
        mapY = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095426), -1);

        // The chosen value is lowercased before it names a section in the colour file, so that
        // file's section names must be lowercase to match.
        string colorSection = mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095450), StringTable2.GetString(1198095400)).ToLower();

        // Each key used here is also a ground-kind name compared in GetKindColor, and this first
        // key is the default ground kind in ReadGroundKinds.
        clearColor = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095416), StringTable2.GetString(1198095372)));
        rockColor = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095391), StringTable2.GetString(1198095376)));
        roadColor = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095587), StringTable2.GetString(1198095607)));
        treeColor = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095552), StringTable2.GetString(1198095573)));
        color5 = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095524), StringTable2.GetString(1198095541)));
        color6 = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095495), StringTable2.GetString(1198095515)));
        startColor = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095723), StringTable2.GetString(1198095733)));
        color7 = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095686), StringTable2.GetString(1198095699)));
        color8 = ParseColor(colorIni.GetValue(colorSection, StringTable2.GetString(1198095679), StringTable2.GetString(1198095624)));

        // Drops the last three characters of the INI path and appends another ending; for
        // "map.ini" this gives "map." plus that ending.
        string dataPath = iniPath.Substring(0, iniPath.Length - 3) + StringTable2.GetString(1198095642);
        // 4096 is 64 times 64 cells, one record per cell.
        MapTile[] tileData = new MapTile[4096];
        byte[] bytes = File.ReadAllBytes(dataPath);
        int i = 0;
        int offset = 0;
        // Each cell takes two bytes, the id then the flags, so the file needs at least 8192 bytes
        // or indexing throws; cell 130 reads bytes 260 and 261.
        while (i < tileData.Length)
        {
            tileData[i].TileId = bytes[offset];
            tileData[i].TileFlags = bytes[offset + 1];
            i += 1;
            offset += 1;
            offset += 1;
        }

        // Player starts must be read before the copy loop below, which asks IsPlayerStart for each
        // cell; the other two readers must finish first because the loop copies each struct, and
        // later writes to tileData would not reach tiles.
        ReadPlayerStarts();
        ReadTerrainObjects(tileData);
        ReadGroundKinds(tileData);

        for (int y = 0; y < 64; y++)
        for (int x = 0; x < 64; x++)
        {
            // Row-major flat index: cell 130 lands at x 2, y 2.
            tiles[x, y] = tileData[y * 64 + x];

            if (IsPlayerStart(x, y))
            {
                tiles[x, y].HasPlayerStart = true;
            }
        }
    }

    /// <summary>
    /// Loads the preview colours shared by every later MapLoader; the counterpart of
    /// MapRenderer.LoadAssets.
    /// </summary>
    public static void LoadPreviewColors(string directory)
    {
        // Plain concatenation, so directory must already end with a path separator.
        colorIni = new IniFile(directory + Messages.MapColorsFile);
    }

    /// <summary>
    /// Draws the playable area, one cell as four by four pixels; cells outside it stay transparent.
    /// </summary>
    public Bitmap GetPreview()
    {
        Bitmap bitmap = new Bitmap(64, 64);
        for (int y = 0; y < 64; y++)
        for (int x = 0; x < 64; x++)
        {
            // Skips cells outside the playable rectangle; with mapX 2 and mapWidth 60, columns 2
            // to 61 are drawn.
            if (x < mapX || x >= mapX + mapWidth || y < mapY || y >= mapY + mapHeight)
            {
                continue;
            }

            // A player start comes first, then a terrain object in the tree colour, then the
            // ground kind.
            MapTile tile = tiles[x, y];
            Color color = startColor;
            if (!tile.HasPlayerStart)
            {
                // A null TerrainObject means the cell has none, so the colour falls to its ground
                // kind.
                color = tile.TerrainObject != null ? treeColor : GetKindColor(tile.GroundKind);
            }
            bitmap.SetPixel(x, y, color);
        }

        Bitmap scaled = new Bitmap(256, 256);
        Graphics graphics = Graphics.FromImage(scaled);
        // Nearest-neighbour scaling keeps each cell a solid four by four block instead of blending
        // neighbours.
        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        graphics.DrawImage(bitmap, 0, 0, scaled.Width, scaled.Height);
        graphics.Dispose();
        bitmap.Dispose();
        return scaled;
    }

    /// <summary>
    /// Reads the player starts, waypoints 0 to 7, as objects on the 64 by 64 grid.
    /// </summary>
    private void ReadPlayerStarts()
    {
        Dictionary<string, string> waypoints = mapIni.GetSection(StringTable2.GetString(1198095867));
        if (waypoints == null)
        {
            return;
        }

        foreach (KeyValuePair<string, string> waypoint in waypoints)
        {
            // int.Parse throws on a non-numeric key or value, which aborts the whole constructor.
            int number = int.Parse(waypoint.Key);
            int cell = int.Parse(waypoint.Value);
            if (number < 0 || number >= 8 || cell < 0 || cell >= 4096)
            {
                continue;
            }

            MapObject start = new MapObject();
            // Splits a flat cell number into grid coordinates: 130 gives x 2, y 2.
            start.PosX = cell % 64;
            start.PosY = cell / 64;
            start.Number = number;
            objects.Add(start);
        }
    }

    /// <summary>
    /// Puts each terrain object's name on its cell.
    /// </summary>
    private void ReadTerrainObjects(MapTile[] tileData)
    {
        Dictionary<string, string> terrain = mapIni.GetSection(StringTable2.GetString(1198095833));
        if (terrain == null)
        {
            return;
        }

        foreach (KeyValuePair<string, string> entry in terrain)
        {
            // A non-numeric key throws here just as in ReadPlayerStarts; out-of-range cells are
            // skipped.
            int cell = int.Parse(entry.Key);
            if (cell < 0 || cell >= tileData.Length)
            {
                continue;
            }

            tileData[cell].TerrainObject = entry.Value;
        }
    }

    /// <summary>
    /// Names each cell's ground kind: the colour file has a section per tile id keyed by the tile
    /// flags; a missing entry is clear ground.
    /// </summary>
    private void ReadGroundKinds(MapTile[] tileData)
    {
        for (int i = 0; i < tileData.Length; i++)
        {
            // The section is the tile id and the key is the flags, both in decimal: id 12 with
            // flags 3 looks up section "12", key "3". A miss yields the clear key, which
            // GetKindColor maps to clearColor.
            tileData[i].GroundKind = colorIni.GetValue(tileData[i].TileId.ToString(), tileData[i].TileFlags.ToString(), StringTable2.GetString(1198095416));
        }
    }

    /// <summary>
    /// True when a player start lies on the cell.
    /// </summary>
    private bool IsPlayerStart(int x, int y)
    {
        foreach (MapObject start in objects)
        {
            if (start.PosX == x && start.PosY == y)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads a colour written as red, green and blue separated by commas.
    /// </summary>
    private Color ParseColor(string text)
    {
        // Needs at least three comma-separated parts, or indexing throws; components outside 0 to
        // 255 make FromArgb throw.
        string[] parts = text.Split(',');
        return Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
    }

    /// <summary>
    /// Compares against the same key strings used to load the colours in the constructor; any
    /// unknown kind, including the default, gives clearColor.
    /// </summary>
    private Color GetKindColor(string kind)
    {
        if (kind == StringTable2.GetString(1198095391))
        {
            return rockColor;
        }
        if (kind == StringTable2.GetString(1198095587))
        {
            return roadColor;
        }
        if (kind == StringTable2.GetString(1198095552))
        {
            return treeColor;
        }
        if (kind == StringTable2.GetString(1198095524))
        {
            return color5;
        }
        if (kind == StringTable2.GetString(1198095495))
        {
            return color6;
        }
        if (kind == StringTable2.GetString(1198095686))
        {
            return color7;
        }
        if (kind == StringTable2.GetString(1198095679))
        {
            return color8;
        }
        return clearColor;
    }
}
