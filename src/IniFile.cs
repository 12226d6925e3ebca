using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// A class capable of reading and writing ini files.
/// </summary>
public sealed class IniFile
{
    /// <summary>
    /// Sections in the order first seen; SaveAs appends missing sections to the file in this order.
    /// </summary>
    protected List<IniSection> Sections;
    /// <summary>
    /// Lowercased names of sections removed since the last load; SaveAs strips their lines from the
    /// file.
    /// </summary>
    protected List<string> DeletedSections;
    /// <summary>
    /// Set only when SaveAs runs with a null path.
    /// </summary>
    protected string Content;

    /// <summary>
    /// The path of the ini file.
    /// </summary>
    public string FilePath;

    /// <summary>
    /// If true, only a few recognised lines are read into memory.
    /// </summary>
    public bool SkipUnknownLines;

    /// <summary>
    /// If true, the first letter of each key is written in upper case when saving.
    /// </summary>
    public bool CapitalizeKeys = DefaultCapitalizeKeys;

    /// <summary>
    /// Format used by the SetBool overloads that take no format.
    /// </summary>
    public ConfigFileFormat BoolStyle = DefaultBoolStyle;

    /// <summary>
    /// Every constructor replaces this value, via Load, LoadBytes or direct assignment.
    /// </summary>
    public Encoding Encoding = GetDosEncoding();

    /// <summary>
    /// Constructs an IniFile from an ini file in the given path.
    /// </summary>
    /// <param name="path">The path to the ini file to be loaded.</param>
    /// <param name="capitalizeKeys">Whether keys are written with a capital first letter.</param>
    /// <param name="boolStyle">The format used for writing boolean values.</param>
    /// <param name="encoding">The file encoding of the ini file.</param>
    public IniFile(string path, bool capitalizeKeys, ConfigFileFormat boolStyle, Encoding encoding)
    {
        if (encoding == null)
        {
            throw new ArgumentNullException("Encoding parameter is null!");
        }

        if (path == null)
        {
            throw new ArgumentNullException("Path parameter is null!");
        }

        CapitalizeKeys = capitalizeKeys;
        BoolStyle = boolStyle;
        Load(path, encoding); // Read the file into memory
    }

    /// <summary>
    /// Constructs an IniFile from a byte array.
    /// </summary>
    public IniFile(byte[] data)
    {
        CapitalizeKeys = DefaultCapitalizeKeys;
        BoolStyle = DefaultBoolStyle;
        // FilePath stays null, so Save produces text readable through GetContent instead of
        // writing a file.
        LoadBytes(data, DefaultEncoding);
    }

    public IniFile(string path, bool capitalizeKeys, ConfigFileFormat boolStyle, Encoding encoding, bool skipUnknownLines)
    {
        if (encoding == null)
        {
            throw new ArgumentNullException("Encoding parameter is null!");
        }

        if (path == null)
        {
            throw new ArgumentNullException("Path parameter is null!");
        }

        CapitalizeKeys = capitalizeKeys;
        BoolStyle = boolStyle;
        // Must be set before Load, because ReadLines filters lines while the file is parsed.
        SkipUnknownLines = skipUnknownLines;
        Load(path, encoding);
    }

    public IniFile(string path, bool capitalizeKeys, ConfigFileFormat boolStyle)
        : this(path, capitalizeKeys, boolStyle, DefaultEncoding)
    {
    }

    public IniFile(string path, bool capitalizeKeys)
        : this(path, capitalizeKeys, DefaultBoolStyle, DefaultEncoding)
    {
    }

    public IniFile(string path, ConfigFileFormat boolStyle, Encoding encoding)
        : this(path, DefaultCapitalizeKeys, boolStyle, encoding)
    {
    }

    public IniFile(string path, Encoding encoding)
        : this(path, DefaultCapitalizeKeys, DefaultBoolStyle, encoding)
    {
    }

    public IniFile(string path, ConfigFileFormat boolStyle)
        : this(path, DefaultCapitalizeKeys, boolStyle, DefaultEncoding)
    {
    }

    public IniFile(string path)
        : this(path, DefaultCapitalizeKeys, DefaultBoolStyle, DefaultEncoding)
    {
    }

