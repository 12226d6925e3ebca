/*
 * Reads a map INI, unpacks its base64, chunk-compressed tile and overlay sections into a 128 by
 * 128 cell grid, and adds waypoints and terrain entries to the cells. RenderBitmap then colors
 * each cell inside the map bounds from the selected theater INI's kind colors, scales the image,
 * and draws start markers for waypoints 0 to 7. The theater INIs and marker images are static and
 * shared by every instance. LoadAssets must run first: otherwise the theater INI fields are null,
 * and the constructor's call to LoadColors throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

internal sealed class MapRenderer
{
	public MapRenderer(string mapPath)
	{
		this.mapIni = new IniFile(mapPath);
		// A missing bound stays -1, and with a width or height of -1 IsOutsideMap is true for
		// every cell, so the render draws no cells.
		this.mapHeight = this.mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095459), -1);
		this.mapWidth = this.mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095478), -1);
		this.mapX = this.mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095434), -1);
		this.mapY = this.mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095426), -1);
		this.SelectTheater();
		this.LoadColors();
		// Flat array of 128 * 128 cells, indexed row * 128 + column.
		Tile[] cells = new Tile[16384];
		MemoryStream tileData = this.ReadPackedSection(StringTable2.GetString(1198010324));
		ByteCursor cursor = new ByteCursor(tileData.GetBuffer());
		int cellIndex = 0;
		// Reads up to 16384 template words; if the data runs out first, the remaining cells keep
		// template 0.
		while (!cursor.IsAtEnd())
		{
			cells[cellIndex].TileIndex = cursor.ReadUInt16();
			cellIndex++;
			if (cellIndex == 16384)
			{
				break;
			}
		}
		// The same cursor continues, so the sub-tile bytes are found only after exactly 16384
		// words (32768 bytes) were consumed; short data leaves every SubTileIndex at 0.
		cellIndex = 0;
		while (!cursor.IsAtEnd())
		{
			cells[cellIndex].SubTileIndex = cursor.ReadByte();
			cellIndex++;
			if (cellIndex == 16384)
			{
				break;
			}
		}
		MemoryStream overlayData = this.ReadPackedSection(StringTable2.GetString(1198010282));
		ByteCursor overlayCursor = new ByteCursor(overlayData.GetBuffer());
		cellIndex = 0;
		while (!overlayCursor.IsAtEnd())
		{
			cells[cellIndex].OverlayIndex = overlayCursor.ReadByte();
			cellIndex++;
			if (cellIndex == 16384)
			{
				break;
			}
		}
		// Keys are waypoint numbers and values are cell indexes; int.Parse throws FormatException
		// on non-numeric text, while out-of-range cells are skipped.
		Dictionary<string, string> waypoints = this.mapIni.GetSection(StringTable2.GetString(1198095867));
		if (waypoints != null)
		{
			foreach (KeyValuePair<string, string> waypointEntry in waypoints)
			{
				int waypoint = int.Parse(waypointEntry.Key);
				int waypointCell = int.Parse(waypointEntry.Value);
				if (waypointCell < 0 || waypointCell >= cells.Length)
				{
					continue;
				}
				// Waypoint is stored plus one so that zero means no waypoint; waypoint 0 becomes
				// 1, and waypoints past 254 keep their own number instead of wrapping.
				cells[waypointCell].Waypoint = waypoint + 1;
			}
		}
		// Any non-null Terrain string later makes RenderBitmap color the cell as TileKind.Tree,
		// whatever the value.
		Dictionary<string, string> terrain = this.mapIni.GetSection(StringTable2.GetString(1198095833));
		if (terrain != null)
		{
			using (Dictionary<string, string>.Enumerator enumerator = terrain.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, string> terrainEntry = enumerator.Current;
					int terrainCell = int.Parse(terrainEntry.Key);
					string value = terrainEntry.Value;
					if (terrainCell < 0 || terrainCell >= cells.Length)
					{
						continue;
					}
					cells[terrainCell].Terrain = value;
				}
			}
		}
		// Moves cells into the [column, row] grid; for example, flat cell 300 is row 2, column 44.
		for (int row = 0; row < 128; row++)
		{
			for (int column = 0; column < 128; column++)
			{
				int cell = row * 128 + column;
				this.tiles[column, row] = cells[cell];
				// A cell with no waypoint holds 0, giving -1, so only waypoints 0 to 7 set start
				// markers 0 to 7.
				int waypointNumber = cells[cell].Waypoint - 1;
				if (waypointNumber >= 0 && waypointNumber < 8)
				{
					this.startMarkers[waypointNumber].IsSet = true;
					this.startMarkers[waypointNumber].Row = row;
					this.startMarkers[waypointNumber].Column = column;
				}
			}
		}
	}

	/// <summary>
	/// The flag is set before the file check, so a call with a directory that lacks the files is
	/// never retried by later calls in the process.
	/// </summary>
	public static void LoadAssets(string directory)
	{
		if (MapRenderer.assetsLoaded)
		{
			return;
		}
		MapRenderer.assetsLoaded = true;
		MapRenderer.markerImages[0] = Resources2.GetBitmapResource9();
		MapRenderer.markerImages[1] = Resources2.GetBitmapResource10();
		MapRenderer.markerImages[2] = Resources2.GetBitmapResource11();
		MapRenderer.markerImages[3] = Resources2.GetBitmapResource12();
		MapRenderer.markerImages[4] = Resources2.GetBitmapResource13();
		MapRenderer.markerImages[5] = Resources2.GetBitmapResource14();
		MapRenderer.markerImages[6] = Resources2.GetBitmapResource15();
		MapRenderer.markerImages[7] = Resources2.GetBitmapResource16();
		// All five theater files must exist; otherwise the theater INI fields stay null.
		AppState.TheaterDataAvailable = (File.Exists(directory + StringTable2.GetString(1198010292)) && File.Exists(directory + StringTable2.GetString(1198010240)) && File.Exists(directory + StringTable2.GetString(1198010257)) && File.Exists(directory + StringTable2.GetString(1198008416)) && File.Exists(directory + StringTable2.GetString(1198008435)));
		if (!AppState.TheaterDataAvailable)
		{
			return;
		}
		MapRenderer.theater1Ini = new IniFile(directory + StringTable2.GetString(1198010292));
		MapRenderer.theater2Ini = new IniFile(directory + StringTable2.GetString(1198010240));
		MapRenderer.theater3Ini = new IniFile(directory + StringTable2.GetString(1198010257));
		MapRenderer.theater4Ini = new IniFile(directory + StringTable2.GetString(1198008416));
		MapRenderer.theater5Ini = new IniFile(directory + StringTable2.GetString(1198008435));
	}

	/// <summary>
	/// An unmatched or missing theater name falls back to theater1Ini. The matches don't follow the
	/// field numbering: the third comparison selects theater5Ini.
	/// </summary>
	private void SelectTheater()
	{
		string theater = this.mapIni.GetValue(StringTable2.GetString(1198095465), StringTable2.GetString(1198095450), StringTable2.GetString(1198095400));
		theater = theater.ToUpper();
		if (theater == StringTable2.GetString(1198008412))
		{
			this.theaterIni = MapRenderer.theater1Ini;
			return;
		}
		if (theater == StringTable2.GetString(1198008364))
		{
			this.theaterIni = MapRenderer.theater2Ini;
			return;
		}
		if (theater == StringTable2.GetString(1198008353))
		{
			this.theaterIni = MapRenderer.theater5Ini;
			return;
		}
		if (theater == StringTable2.GetString(1198008374))
		{
			this.theaterIni = MapRenderer.theater3Ini;
			return;
		}
		if (theater == StringTable2.GetString(1198008325))
		{
			this.theaterIni = MapRenderer.theater4Ini;
			return;
		}
		this.theaterIni = MapRenderer.theater1Ini;
	}

	/// <summary>
	/// Each entry's value names a section whose color value is split as "r,g,b". Fewer than three
	/// parts or non-numeric text throws, and Color.FromArgb throws for components outside 0 to 255.
	/// Names ParseKind doesn't know fall into the Clear slot and overwrite its color.
	/// </summary>
	private void LoadColors()
	{
		Dictionary<string, string> kinds = this.theaterIni.GetSection(StringTable2.GetString(1198095833));
		foreach (KeyValuePair<string, string> entry in kinds)
		{
			string text = this.theaterIni.GetValue(entry.Value, StringTable2.GetString(1198069010), StringTable2.GetString(1198008344));
			string[] parts = text.Split(new char[]
			{
				','
			});
			int red = int.Parse(parts[0]);
			int green = int.Parse(parts[1]);
			int blue = int.Parse(parts[2]);
			this.kindColors[(int)this.ParseKind(entry.Value)] = Color.FromArgb(red, green, blue);
		}
	}

	/// <summary>
	/// Bounds are half-open; with mapX 10 and width 5, columns 10 to 14 are inside and 15 is
	/// outside.
	/// </summary>
	private bool IsOutsideMap(int x, int y)
	{
		return this.mapX > x || x >= this.mapX + this.mapWidth || (this.mapY > y || y >= this.mapY + this.mapHeight);
	}

	/// <summary>
	/// Guards against kind values beyond the 20 color slots.
	/// </summary>
	private Color GetColor(TileKind kind)
	{
		if ((int)kind < this.kindColors.Length)
		{
			return this.kindColors[(int)kind];
		}
		return this.transparentColor;
	}

	/// <summary>
	/// Produces one pixel per cell and leaves cells outside the map untouched. The caller owns the
	/// returned bitmap. A scale of 0 gives a zero-size Bitmap, which the Bitmap constructor rejects
	/// with ArgumentException.
	/// </summary>
	public Bitmap RenderBitmap(int scale)
	{
		Bitmap bitmap = new Bitmap(128, 128);
		bitmap.MakeTransparent(this.transparentColor);
		for (int i = 0; i < 128; i++)
		{
			for (int j = 0; j < 128; j++)
			{
				if (!this.IsOutsideMap(j, i))
				{
					Color color = default(Color);
					Tile tile = this.tiles[j, i];
					// Terrain takes priority over both the overlay and the template.
					if (tile.Terrain != null)
					{
						color = this.GetColor(TileKind.Tree);
					}
					else if (tile.OverlayIndex == 255)
					{
						// Overlay 255 marks a cell with no overlay, so the color comes from the
						// template lookup.
						color = this.GetColor(this.GetTemplateKind(tile.TileIndex, tile.SubTileIndex));
					}
					else
					{
						// Overlays 5 to 8 draw as ore and 9 to 12 as gems; every other overlay
						// value draws as gray.
						switch (tile.OverlayIndex)
						{
						case 5:
						case 6:
						case 7:
						case 8:
							color = this.GetColor(TileKind.Ore);
							break;
						case 9:
						case 10:
						case 11:
						case 12:
							color = this.GetColor(TileKind.Gems);
							break;
						default:
							color = Color.Gray;
							break;
						}
					}
					bitmap.SetPixel(j, i, color);
				}
			}
		}
		// Nearest-neighbor scaling turns each cell into a solid scale by scale block; at scale 4
		// the result is 512 by 512.
		Bitmap scaled = new Bitmap(bitmap.Width * scale, bitmap.Height * scale);
		Graphics graphics = Graphics.FromImage(scaled);
		graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
		graphics.DrawImage(bitmap, 0, 0, scaled.Width, scaled.Height);
		bitmap.Dispose();
		// Markers are drawn after scaling, so their images keep their native pixel size.
		this.DrawStartMarkers(ref graphics, scale);
		graphics.Dispose();
		return scaled;
	}

	private void DrawStartMarkers(ref Graphics graphics, int scale)
	{
		// Numbers 1 to 8 are passed, and DrawStartMarker maps each to index number - 1.
		for (int i = 1; i < 9; i++)
		{
			this.DrawStartMarker(ref graphics, i, scale);
		}
	}

	/// <summary>
	/// Centers the marker image on the cell's top-left pixel. With a 32 by 32 image at scale 4, the
	/// offset is 32 / 8 = 4 cells, so the image starts at column * 4 - 16. Integer division
	/// truncates odd sizes.
	/// </summary>
	private void DrawStartMarker(ref Graphics graphics, int number, int scale)
	{
		Overlay marker = this.startMarkers[number - 1];
		if (!marker.IsSet)
		{
			return;
		}
		if (MapRenderer.markerImages[number - 1] == null)
		{
			return;
		}
		Bitmap bitmap;
		// Copying under a lock on the shared static array serializes threads that copy the same
		// image; this call then draws and disposes its own copy.
		lock (MapRenderer.markerImages)
		{
			bitmap = AppState.CopyBitmap(MapRenderer.markerImages[number - 1]);
		}
		int num = bitmap.Height / (2 * scale);
		int num2 = bitmap.Width / (2 * scale);
		graphics.DrawImageUnscaledAndClipped(bitmap, new Rectangle(new Point((marker.Column - num2) * scale, (marker.Row - num) * scale), new Size(bitmap.Width, bitmap.Height)));
		bitmap.Dispose();
		graphics.Flush();
	}

	/// <summary>
	/// Joins the section's values in the dictionary's enumeration order. The chunk stream decodes
	/// correctly only if that order matches the order of the keys. A missing section makes the
	/// foreach throw NullReferenceException, and invalid base64 makes FromBase64String throw
	/// FormatException.
	/// </summary>
	private MemoryStream ReadPackedSection(string section)
	{
		Dictionary<string, string> entries = this.mapIni.GetSection(section);
		StringBuilder stringBuilder = new StringBuilder();
		foreach (KeyValuePair<string, string> entry in entries)
		{
			stringBuilder.Append(entry.Value);
		}
		byte[] packed = Convert.FromBase64String(stringBuilder.ToString());
		List<byte[]> blocks = new List<byte[]>();
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(packed));
		try
		{
			// The loop ends only when reading the next header throws EndOfStreamException. Each
			// chunk fills a new 8192-byte block, so the output is a multiple of 8192 bytes; the
			// tile section's 49152 bytes take six blocks.
			for (;;)
			{
				// Bit 29 of each chunk header is masked off, leaving the compressed
				// length; a length past the end of the data is clamped so the last chunk reads
				// only what remains.
				uint length = binaryReader.ReadUInt32() & 3758096383U;
				long remaining = binaryReader.BaseStream.Length - binaryReader.BaseStream.Position;
				if (length > remaining)
				{
					length = (uint)remaining;
				}
				byte[] unpacked = new byte[8192];
				byte[] chunk = binaryReader.ReadBytes((int)length);
				Lz77Decoder.Decompress(chunk, unpacked);
				blocks.Add(unpacked);
			}
		}
		catch (EndOfStreamException)
		{
		}
		MemoryStream memoryStream = new MemoryStream();
		foreach (byte[] block in blocks)
		{
			memoryStream.Write(block, 0, block.Length);
		}
		memoryStream.Position = 0L;
		return memoryStream;
	}

	/// <summary>
	/// Template 65535 means no template. Otherwise the theater INI section is the template number
	/// and the key is the sub-tile index. A missing entry defaults to the same name that ParseKind
	/// maps to Clear.
	/// </summary>
	private TileKind GetTemplateKind(int template, int index)
	{
		if (template == 65535)
		{
			return TileKind.Clear;
		}
		string section = template.ToString();
		string key = index.ToString();
		string name = this.theaterIni.GetValue(section, key, StringTable2.GetString(1198095416));
		return this.ParseKind(name);
	}

	/// <summary>
	/// Uses exact, case-sensitive comparison, and any unmatched name returns Clear.
	/// </summary>
	private TileKind ParseKind(string name)
	{
		if (name == StringTable2.GetString(1198008558))
		{
			return TileKind.Rough;
		}
		if (name == StringTable2.GetString(1198095416))
		{
			return TileKind.Clear;
		}
		if (name == StringTable2.GetString(1198095587))
		{
			return TileKind.Road;
		}
		if (name == StringTable2.GetString(1198008546))
		{
			return TileKind.Water;
		}
		if (name == StringTable2.GetString(1198095391))
		{
			return TileKind.Rock;
		}
		if (name == StringTable2.GetString(1198095552))
		{
			return TileKind.Tree;
		}
		if (name == StringTable2.GetString(1198008567))
		{
			return TileKind.Beach;
		}
		if (name == StringTable2.GetString(1198008523))
		{
			return TileKind.River;
		}
		if (name == StringTable2.GetString(1198008540))
		{
			return TileKind.Wall;
		}
		if (name == StringTable2.GetString(1198008528))
		{
			return TileKind.Ore;
		}
		if (name == StringTable2.GetString(1198008490))
		{
			return TileKind.Gems;
		}
		return TileKind.Clear;
	}

	private IniFile mapIni;

	private IniFile theaterIni;

	private static IniFile theater1Ini;

	private static IniFile theater2Ini;

	private static IniFile theater3Ini;

	private static IniFile theater5Ini;

	private static IniFile theater4Ini;

	/// <summary>
	/// Indexed [column, row], the reverse of the row-major flat array.
	/// </summary>
	private Tile[,] tiles = new Tile[128, 128];

	private Color transparentColor = default(Color);

	/// <summary>
	/// One color per TileKind value; kinds that no theater entry sets keep default(Color).
	/// </summary>
	private Color[] kindColors = new Color[20];

	private Overlay[] startMarkers = new Overlay[8];

	private static bool assetsLoaded = false;

	/// <summary>
	/// Shared across all instances, and locked while a copy is made.
	/// </summary>
	private static Bitmap[] markerImages = new Bitmap[8];

	private int mapWidth = -1;

	private int mapHeight = -1;

	private int mapY = -1;

	private int mapX = -1;
}
