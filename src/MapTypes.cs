/// <summary>
/// Ground kinds of the first game's map preview; each value indexes MapRenderer's colour table.
/// </summary>
internal enum TileKind
{
    Clear,
    Rough,
    Road,
    Water,
    Rock,
    Tree,
    Beach,
    River,
    Wall,
    Ore,
    Gems
}

/// <summary>
/// One cell of the first game's 128 by 128 map.
/// </summary>
internal struct Tile
{
    public int TileIndex;

    public int SubTileIndex;

    public int OverlayIndex;

    /// <summary>
    /// Waypoint number plus one; zero means no waypoint.
    /// </summary>
    public int Waypoint;

    public string Terrain;
}

/// <summary>
/// A player start marker: the cell it is drawn on, once set.
/// </summary>
internal struct Overlay
{
    public bool IsSet;

    public int Row;

    public int Column;
}
