/*
 * Three small data types. NamePair holds two strings fixed at construction. BuildInfo reads a
 * build number, a marker test and a date out of one version string. GeoPoint holds place data and
 * measures the great-circle distance between two points with the haversine formula.
 */
using System;
using System.Windows.Forms;

public sealed class NamePair
{
    string first, second;

	public NamePair(string fileName, string fileTime)
	{
        first = fileName;
        second = fileTime;
	}
	public string First() {
        return first;
    }
	public string Second() {
        return second;
    }
}
public sealed class BuildInfo {
    string text;

    public BuildInfo(string value) {
        text = value;
    }

    /// <summary>
    /// These are mutable static fields, so GetBuildNumber returns whatever Code1 holds at call
    /// time.
    /// </summary>
    public static int Code1 = 1, Code7 = 7, Code3 = 3, Code6 = 6, Code2 = 2, Code5 = 5, Code4 = 4;
    public static int Code8 = 8, Code9 = 9, Code10 = 10, Code11 = 11, Code12 = 12;
    public static int Code21 = 21, Code22 = 22, Code23 = 23, Code24 = 24;
    public static int Code30 = 30, Code31 = 31, Code32 = 32, Code33 = 33;

    public int GetBuildNumber() {
	    if (text == null || text == string.Empty)
			return Code1;
		// Characters 4 to 6 are read as a number and offset by 105: text holding "112" there gives
		// 7. Text shorter than seven characters, or not numeric there, throws.
		return Convert.ToInt32(text.Substring(4, 3)) - 105;
	}
    public bool LacksMarker() {
        // Unlike GetBuildNumber, this does not test for null text.
        return text.IndexOf(StringTable2.GetString(1198018025)) < 0;
    }
    /**
     * If the date cannot be found, return now as the date.
     */ 
    public DateTime ParseTimestamp()
	{
		// Stopping before Length - 9 keeps the eight characters after the blank inside the text.
		// Only the first whitespace is tried: a failed parse breaks out and the current time is
		// returned.
		for (int i = 0; i < text.Length - 9; i++) {
			if (Char.IsWhiteSpace(text[i])) {
				string dateText = text.Substring(i + 1, 8);
				try {
                    // A null provider makes ParseExact use the current culture.
                    return DateTime.ParseExact(dateText, StringTable2.GetString(1198018018), null);
				} catch (Exception e) {
				    System.Console.Write(e.Message);
				    break;
				}
			}
		}
		return DateTime.Now;
	}
    /**
     * The raw version information we were given.
     */ 
    public string GetText() {
        return text;
    }
}
public sealed class GeoPoint
{
    public string code;
    public string name;
    public string region;
    public string type;
    public string description;
    public double latitude;
    public double longitude;
    public int rank;
    public int population;
    public string label;
    public int level;

    /// <summary>
    /// 12756.4 is Earth's diameter in kilometres, so distances come back in kilometres; the
    /// diameter takes the place of twice the radius in the haversine formula.
    /// </summary>
    private static double earthDiameter = 12756.4;
    private static double pi = 3.14159265;
    private static double degreesToRadians = pi / 180.0;

    public double DistanceTo(GeoPoint other)
    {
        double latDeltaRadians;
        double lngDeltaRadians;
        double calc;

        double lat0 = this.latitude;
        double lng0 = this.longitude;
        double lat1 = other.latitude;
        double lng1 = other.longitude;

        // Convert to radians
        lat0 *= degreesToRadians;
        // Both latitudes are converted in place because their cosines are needed; longitudes are
        // needed only as a difference.
        lat1 *= degreesToRadians;
        latDeltaRadians = lat1 - lat0;
        lngDeltaRadians = (lng1 - lng0) * degreesToRadians;

        calc = Math.Pow(Math.Sin(latDeltaRadians / 2.0), 2.0) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Pow(Math.Sin(lngDeltaRadians / 2.0), 2.0);
        // Example: two points one degree of latitude apart on one meridian give calc of about
        // 0.0000762 and a result of about 111.3 km.
        return earthDiameter * Math.Atan2(Math.Sqrt(calc), Math.Sqrt(1.0 - calc));
    }
}
