// Stand-in for the program's hidden-string table. The real texts are not in the project: each id
// answers its own decimal text, so distinct ids stay distinct keys, file names and protocol words.
using System.Globalization;

internal static class StringTable2
{
    /// <summary>The one id that is only used as a culture name.</summary>
    private const int CultureNameId = 1198073824;

    public static string GetString(int id)
    {
        if (id == CultureNameId)
        {
            return CultureInfo.InvariantCulture.Name;
        }
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