    /// <summary>
    /// Constructs an IniFile from the given contents, using the given path for saving.
    /// </summary>
    public IniFile(string filePath, string content, bool capitalizeKeys, ConfigFileFormat boolStyle, Encoding encoding)
    {
        FilePath = filePath;
        BoolStyle = boolStyle;
        CapitalizeKeys = capitalizeKeys;
        Encoding = encoding;
        // The text goes through bytes so Parse reads it the same way as a file; FilePath is only
        // used by Save.
        byte[] bytes = Encoding.GetBytes(content);
        MemoryStream stream = new MemoryStream(bytes);
        StreamReader reader = new StreamReader(stream, Encoding);
        Parse(reader);
    }

    public IniFile(string filePath, string content)
        : this(filePath, content, DefaultCapitalizeKeys, DefaultBoolStyle, DefaultEncoding)
    {
    }

    public IniFile(string filePath, string content, ConfigFileFormat boolStyle)
        : this(filePath, content, DefaultCapitalizeKeys, boolStyle, DefaultEncoding)
    {
    }

    public IniFile(string filePath, string content, Encoding encoding)
        : this(filePath, content, DefaultCapitalizeKeys, DefaultBoolStyle, encoding)
    {
    }

    public IniFile(string filePath, string content, ConfigFileFormat boolStyle, Encoding encoding)
        : this(filePath, content, DefaultCapitalizeKeys, boolStyle, encoding)
    {
    }

    public IniFile(string filePath, string content, bool capitalizeKeys)
        : this(filePath, content, capitalizeKeys, DefaultBoolStyle, DefaultEncoding)
    {
    }

    public IniFile(string filePath, string content, bool capitalizeKeys, ConfigFileFormat boolStyle)
        : this(filePath, content, capitalizeKeys, boolStyle, DefaultEncoding)
    {
    }

    /// <summary>
    /// The field initializers and constructors read these statics when an object is built, so
    /// changing them affects only objects built afterwards.
    /// </summary>
    public static ConfigFileFormat DefaultBoolStyle = ConfigFileFormat.OneOrZero;

    /// <summary>
    /// Default for preserveComment in the SetInt, SetChar and SetBool overloads that omit it.
    /// </summary>
    public static bool DefaultPreserveComments = false;

    public static bool DefaultCapitalizeKeys = true;

    public static Encoding DefaultEncoding = Encoding.UTF8;

    /// <summary>
    /// Returns the DOS code page encoding.
    /// </summary>
    public static Encoding GetDosEncoding()
    {
        // Code page 437; also the initial value of the Encoding field.
        return Encoding.GetEncoding(437);
    }

    /// <summary>
    /// Returns the contents produced by the last save made without a path.
    /// </summary>
    public string GetContent()
    {
        // Null until SaveAs runs with a null path; saving to a file leaves it unchanged.
        return Content;
    }

    /// <summary>
    /// Loads an ini file from the given path using the current encoding.
    /// </summary>
    public void Load(string path)
    {
        Load(path, Encoding);
    }

    /// <summary>
    /// Loads an ini file after all previous values in the IniFile object (if any) have been cleared.
    /// </summary>
    public void Load(string path, Encoding encoding)
    {
        // A missing or unopenable file gives an empty IniFile rather than an error; FilePath is
        // still kept, so Save creates the file.
        FilePath = path;
        Encoding = encoding;

        StreamReader reader = null;
        if (File.Exists(FilePath))
        {
            try
            {
                reader = new StreamReader(FilePath, Encoding);
            }
            catch
            {
                // Just continue with an empty file on failure.
            }
        }
        Parse(reader);
    }

    /// <summary>
    /// Loads an ini file based on a byte array after all previous values in the IniFile object (if any) have been cleared.
    /// </summary>
    public void LoadBytes(byte[] data, Encoding encoding)
    {
        // FilePath is cleared, so a later Save writes to Content instead of disk.
        FilePath = null;
        Encoding = encoding;
        StreamReader replayReader = new StreamReader(new MemoryStream(data), Encoding);
        Parse(replayReader);
    }

