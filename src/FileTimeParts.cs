/// <summary>
/// The low and high parts of a 64-bit file time.
/// </summary>
public struct FileTimeParts
{
    public uint Low;
    public uint High;

    public static long ToInt64(FileTimeParts parts)
    {
        // Low is unsigned, so it isn't sign-extended. Example: High 1, Low 2 gives 4294967298.
        return ((long)parts.High << 32) + parts.Low;
    }
}
