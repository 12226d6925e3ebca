using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Decoding of encoded chat words and of the details a user's ident carries.
/// </summary>
public static class Helpers
{
    private static Dictionary<string, string> details = new Dictionary<string, string>();

    /// <summary>
    /// Decodes one base64 word to text.
    /// </summary>
    public static string DecodeBase64(string word)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(word));
    }

    /// <summary>
    /// Remembers the decoded details of a user's ident under the nick.
    /// </summary>
    public static void RememberDetails(string ident, string nick)
    {
        string decoded = DecodeBase64(ident);
        lock (details)
        {
            details[nick] = decoded;
        }
    }

    /// <summary>
    /// One ';'-separated field of the decoded ident.
    /// </summary>
    public static string GetIdentField(string ident, int field)
    {
        return DecodeBase64(ident).Split(';')[field];
    }

    /// <summary>
    /// Forgets the remembered details (at start).
    /// </summary>
    public static void ClearDetails()
    {
        lock (details)
        {
            details.Clear();
        }
    }
}