    /// <summary>
    /// Parses the ini file StreamReader for easy access.
    /// </summary>
    protected void Parse(StreamReader reader)
    {
        // Both lists are rebuilt before the null check, so loading a missing file also discards
        // earlier sections and pending removals.
        Sections = new List<IniSection>();
        DeletedSections = new List<string>();

        // Don't bother reading if no file was found.
        if (reader == null)
        {
            return;
        }

        // Any exception ends parsing quietly, keeping the sections read so far.
        try
        {
            string iniLine = null;
            IniSection currentSectionRef = null;
            string[] parsedParts;

            List<string> iniLines = ReadLines(reader, SkipUnknownLines);

            for (int i = 0; i < iniLines.Count; i++)
            {
                iniLine = iniLines[i];
                // A header starts with '[' and has a ']' anywhere; text after ']' is ignored.
                // Example: "[Video] ;x" gives "Video".
                if (iniLine.StartsWith("[") && iniLine.Contains("]"))
                {
                    string sectionName = iniLine.Substring(1, iniLine.IndexOf("]") - 1);
                    // A name containing '[' is not a header; currentSectionRef is left unchanged,
                    // so the following keys join the previous section.
                    if (!sectionName.Contains("["))
                    {
                        currentSectionRef = null;
                        int sectionIndex = -1;
                        // Names are compared case-sensitively here.
                        for (int s = 0; s < Sections.Count; s++)
                        {
                            IniSection section = Sections[s];
                            if (section.GetName().Equals(sectionName))
                            {
                                sectionIndex = s;
                            }
                        }
                        // Only the first occurrence of a name is loaded; under a repeated header
                        // currentSectionRef is null, so its keys are skipped until the next
                        // header.
                        if (sectionIndex > -1)
                        {
                            currentSectionRef = Sections[sectionIndex];
                        }

                        if (currentSectionRef == null)
                        {
                            currentSectionRef = new IniSection(sectionName);
                            Sections.Add(currentSectionRef);
                        }
                        else
                        {
                            currentSectionRef = null;
                        }
                    }
                }
                else if (currentSectionRef != null)
                {
                    // Lines before the first header, comments and lines without '=' are ignored. A
                    // key repeated within a section keeps its last value.
                    parsedParts = SplitKeyValue(iniLine);
                    if (parsedParts != null && parsedParts.Length == 2)
                    {
                        currentSectionRef.SetValue(parsedParts[0], parsedParts[1]);
                    }
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Uses the stored path; when that is null the result goes to GetContent.
    /// </summary>
    public void Save()
    {
        SaveAs(FilePath, Encoding);
    }

    /// <summary>
    /// Writes an ini file either to a file or, if the path is null, to a string.
    /// </summary>
    public void SaveAs(string path, Encoding encoding)
    {
        List<string> iniLines;
        StreamReader reader;
        // Existing lines are re-read from FilePath, in the encoding it was loaded with and all of
        // them, so the loaded file's comments and layout carry over. If it can't be opened, reader
        // stays null, ReadLines throws, and the outer catch starts from an empty list.
        try
        {
            reader = null;
            try
            {
                reader = new StreamReader(FilePath, Encoding, false);
            }
            catch
            {
            }
            iniLines = ReadLines(reader, false);
        }
        catch (Exception)
        {
            iniLines = new List<string>();
        }

        Dictionary<string, string> keysAndValues;
        foreach (IniSection section in Sections)
        {
            keysAndValues = section.ToDictionary();
            foreach (KeyValuePair<string, string> iniKey in keysAndValues)
            {
                string lineToInsert = iniKey.Key;
                // Keys are never empty because IniSection.SetValue rejects them, so [0] exists.
                // Lookups ignore case, so the capitalised line still replaces an existing
                // "volume=" line.
                if (CapitalizeKeys)
                {
                    lineToInsert = char.ToUpper(lineToInsert[0])
                    + lineToInsert.Substring(1, lineToInsert.Length - 1);
                }

                lineToInsert += "=" + iniKey.Value;

                // The whole line is overwritten; a comment after the value survives only if it is
                // part of the stored value.
                int index = FindSectionIndex(iniLines, section.GetName(), iniKey.Key);

                if (index >= 0)
                {
                    iniLines[index] = lineToInsert;
                }
                else
                {
                    // FindSectionEnd returns the last key line or the header, so +1 inserts right
                    // after it. It returns -1 when there is no header, giving 0 and the else
                    // branch.
                    index = (FindSectionEnd(iniLines, section.GetName(), false) + 1);
                    if (index > 0)
                    {
                        iniLines.Insert(index, lineToInsert);
                    }
                    else
                    {
                        // A blank line separates the new section from earlier content, but none is
                        // added to an empty file.
                        if (iniLines.Count > 0)
                        {
                            iniLines.Add(String.Empty);
                        }

                        iniLines.Add("[" + section.GetName() + "]");
                        iniLines.Add(lineToInsert);
                    }
                }
            }

            // Removals run after writes; a re-set key was already taken off this list by SetValue,
            // so its new line stays.
            List<string> removedKeys = section.GetDeletedKeys();
            int sectionStart = FindSectionIndex(iniLines, section.GetName(), null);
            int endOfSectionLoc = FindSectionEnd(iniLines, section.GetName(), false);
            if (sectionStart >= 0 && removedKeys.Count > 0)
            {
                // Walks backwards so RemoveAt can't shift lines not yet checked; the header at
                // sectionStart is outside the loop. Keys are lowercased to match the stored
                // removals.
                for (int keyLoc = endOfSectionLoc; keyLoc > sectionStart; keyLoc--)
                {
                    string[] parsedParts = SplitKeyValue(iniLines[keyLoc]);
                    if (parsedParts != null && parsedParts.Length == 2 && parsedParts[0] != null && removedKeys.Contains(parsedParts[0].ToLowerInvariant()))
                    {
                        iniLines.RemoveAt(keyLoc);
                    }
                }
            }
        }

        // Runs after all sections are written. GetOrCreateSection takes a recreated name off
        // DeletedSections, so its new lines aren't erased here.
        foreach (string removedSectionName in DeletedSections)
        {
            int secStart = FindSectionIndex(iniLines, removedSectionName, null);
            // includeEmptyLines is true, so blank lines after the last key go with the section.
            int secEnd = FindSectionEnd(iniLines, removedSectionName, true);
            if (secStart < 0)
            {
                continue;
            }

            bool trailingSpaceRemoved = false;
            // If the section starts the file or follows a blank line, one blank line after it is
            // also removed.
            if (secStart == 0 || secStart > 0 && iniLines[secStart - 1].Equals(string.Empty))
            {
                if (secEnd + 1 < iniLines.Count && iniLines[secEnd + 1].Equals(string.Empty))
                {
                    secEnd++; // Remove the decoration space between sections if the section is between other sections.
                    trailingSpaceRemoved = true;
                }
            }

            // For the last section, the blank line before it is removed instead, so the file
            // doesn't end with a separator.
            if (!trailingSpaceRemoved && secStart > 0 && iniLines[secStart - 1].Equals(string.Empty) && secEnd + 1 == iniLines.Count)
            {
                secStart--; // Remove the decoration space between sections if the section is the last section in the ini file.
            }

            // Example: removing B from [A], a=1, "", [B], b=1, "", [C] removes indexes 3 to 5 and
            // leaves [A], a=1, "", [C].
            iniLines.RemoveRange(secStart, secEnd - secStart + 1);
        }

        // A null path renders to Content with CRLF endings and reparses it, so the in-memory state
        // matches the text. Example: "[A]" and "x=1" give "[A]\r\nx=1\r\n".
        if (path == null)
        {
            Content = string.Empty;
            foreach (string line in iniLines)
            {
                Content = Content + line + "\r\n";
            }

            byte[] byteArray = encoding.GetBytes(Content);
            MemoryStream stream = new MemoryStream(byteArray);
            StreamReader sr = new StreamReader(stream, encoding, false);
            Parse(sr);
            return;
        }

        StreamWriter writer = null;
        try
        {
            // Overwrites the file. A failed write propagates after the finally block closes the
            // writer, so the reload below is skipped and the values in memory are kept.
            writer = new StreamWriter(path, false, encoding);
            foreach (string line in iniLines)
            {
                writer.WriteLine(line);
            }
        }
        finally
        {
            try
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            catch
            {
            }
        }
        // Reloading rebuilds Sections from the written file, in the encoding it was written with,
        // which also empties DeletedSections and each section's removed-key list, so they aren't
        // applied twice.
        Load(path, encoding);
    }

    /// <summary>
    /// Returns the index in the specified list of lines of the specified key in the specified section.
    /// If the key is null, the index of the section header is returned.
    /// </summary>
    /// <param name="iniLines">The list of lines to look from.</param>
    /// <param name="sectionName">The name of the section to look from.</param>
    /// <param name="key">The key to look for.</param>
    /// <returns>The index of the key. Returns -1 if the key could not be found.</returns>
    protected int FindSectionIndex(List<string> iniLines, string sectionName, string key)
    {
        if (iniLines == null)
        {
            throw new ArgumentNullException(StringTable2.GetString(1198010591));
        }

        if (sectionName == null)
        {
            throw new ArgumentNullException(StringTable2.GetString(1198010541));
        }

        string currentSectionName = null;
        bool sectionFound = false;
        // Names and keys compare case-insensitively. With a null key the header index is returned;
        // otherwise the first matching key line. Later headers with the same name are searched
        // too, since sectionFound is recomputed at each header.
        sectionName = sectionName.ToLowerInvariant();
        if (key != null)
        {
            key = key.ToLowerInvariant();
        }

        for (int i = 0; i < iniLines.Count; i++)
        {
            string iniLine = iniLines[i];
            if (iniLine.StartsWith("[") && iniLine.Contains("]"))
            {
                currentSectionName = iniLine.Substring(1, iniLine.IndexOf("]") - 1).ToLowerInvariant();
                sectionFound = currentSectionName.Equals(sectionName);
                if (key == null)
                {
                    if (sectionFound)
                    {
                        return i;
                    }
                }
            }
            else if (sectionFound)
            {
                string[] parsedParts = SplitKeyValue(iniLine);
                // Non-key lines get null from SplitKeyValue and are skipped.
                if (parsedParts != null && parsedParts[0] != null && parsedParts[0].ToLowerInvariant().Equals(key))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the index of the last key line of the specified ini section.
    /// </summary>
    /// <param name="iniLines">A list containing all ini lines.</param>
    /// <param name="sectionName">The name of the section to find the end of.</param>
    /// <param name="includeEmptyLines">Whether empty lines following the last key of the section are counted in.</param>
    /// <returns>The index of the end of the section, or -1 if the section could not be found.</returns>
    protected int FindSectionEnd(List<string> iniLines, string sectionName, bool includeEmptyLines)
    {
        // Starting at the last line covers a section that runs to the end of the file.
        int location = iniLines.Count - 1;
        bool sectionFound = false;
        bool wasSectionFound = false;
        sectionName = sectionName.ToLowerInvariant();

        for (int i = 0; i < iniLines.Count; i++)
        {
            string currentSectionName = null;
            string iniLine = iniLines[i];
            if (iniLine.StartsWith("[") && iniLine.Contains("]"))
            {
                currentSectionName = iniLine.Substring(1, iniLine.IndexOf("]") - 1).ToLowerInvariant();
                // The section ends on the line before the next header with a different name.
                wasSectionFound = sectionFound;
                sectionFound = currentSectionName.Equals(sectionName);
                if (wasSectionFound && !sectionFound)
                {
                    location = i - 1;
                    break;
                }
            }
        }

        if (wasSectionFound || sectionFound)
        {
            int lastLine = location;
            // Steps back over comments and blank lines to the last key line or the header.
            // Example: [A], a=1, ;note, "", [B] gives 1 for A.
            for (; location > 0 && !IsKeyLine(iniLines[location]) && !iniLines[location].StartsWith("["); location--)
            {
            }

            // Then moves forward over blank lines only, never past the original end; a comment
            // after the last key stops it.
            if (includeEmptyLines)
            {
                while (location < lastLine && iniLines.Count > location + 1 && string.Empty.Equals(iniLines[location + 1]))
                {
                    location++;
                }
            }

            return location;
        }

        return -1;
    }

    /// <summary>
    /// Returns the key and the value of an ini line in a string array.
    /// </summary>
    /// <param name="line">The line to parse.</param>
    /// <returns>A string array containing the line's parts. Returns null if the line is not a key line.</returns>
    protected string[] SplitKeyValue(string line)
    {
        // Splits at the first '=' with no trimming. Example: "Name = a=b" gives "Name " and "
        // a=b".
        if (!IsKeyLine(line))
        {
            return null;
        }

        int equalsPos = line.IndexOf('=');
        string[] parts = new string[2];
        parts[0] = line.Substring(0, equalsPos);
        parts[1] = line.Substring(equalsPos + 1);
        return parts;
    }

    /// <summary>
    /// Returns the value of the specified key in the specified section parsed as a string.
    /// If a value that can be parsed doesn't exist, defaultValue is returned.
    /// </summary>
    /// <param name="sectionName">The section whose key is to be returned</param>
    /// <param name="key">The key whose value is to be returned</param>
    /// <param name="defaultValue">The value to return if a value that can be parsed doesn't exist</param>
    /// <returns>The string parsed from the specified key's value</returns>
    public string GetValue(string sectionName, string key, string defaultValue)
    {
        // The found flag is discarded.
        bool valueFound = true;
        return GetValue(sectionName, key, defaultValue, out valueFound);
    }

    /// <summary>
    /// Returns the value of the specified key in the specified section parsed as a string.
    /// If a value that can be parsed doesn't exist, defaultValue is returned.
    /// </summary>
    /// <param name="sectionName">The section whose key is to be returned</param>
    /// <param name="key">The key to look for</param>
    /// <param name="defaultValue">The default string to return</param>
    /// <param name="valueFound">A bool that is changed to true if the key is found, otherwise it's false</param>
    /// <returns>The string parsed from the specified key's value</returns>
    public string GetValue(string sectionName, string key, string defaultValue, out bool valueFound)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            valueFound = false;
            return defaultValue;
        }

        return section.GetValue(key, defaultValue, out valueFound);
    }

    /// <summary>
    /// Sets the string value of a key, adding the section if it doesn't exist.
    /// </summary>
    public void SetString(string sectionName, string key, string value)
    {
        // Creates the section if needed; the line reaches the file on the next save.
        IniSection section = GetOrCreateSection(sectionName, true);
        section.SetValue(key, value);
    }

    public int GetValue(string sectionName, string key, int defaultValue)
    {
        bool valueFound = true;
        return GetValue(sectionName, key, defaultValue, out valueFound);
    }

    public int GetValue(string sectionName, string key, int defaultValue, out bool valueFound)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            valueFound = false;
            return defaultValue;
        }

        return section.GetInt(key, defaultValue, out valueFound);
    }

    public void SetInt(string sectionName, string key, int value)
    {
        SetInt(sectionName, key, value, DefaultPreserveComments);
    }

    public void SetInt(string sectionName, string key, int value, bool preserveComment)
    {
        IniSection section = GetOrCreateSection(sectionName, true);
        section.SetInt(key, value, preserveComment);
    }

    public char GetValue(string sectionName, string key, char defaultValue)
    {
        bool valueFound = true;
        return GetValue(sectionName, key, defaultValue, out valueFound);
    }

    public char GetValue(string sectionName, string key, char defaultValue, out bool valueFound)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            valueFound = false;
            return defaultValue;
        }

        return section.GetChar(key, defaultValue, out valueFound);
    }

    public void SetChar(string sectionName, string key, char value)
    {
        SetChar(sectionName, key, value, DefaultPreserveComments);
    }

    public void SetChar(string sectionName, string key, char value, bool preserveComment)
    {
        IniSection section = GetOrCreateSection(sectionName, true);
        section.SetChar(key, value, preserveComment);
    }

    public bool GetValue(string sectionName, string key, bool defaultValue)
    {
        bool valueFound = true;
        return GetValue(sectionName, key, defaultValue, out valueFound);
    }

    public bool GetValue(string sectionName, string key, bool defaultValue, out bool valueFound)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            valueFound = false;
            return defaultValue;
        }

