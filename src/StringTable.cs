using System.Collections;

public static partial class StringTable
{
    private static Hashtable tables;

    /// <summary>
    /// Returns null for a null key, a key matching the StringTable2.GetString(1198066368) value, an
    /// unknown section, or a missing key.
    /// </summary>
    public static string LoadTable(string section, string key)
    {
        // Loaded lazily on first call.
        if (tables == null)
        {
            FillTables();
        }

        if (key == null || key == StringTable2.GetString(1198066368))
        {
            return null;
        }

        if (!tables.ContainsKey(section))
        {
            return null;
        }

        return (string)((Hashtable)tables[section])[key];
    }
}
