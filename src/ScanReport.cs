/*
 * Two passes over IniFile data fill the public result fields during construction. The first
 * compares every reference key with the file, and the second counts keys in sections listed as
 * forbidden; both add lines to Findings. The verdict then comes from the exempt list and
 * HasFindings.
 */
using System.Collections.Generic;

/// <summary>
/// Compares a settings file with the bundled reference settings and
/// collects the deviations together with a verdict and a remedy.
/// </summary>
public sealed class ScanReport {
	public bool HasFindings;
	public List<string> Findings = new List<string>();
	public string Summary = string.Empty;
	public string Target = string.Empty;
	public string Location = string.Empty;
	public string Verdict = string.Empty;
	public string Remedy = string.Empty;

	public ScanReport(ListingItem item) {
		// The parts are concatenated without inserted separators, so the directory and folder path
		// must supply their own.
		Location = AppState.GameDirectory + item.FolderPath + item.FileName;
		Target = item.Checksum;
		// Analysis runs during construction, so every result field is final once the constructor
		// returns.
		Analyze();
	}

	public static string StatusExempt = StringTable2.GetString(1198118190);
	public static string StatusFlagged = StringTable2.GetString(1198118395);
	public static string StatusPassed = StringTable2.GetString(1198118314);
	public static string NoRemedy = StringTable2.GetString(1198118300);
	public static string FlaggedRemedy = StringTable2.GetString(1198118510);
	public static string FindingFormat = StringTable2.GetString(1198118526);
	public static string CountFormat = StringTable2.GetString(1198118434);
	/// <summary>
	/// Analyze looks up entries by checksum, so entries must be added before a report is built to
	/// take effect.
	/// </summary>
	public static List<string> ExemptTargets = new List<string>();

	/// <summary>
	/// This is loaded once, when the type is first used, and shared by all reports.
	/// </summary>
	private static IniFile referenceSettings = new IniFile(Resources2.GetBytesResource4());

	/// <summary>
	/// Names are matched against lowercased section names, so only lowercase entries can match; the
	/// same applies to strictKeys and forbiddenSections.
	/// </summary>
	private static List<string> tolerantSections = new List<string>() {
		StringTable2.GetString(1198118403), StringTable2.GetString(1198118417), StringTable2.GetString(1198118632),
		StringTable2.GetString(1198118627), StringTable2.GetString(1198118644), StringTable2.GetString(1198118603),
		StringTable2.GetString(1198118619), StringTable2.GetString(1198118568), StringTable2.GetString(1198118588),
		StringTable2.GetString(1198118576), StringTable2.GetString(1198118538), StringTable2.GetString(1198118559),
		StringTable2.GetString(1198118544), StringTable2.GetString(1198118756), StringTable2.GetString(1198118777),
		StringTable2.GetString(1198118733)
	};

	private static List<string> strictKeys = new List<string>() {
		StringTable2.GetString(1198118721), StringTable2.GetString(1198118700), StringTable2.GetString(1198118716),
		StringTable2.GetString(1198118661), StringTable2.GetString(1198118679), StringTable2.GetString(1198118884)
	};

	private static List<string> forbiddenSections = new List<string>() {
		StringTable2.GetString(1198118899), StringTable2.GetString(1198118855), StringTable2.GetString(1198118870),
		StringTable2.GetString(1198118826), StringTable2.GetString(1198118843), StringTable2.GetString(1198118799),
		StringTable2.GetString(1198118815), StringTable2.GetString(1198118802), StringTable2.GetString(1198116961),
		StringTable2.GetString(1198116980), StringTable2.GetString(1198116939), StringTable2.GetString(1198116958),
		StringTable2.GetString(1198116909), StringTable2.GetString(1198116896)
	};

	private void Analyze() {
		IniFile ini = new IniFile(Location);
		List<string> sections = referenceSettings.GetSectionNames();

		if(sections != null) {
			foreach(string section in sections) {
				List<string> keys = referenceSettings.GetKeys(section);
				if(keys == null) {
					continue;
				}
				foreach(string key in keys) {
					// Only the first space-separated token is compared, ignoring case. A key
					// missing from the file defaults to the expected value, so it never counts as
					// a mismatch.
					string expected = referenceSettings.GetValue(section, key, string.Empty).Split(' ')[0];
					string actual = ini.GetValue(section, key, expected).Split(' ')[0];

					if(actual.ToLower() != expected.ToLower()) {
						// This section is also the first tolerant entry, so within it only strict
						// keys set HasFindings. Other tolerant sections still get a Findings line
						// without being flagged.
						if(section.ToLower() == StringTable2.GetString(1198118403) && strictKeys.Contains(key.ToLower())) {
							HasFindings = true;
						}
						else if(!tolerantSections.Contains(section.ToLower())) {
							HasFindings = true;
						}
						Findings.Add(string.Format(FindingFormat, key, section, expected, actual));
					}
				}
			}
		}

		sections = ini.GetSectionNames();
		if(sections != null) {
			foreach(string section in sections) {
				if(!forbiddenSections.Contains(section.ToLower())) {
					continue;
				}
				List<string> keys = ini.GetKeys(section);
				if(keys != null) {
					int count = keys.Count;
					// A forbidden section flags the report as soon as it has one key; for example,
					// three keys yield one line with count 3.
					if(count >= 1) {
						HasFindings = true;
						Findings.Add(string.Format(CountFormat, count, section));
					}
				}
			}
		}

		Summary = ini.GetValue(StringTable2.GetString(1198064655), StringTable2.GetString(1198070284), StringTable2.GetString(1198064643));

		// The exempt check comes first, so an exempt checksum passes with no remedy even when
		// findings exist.
		if(ExemptTargets.Contains(Target)) {
			Verdict = StatusExempt;
			Remedy = NoRemedy;
			return;
		}
		if(HasFindings) {
			Verdict = StatusFlagged;
			Remedy = FlaggedRemedy;
			return;
		}
		Verdict = StatusPassed;
		Remedy = NoRemedy;
	}
}
