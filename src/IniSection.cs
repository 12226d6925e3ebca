using System;
using System.Collections.Generic;

/// <summary>
/// Represents a section in an ini file.
/// </summary>
public sealed class IniSection
{
    /// <summary>
    /// keys, lowerCaseKeys and values are parallel lists: one index means the same key in all
    /// three, and lowerCaseKeys holds no duplicates.
    /// </summary>
    private List<string> keys;
    private List<string> lowerCaseKeys;
    private List<string> values;
    /// <summary>
    /// Lowercased keys pending deletion; IniFile.SaveAs removes their lines, and SetValue takes a
    /// key back off.
    /// </summary>
    private List<string> keysRemovedSinceLastSave;
    private string name;

    /// <summary>
    /// Constructs a section that will use the given section name.
    /// </summary>
    /// <param name="name">The name of the section.</param>
    public IniSection(string name)
    {
        this.name = name;
        keys = new List<string>();
        lowerCaseKeys = new List<string>();
        values = new List<string>();
        keysRemovedSinceLastSave = new List<string>();
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// Returns the value of the specified key parsed as a string.
    /// If a value that can be parsed doesn't exist, defaultValue is returned.
    /// </summary>
    /// <param name="key"> The key to look for</param>
    /// <param name="defaultValue"> The default string to return</param>
    /// <param name="valueFound"> a bool that is changed to true if the key is found, otherwise it's false</param>
    /// <returns>The string parsed from the specified key's value</returns>
    public string GetValue(string key, string defaultValue, out bool valueFound)
    {
        // Lookup ignores case; the returned text includes any trailing comment.
        if (key == null || key.Length == 0)
        {
            throw new ArgumentException("The key must not be null or empty!");
        }

        int index = lowerCaseKeys.IndexOf(key.ToLowerInvariant());
        valueFound = index > -1;
        if (valueFound)
        {
            return values[index];
        }

        return defaultValue;
    }

    /// <summary>
    /// Sets the value of a key.
    /// </summary>
    /// <param name="key">The key to set the value of.</param>
    /// <param name="value">The string to set the value to.</param>
    public void SetValue(string key, string value)
    {
        if (key == null || key.Length == 0)
        {
            throw new ArgumentException("The key must not be null or empty!");
        }

        string lowerCaseKey = key.ToLowerInvariant();
        int index = lowerCaseKeys.IndexOf(lowerCaseKey);
        bool valueFound = index > -1;
        // An existing key keeps its first casing; only the value changes. Example: after "Volume",
        // SetValue("VOLUME", "3") still writes "Volume".
        if (valueFound)
        {
            values[index] = value;
            return;
        }

        keys.Add(key);
        lowerCaseKeys.Add(lowerCaseKey);
        values.Add(value);
        // Re-adding a removed key cancels its pending deletion, so SaveAs keeps the new line.
        keysRemovedSinceLastSave.Remove(lowerCaseKey);
    }

    /// <summary>
    /// Returns the value of the specified key parsed as an integer.
    /// If a value that can be parsed doesn't exist, defaultValue is returned.
    /// </summary>
    /// <param name="key">The key to look for</param>
    /// <param name="defaultValue">The default integer value to return</param>
    /// <param name="valueFound">A bool that is changed to true if the key is found, otherwise it's false</param>
    /// <returns>The integer parsed from the specified key's value</returns>
    public int GetInt(string key, int defaultValue, out bool valueFound)
    {
        string iniValue = GetValue(key, defaultValue.ToString(), out valueFound);

        if (valueFound)
        {
            try
            {
                // Only text before ';' or '#' is parsed, and int.Parse accepts surrounding white
                // space. Example: "60 ; fps" gives 60. Non-numbers and values outside int range
                // report not found and return defaultValue.
                iniValue = SplitAtSeparator(iniValue)[0];
                return int.Parse(iniValue);
            }
            catch
            {
                valueFound = false;
                return defaultValue;
            }
        }

        return defaultValue;
    }

    /// <summary>
    /// Sets the value of a key.
    /// </summary>
    /// <param name="key">The key to set the value of.</param>
    /// <param name="value">The integer to set the value to.</param>
    /// <param name="preserveComment">If true, the value is stored so that possible comments on the value are not overwritten.</param>
    public void SetInt(string key, int value, bool preserveComment)
    {
        bool valueFound = true;
        string originalValue = GetValue(key, String.Empty, out valueFound);
        string comment = String.Empty;

        if (valueFound)
        {
            if (preserveComment)
            {
                // The comment keeps its separator but not the white space before it. Example: "5
                // ;max" set to 7 becomes "7;max".
                comment = SplitAtSeparator(originalValue)[1];
            }
        }

        originalValue = value.ToString() + comment;
        SetValue(key, originalValue);
    }

    /// <summary>
    /// Returns the value of the specified key parsed as a character.
    /// If a value that can be parsed doesn't exist, defaultValue is returned.
    /// </summary>
    /// <param name="key">The key to look for</param>
    /// <param name="defaultValue">The default character to return</param>
    /// <param name="valueFound">A bool that is changed to true if the key is found, otherwise it's false</param>
    /// <returns>The character parsed from the specified key's value</returns>
    public char GetChar(string key, char defaultValue, out bool valueFound)
    {
        string iniValue = GetValue(key, defaultValue.ToString(), out valueFound);

        if (valueFound)
        {
            try
            {
                iniValue = SplitAtSeparator(iniValue)[0];
                // An empty value before the comment throws here and yields defaultValue.
                return iniValue[0];
            }
            catch
            {
                valueFound = false;
                return defaultValue;
            }
        }

        return defaultValue;
    }

    /// <summary>
    /// Sets the value of a key.
    /// </summary>
    /// <param name="key">The key to set the value of.</param>
    /// <param name="value">The character to set the value to.</param>
    /// <param name="preserveComment">If true, the value is stored so that possible comments on the value are not overwritten.</param>
    public void SetChar(string key, char value, bool preserveComment)
    {
        bool valueFound = true;
        string originalValue = GetValue(key, String.Empty, out valueFound);
        string comment = String.Empty;

        if (valueFound)
        {
            if (preserveComment)
            {
                comment = SplitAtSeparator(originalValue)[1];
            }
        }

        originalValue = value.ToString() + comment;
        SetValue(key, originalValue);
    }

    /// <summary>
    /// Returns the value of the specified key parsed as a boolean.
    /// If a value that can be parsed doesn't exist, defaultValue is returned.
    /// </summary>
    /// <param name="key">The key to look for</param>
    /// <param name="defaultValue">The default boolean value to return</param>
    /// <param name="valueFound">A bool that is changed to true if the key is found, otherwise it's false</param>
    /// <returns>The boolean parsed from the specified key's value</returns>
    public bool GetBool(string key, bool defaultValue, out bool valueFound)
    {
        string iniValue = GetValue(key, defaultValue.ToString(), out valueFound);
        bool value = defaultValue;

        // An empty value, or nothing before the comment, reports not found.
        if (valueFound && iniValue.Length > 0)
        {
            iniValue = SplitAtSeparator(iniValue)[0];
            if (iniValue.Length < 1)
            {
                valueFound = false;
                return defaultValue;
            }

            // Only the first letter decides: a, e, t or y mean true; d, f, i or n mean false.
            // Example: "Yes" is true, "no" false. Other values, such as "on", must parse as
            // exactly 0 or 1; otherwise valueFound is false and defaultValue is returned.
            switch (char.ToLower(iniValue[0]))
            {
                case 'a':
                case 'e':
                case 't':
                case 'y':
                    value = true;
                    break;
                case 'd':
                case 'f':
                case 'i':
                case 'n':
                    value = false;
                    break;
                default:
                    try
                    {
                        int returnValue = int.Parse(iniValue);
                        if (returnValue == 0)
                        {
                            value = false;
                        }
                        else if (returnValue == 1)
                        {
                            value = true;
                        }
                        else
                        {
                            valueFound = false;
                        }
                    }
                    catch
                    {
                        valueFound = false;
                    }

                    break;
            }
        }
        else
        {
            valueFound = false;
        }
        return value;
    }

    /// <summary>
    /// Sets the value of a key.
    /// </summary>
    /// <param name="key">The key to set the value of.</param>
    /// <param name="value">The boolean to set the value to.</param>
    /// <param name="stringFormat">The format in which the value is written.</param>
    /// <param name="preserveComment">If true, the value is stored so that possible comments on the value are not overwritten.</param>
    public void SetBool(string key, bool value, ConfigFileFormat stringFormat, bool preserveComment)
    {
        bool valueFound = true;
        string originalValue = GetValue(key, String.Empty, out valueFound);
        string comment = String.Empty;

        if (valueFound)
        {
            if (preserveComment)
            {
                // The comment is kept as in SetInt.
                comment = SplitAtSeparator(originalValue)[1];
            }
        }

        switch (stringFormat)
        {
            case ConfigFileFormat.TrueOrFalse:
                originalValue = value ? StringTable2.GetString(1198094539) : StringTable2.GetString(1198071444);
                break;
            case ConfigFileFormat.OneOrZero:
                originalValue = value ? StringTable2.GetString(1198069452) : StringTable2.GetString(1198113396);
                break;
            case ConfigFileFormat.YesOrNo:
                originalValue = value ? StringTable2.GetString(1198010698) : StringTable2.GetString(1198010741);
                break;
            case ConfigFileFormat.OnOrOff:
                originalValue = value ? StringTable2.GetString(1198010665) : StringTable2.GetString(1198010712);
                break;
            case ConfigFileFormat.EnabledOrDisabled:
                originalValue = value ? StringTable2.GetString(1198010678) : StringTable2.GetString(1198010684);
                break;
            default:
                // Other formats use bool.ToString, giving "True" or "False".
                originalValue = value.ToString();
                break;
        }

        // The comment begins with its separator, so appending keeps value and comment apart.
        originalValue += comment;
        SetValue(key, originalValue);
    }

    /// <summary>
    /// Parses an array from an ini value by dividing it to it's value (the first item in the array) and an (optional) comment (second item in the array)
    /// </summary>
    /// <param name="iniValue">The ini value to parse</param>
    /// <returns>A string array - first item is the value, second item the comment.</returns>
    protected string[] SplitAtSeparator(string iniValue)
    {
        int index;
        // Splits at the earlier of ';' and '#'. Example: "1 # a ; b" gives "1 " and "# a ; b".
        // Without either, the comment is empty.
        int semicolonIndex = iniValue.IndexOf(';');
        int hashIndex = iniValue.IndexOf("#");
        string[] valueArray = new string[2];
        if (semicolonIndex >= 0 && hashIndex >= 0)
        {
            index = Math.Min(semicolonIndex, hashIndex); // In case both a number sign and a semicolon are found, pick the one that comes first.
        }
        else if (semicolonIndex >= 0)
        {
            index = semicolonIndex;
        }
        else
        {
            index = hashIndex;
        }

        if (index > -1)
        {
            valueArray[0] = iniValue.Substring(0, index);
            valueArray[1] = iniValue.Substring(index);
        }
        else
        {
            valueArray[0] = iniValue;
            valueArray[1] = String.Empty;
        }

        return valueArray;
    }

    /// <summary>
    /// Removes the key and its value.
    /// </summary>
    /// <param name="key">The key to remove from the section.</param>
    public void RemoveKey(string key)
    {
        // Stored lowercased to match what SaveAs compares against.
        key = key.ToLowerInvariant();
        int index = -1;
        for (int i = 0; i < lowerCaseKeys.Count; i++)
        {
            if (lowerCaseKeys[i].Equals(key))
            {
                index = i;
                break;
            }
        }

        if (index > -1)
        {
            keys.RemoveAt(index);
            lowerCaseKeys.RemoveAt(index);
            values.RemoveAt(index);
            keysRemovedSinceLastSave.Add(key);
        }
    }

    /// <summary>
    /// Removes all keys and values from the section.
    /// </summary>
    public void Clear()
    {
        // Every current key is queued for removal, so on save the section's key lines are removed
        // while the header stays.
        keysRemovedSinceLastSave.AddRange(lowerCaseKeys);
        keys.Clear();
        lowerCaseKeys.Clear();
        values.Clear();
    }

    public List<string> GetOriginalKeys()
    {
        // Copies, so callers can't break the parallel lists.
        return new List<string>(keys);
    }

    public List<string> GetLowerKeys()
    {
        return new List<string>(lowerCaseKeys);
    }

    public Dictionary<string, string> ToDictionary()
    {
        return ToDictionary(false);
    }

    public List<string> GetDeletedKeys()
    {
        return new List<string>(keysRemovedSinceLastSave);
    }

    public void ClearDeletedKeys()
    {
        keysRemovedSinceLastSave.Clear();
    }

    /// <summary>
    /// Returns the keys and values of the section.
    /// </summary>
    /// <param name="lowerCaseKeys">If true, the keys are returned in lower case.</param>
    public Dictionary<string, string> ToDictionary(bool lowerCaseKeys)
    {
        Dictionary<string, string> keysAndValues = new Dictionary<string, string>();
        for (int i = 0; i < keys.Count; i++)
        {
            // Keys are unique because lowerCaseKeys has no duplicates, so Add never throws here.
            keysAndValues.Add(lowerCaseKeys ? this.lowerCaseKeys[i] : keys[i], values[i]);
        }
        return keysAndValues;
    }

    public string GetSectionName()
    {
        return name;
    }
}
