/// <summary>
/// How a settings file writes its bool values; every format not named in IniSection.SetBool
/// writes bool.ToString().
/// </summary>
public enum ConfigFileFormat
{
    Standard,
    TrueOrFalse,
    OneOrZero,
    YesOrNo,
    OnOrOff,
    EnabledOrDisabled,
    Ini,
    dsv
}
