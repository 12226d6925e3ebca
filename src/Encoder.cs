using System;
using System.Text;

/// <summary>
/// Filter for shown chat text: when the setting is on, control characters (formatting codes) are
/// dropped.
/// </summary>
public static class Encoder
{
    private static bool enabled;

    /// <summary>
    /// Turns the filter on.
    /// </summary>
    public static void EnableFilter()
    {
        enabled = true;
    }

    public static string FilterText(string text)
    {
        if (!enabled)
        {
            return text;
        }

        StringBuilder shown = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            if (!char.IsControl(c))
            {
                shown.Append(c);
            }
        }
        return shown.ToString();
    }
}
