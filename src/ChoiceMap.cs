using System.Collections.Generic;

/// <summary>
/// Shared lookup from a chat colour code to its index, built on first use by
/// MainForm.DrawChatLine.
/// </summary>
internal static class ChoiceMap
{
    public static Dictionary<string, int> ColorCodeIndex;
}
