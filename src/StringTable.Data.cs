using System.Collections;

public static partial class StringTable
{
    /// <summary>
    /// Fills the tables from the program's hidden resource. Its data is not in the project, so the
    /// tables start empty and every lookup answers null.
    /// </summary>
    private static void FillTables()
    {
        tables = new Hashtable();
    }
}