        return section.GetBool(key, defaultValue, out valueFound);
    }

    public void SetBool(string sectionName, string key, bool value)
    {
        SetBool(sectionName, key, value, BoolStyle, DefaultPreserveComments);
    }

    public void SetBool(string sectionName, string key, bool value, bool preserveComment)
    {
        SetBool(sectionName, key, value, BoolStyle, preserveComment);
    }

    public void SetBool(string sectionName, string key, bool value, ConfigFileFormat stringFormat, bool preserveComment)
    {
        IniSection section = GetOrCreateSection(sectionName, true);
        section.SetBool(key, value, stringFormat, preserveComment);
    }

    /// <summary>
    /// Removes a key from the specified section.
    /// </summary>
    public void RemoveKey(string sectionName, string key)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            return;
        }

        section.RemoveKey(key);
    }

    /// <summary>
    /// Removes all keys from the specified section.
    /// </summary>
    public void ClearSection(string sectionName)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            return;
        }

        section.Clear();
    }

    public List<string> GetKeys(string sectionName)
    {
        return GetKeys(sectionName, false);
    }

    /// <summary>
    /// Removes a section with the given name from the ini file.
    /// </summary>
    /// <param name="name">The name of the section to remove from the ini file.</param>
    public void RemoveSection(string name)
    {
        // Only the first matching section is removed; its lowercased name is queued for SaveAs.
        name = name.ToLowerInvariant();
        for (int i = 0; i < Sections.Count; i++)
        {
            string lowerCaseName = Sections[i].GetName().ToLowerInvariant();
            if (lowerCaseName.Equals(name))
            {
                DeletedSections.Add(lowerCaseName);
                Sections.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Returns the keys of the specified section, or null if the section doesn't exist.
    /// </summary>
    public List<string> GetKeys(string sectionName, bool lowerCase)
    {
        // Both lists are copies; changing them doesn't affect the section.
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            return null;
        }

        if (lowerCase)
        {
            return section.GetLowerKeys();
        }

        return section.GetOriginalKeys();
    }

    /// <summary>
    /// Returns the keys and values of the specified section, or null if the section doesn't exist.
    /// </summary>
    public Dictionary<string, string> GetSection(string sectionName)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            return null;
        }

        // A new dictionary; editing it doesn't change the section.
        return section.ToDictionary();
    }

    public Dictionary<string, string> GetSectionMap(string sectionName, bool lowerCaseKeys)
    {
        IniSection section = FindSection(sectionName);
        if (section == null)
        {
            return null;
        }

        return section.ToDictionary(lowerCaseKeys);
    }

    public List<string> GetSectionNames()
    {
        List<string> names = new List<string>();
        foreach (IniSection section in Sections)
        {
            names.Add(section.GetName());
        }
        return names;
    }

    /// <summary>
    /// Returns the section with the specified name. Returns null reference if the section doesn't exist in the ini file.
    /// </summary>
    protected IniSection FindSection(string sectionName)
    {
        return GetOrCreateSection(sectionName, false);
    }

    /// <summary>
    /// Returns the section with the specified name and adds the section if it doesn't exist and addIfNotFound is true.
    /// </summary>
    protected IniSection GetOrCreateSection(string name, bool addIfNotFound)
    {
        IniSection section = null;
        string lowerCaseName = name.ToLowerInvariant();
        // Case-insensitive; the first match in Sections wins.
        foreach (IniSection existing in Sections)
        {
            if (existing.GetName().ToLowerInvariant().Equals(lowerCaseName))
            {
                section = existing;
                break;
            }
        }

        if (section == null)
        {
            if (addIfNotFound)
            {
                // The caller's casing becomes the header written on save.
                section = new IniSection(name);
                Sections.Add(section);
                // Undoes a pending RemoveSection so SaveAs doesn't delete the recreated section's
                // lines.
                DeletedSections.Remove(lowerCaseName);
            }
        }

        return section;
    }

    /// <summary>
    /// Reads and returns all lines from a StreamReader instance in the form of a string list.
    /// </summary>
    protected List<string> ReadLines(StreamReader reader, bool skipUnknownLines)
    {
        // The reader is always closed, even if reading fails. A null reader throws here; SaveAs
        // relies on that.
        List<string> lines = new List<string>();
        string data = null;
        bool lineOk = false;
        try
        {
            while ((data = reader.ReadLine()) != null)
            {
                // lineOk carries across lines: after a ";map", "#define" or "#redefine" line (any
                // case), every following line is kept until a line starting with '[', which is
                // dropped too.
                if (skipUnknownLines)
                {
                    string loweredData = data.ToLower();
                    if (loweredData.StartsWith(";map"))
                    {
                        lineOk = true;
                    }
                    else if (loweredData.StartsWith("#define"))
                    {
                        lineOk = true;
                    }
                    else if (loweredData.StartsWith("#redefine"))
                    {
                        lineOk = true;
                    }
                    else if (loweredData.StartsWith("["))
                    {
                        lineOk = false;
                    }

                    if (lineOk)
                    {
                        lines.Add(data);
                    }
                }
                else
                {
                    lines.Add(data);
                }
            }
        }
        finally
        {
            reader.Close();
        }
        return lines;
    }

    /// <summary>
    /// Returns whether the given line is a key and value line.
    /// </summary>
    protected bool IsKeyLine(string line)
    {
        // Requires text, no leading ';' or '=', and an '=' somewhere, so keys are never empty. A
        // line like "#a=1" counts as a key line.
        return line.Length > 0 && line[0] != ';' && line[0] != '=' && line.Contains("=");
    }
}
