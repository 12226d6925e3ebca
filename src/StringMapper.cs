/// <summary>
/// Translates strings between keys drawn from StringTable2 and texts in Messages, mostly with
/// tables chosen by the prefix of AppState.GameId. Every method is a chain of equality tests where
/// the first match returns; unmatched input comes back unchanged except in ResolveFallbackCulture
/// and ToFallbackCode, which return a default. Pairs such as ResolveCulture and ToCultureCode
/// mirror each other branch by branch, so a value mapped one way maps back. The Primary test comes
/// before the Secondary one, so a GameId starting with both prefixes uses the Primary table.
/// </summary>
public static class StringMapper
{
	public static string ResolveCulture(string value)
	{
		// With a Primary GameId ten keys map to ten Messages entries; the same key can differ per
		// game, e.g. the 1198094531 string gives btl here but RandomText in the other two
		// branches.
		if (AppState.GameId.StartsWith(AppState.PrimaryGame))
		{
			if (value == StringTable2.GetString(1198071444)) return Messages.btj;
			if (value == StringTable2.GetString(1198094539)) return Messages.btk;
			if (value == StringTable2.GetString(1198094531)) return Messages.btl;
			if (value == StringTable2.GetString(1198094555)) return Messages.btm;
			if (value == StringTable2.GetString(1198094547)) return Messages.btn;
			if (value == StringTable2.GetString(1198094507)) return Messages.bto;
			if (value == StringTable2.GetString(1198094499)) return Messages.btp;
			if (value == StringTable2.GetString(1198094523)) return Messages.btq;
			if (value == StringTable2.GetString(1198094515)) return Messages.RandomText;
			if (value == StringTable2.GetString(1198071660)) return Messages.brz;
			return value;
		}
		// Secondary games keep only three entries, so keys that the Primary table maps pass
		// through unchanged here.
		if (AppState.GameId.StartsWith(AppState.SecondaryGame))
		{
			if (value == StringTable2.GetString(1198071444)) return Messages.btj;
			if (value == StringTable2.GetString(1198094539)) return Messages.btk;
			if (value == StringTable2.GetString(1198094531)) return Messages.RandomText;
			return value;
		}
		// A GameId matching neither prefix uses this four-entry table, where the 1198094555 string
		// gives brz rather than btm.
		if (value == StringTable2.GetString(1198071444)) return Messages.btj;
		if (value == StringTable2.GetString(1198094539)) return Messages.btk;
		if (value == StringTable2.GetString(1198094531)) return Messages.RandomText;
		if (value == StringTable2.GetString(1198094555)) return Messages.brz;
		return value;
	}

	/// <summary>
	/// Inverts ResolveCulture under the same game tests, e.g. with a Secondary GameId RandomText
	/// returns the 1198094531 string, which ResolveCulture turns back into RandomText. The == test
	/// compares contents, so Messages entries with equal text would let the earlier test win.
	/// </summary>
	public static string ToCultureCode(string value)
	{
		if (AppState.GameId.StartsWith(AppState.PrimaryGame))
		{
			if (value == Messages.btj) return StringTable2.GetString(1198071444);
			if (value == Messages.btk) return StringTable2.GetString(1198094539);
			if (value == Messages.btl) return StringTable2.GetString(1198094531);
			if (value == Messages.btm) return StringTable2.GetString(1198094555);
			if (value == Messages.btn) return StringTable2.GetString(1198094547);
			if (value == Messages.bto) return StringTable2.GetString(1198094507);
			if (value == Messages.btp) return StringTable2.GetString(1198094499);
			if (value == Messages.btq) return StringTable2.GetString(1198094523);
			if (value == Messages.RandomText) return StringTable2.GetString(1198094515);
			if (value == Messages.brz) return StringTable2.GetString(1198071660);
			return value;
		}
		if (AppState.GameId.StartsWith(AppState.SecondaryGame))
		{
			if (value == Messages.btj) return StringTable2.GetString(1198071444);
			if (value == Messages.btk) return StringTable2.GetString(1198094539);
			if (value == Messages.RandomText) return StringTable2.GetString(1198094531);
			return value;
		}
		if (value == Messages.btj) return StringTable2.GetString(1198071444);
		if (value == Messages.btk) return StringTable2.GetString(1198094539);
		if (value == Messages.RandomText) return StringTable2.GetString(1198094531);
		if (value == Messages.brz) return StringTable2.GetString(1198094555);
		return value;
	}

	/// <summary>
	/// Uses its own set of eight keys, mapped to btj through btq with no game test.
	/// </summary>
	public static string ResolveSimpleCulture(string value)
	{
		if (value == StringTable2.GetString(1198071652)) return Messages.btj;
		if (value == StringTable2.GetString(1198071678)) return Messages.btk;
		if (value == StringTable2.GetString(1198071664)) return Messages.btl;
		if (value == StringTable2.GetString(1198071626)) return Messages.btm;
		if (value == StringTable2.GetString(1198071644)) return Messages.btn;
		if (value == StringTable2.GetString(1198071638)) return Messages.bto;
		if (value == StringTable2.GetString(1198071592)) return Messages.btp;
		if (value == StringTable2.GetString(1198071586)) return Messages.btq;
		return value;
	}

	/// <summary>
	/// Accepts the first eight keys of the Primary ResolveCulture table and returns other table
	/// strings, with no game test; unmatched values pass through.
	/// </summary>
	public static string ToDisplayLabel(string value)
	{
		if (value == StringTable2.GetString(1198071444)) return StringTable2.GetString(1198071604);
		if (value == StringTable2.GetString(1198094539)) return StringTable2.GetString(1198096303);
		if (value == StringTable2.GetString(1198094531)) return StringTable2.GetString(1198096317);
		if (value == StringTable2.GetString(1198094555)) return StringTable2.GetString(1198096307);
		if (value == StringTable2.GetString(1198094547)) return StringTable2.GetString(1198096257);
		if (value == StringTable2.GetString(1198094507)) return StringTable2.GetString(1198096276);
		if (value == StringTable2.GetString(1198094499)) return StringTable2.GetString(1198094443);
		if (value == StringTable2.GetString(1198094523)) return StringTable2.GetString(1198094463);
		return value;
	}

	/// <summary>
	/// Unlike most lookups here this never returns its input: anything unmatched becomes
	/// RandomText.
	/// </summary>
	public static string ResolveFallbackCulture(string value)
	{
		if (AppState.GameId.StartsWith(AppState.PrimaryGame) || AppState.GameId.StartsWith(AppState.TertiaryGame))
		{
			if (value == StringTable2.GetString(1198071444)) return Messages.btr;
			if (value == StringTable2.GetString(1198094539)) return Messages.bts;
			if (value == StringTable2.GetString(1198094531)) return Messages.btt;
			if (value == StringTable2.GetString(1198094555)) return Messages.btu;
			if (value == StringTable2.GetString(1198094547)) return Messages.btv;
			if (value == StringTable2.GetString(1198094507)) return Messages.btw;
			if (value == StringTable2.GetString(1198094499)) return Messages.btx;
			if (value == StringTable2.GetString(1198094523)) return Messages.bty;
			return Messages.RandomText;
		}
		// Other games recognise only six keys, so the 1198094499 and 1198094523 strings also fall
		// through to RandomText.
		if (value == StringTable2.GetString(1198071444)) return Messages.btr;
		if (value == StringTable2.GetString(1198094539)) return Messages.bts;
		if (value == StringTable2.GetString(1198094531)) return Messages.btt;
		if (value == StringTable2.GetString(1198094555)) return Messages.btu;
		if (value == StringTable2.GetString(1198094547)) return Messages.btv;
		if (value == StringTable2.GetString(1198094507)) return Messages.btw;
		return Messages.RandomText;
	}

	/// <summary>
	/// Mirrors ResolveFallbackCulture, but unmatched values return a fixed key instead of passing
	/// through.
	/// </summary>
	public static string ToFallbackCode(string value)
	{
		if (AppState.GameId.StartsWith(AppState.PrimaryGame) || AppState.GameId.StartsWith(AppState.TertiaryGame))
		{
			if (value == Messages.btr) return StringTable2.GetString(1198071444);
			if (value == Messages.bts) return StringTable2.GetString(1198094539);
			if (value == Messages.btt) return StringTable2.GetString(1198094531);
			if (value == Messages.btu) return StringTable2.GetString(1198094555);
			if (value == Messages.btv) return StringTable2.GetString(1198094547);
			if (value == Messages.btw) return StringTable2.GetString(1198094507);
			if (value == Messages.btx) return StringTable2.GetString(1198094499);
			if (value == Messages.bty) return StringTable2.GetString(1198094523);
			return StringTable2.GetString(1198094515);
		}
		// Here the default is the 1198094499 string, so, provided RandomText equals none of btr to
		// btw, that key survives a round trip while the 1198094523 string comes back as
		// 1198094499.
		if (value == Messages.btr) return StringTable2.GetString(1198071444);
		if (value == Messages.bts) return StringTable2.GetString(1198094539);
		if (value == Messages.btt) return StringTable2.GetString(1198094531);
		if (value == Messages.btu) return StringTable2.GetString(1198094555);
		if (value == Messages.btv) return StringTable2.GetString(1198094547);
		if (value == Messages.btw) return StringTable2.GetString(1198094507);
		return StringTable2.GetString(1198094499);
	}

	/// <summary>
	/// Moves a key one step along the chain 1198071444, 1198094539, 1198094531, 1198094555,
	/// 1198094547, 1198094507, 1198094499, 1198094523, 1198094515, then RandomText. Each test
	/// returns at once, so one call advances one step: the 1198094507 string yields 1198094499 and
	/// goes no further.
	/// </summary>
	public static string NormalizeCode(string value)
	{
		if (value == StringTable2.GetString(1198094515)) return Messages.RandomText;
		if (value == StringTable2.GetString(1198094523)) return StringTable2.GetString(1198094515);
		if (value == StringTable2.GetString(1198094499)) return StringTable2.GetString(1198094523);
		if (value == StringTable2.GetString(1198094507)) return StringTable2.GetString(1198094499);
		if (value == StringTable2.GetString(1198094547)) return StringTable2.GetString(1198094507);
		if (value == StringTable2.GetString(1198094555)) return StringTable2.GetString(1198094547);
		if (value == StringTable2.GetString(1198094531)) return StringTable2.GetString(1198094555);
		if (value == StringTable2.GetString(1198094539)) return StringTable2.GetString(1198094531);
		if (value == StringTable2.GetString(1198071444)) return StringTable2.GetString(1198094539);
		return value;
	}

	/// <summary>
	/// Primary games map eight keys to eight other table strings; every other game maps the same
	/// keys onto the eight keys that ToDisplayLabel accepts.
	/// </summary>
	public static string ToDisplayName(string value)
	{
		if (AppState.GameId.StartsWith(AppState.PrimaryGame))
		{
			if (value == StringTable2.GetString(1198071561)) return StringTable2.GetString(1198071713);
			if (value == StringTable2.GetString(1198071580)) return StringTable2.GetString(1198071736);
			if (value == StringTable2.GetString(1198071571)) return StringTable2.GetString(1198071731);
			if (value == StringTable2.GetString(1198071782)) return StringTable2.GetString(1198071690);
			if (value == StringTable2.GetString(1198071797)) return StringTable2.GetString(1198071709);
			if (value == StringTable2.GetString(1198071752)) return StringTable2.GetString(1198071700);
			if (value == StringTable2.GetString(1198071775)) return StringTable2.GetString(1198069871);
			if (value == StringTable2.GetString(1198071762)) return StringTable2.GetString(1198069862);
			return value;
		}
		if (value == StringTable2.GetString(1198071561)) return StringTable2.GetString(1198071444);
		if (value == StringTable2.GetString(1198071580)) return StringTable2.GetString(1198094539);
		if (value == StringTable2.GetString(1198071571)) return StringTable2.GetString(1198094531);
		if (value == StringTable2.GetString(1198071782)) return StringTable2.GetString(1198094555);
		if (value == StringTable2.GetString(1198071797)) return StringTable2.GetString(1198094547);
		if (value == StringTable2.GetString(1198071752)) return StringTable2.GetString(1198094507);
		if (value == StringTable2.GetString(1198071775)) return StringTable2.GetString(1198094499);
		if (value == StringTable2.GetString(1198071762)) return StringTable2.GetString(1198094523);
		return value;
	}

	/// <summary>
	/// Four keys map to other table strings and the fifth, 1198094547, to RandomText; the rest pass
	/// through.
	/// </summary>
	public static string MapUpdateChannel(string value)
	{
		if (value == StringTable2.GetString(1198071444)) return StringTable2.GetString(1198094488);
		if (value == StringTable2.GetString(1198094539)) return StringTable2.GetString(1198094480);
		if (value == StringTable2.GetString(1198094531)) return StringTable2.GetString(1198094696);
		if (value == StringTable2.GetString(1198094555)) return StringTable2.GetString(1198094688);
		if (value == StringTable2.GetString(1198094547)) return Messages.RandomText;
		return value;
	}

	/// <summary>
	/// The first two keys are replaced by texts fetched through AppState.Translations.GetValue,
	/// each with its own three table strings; anything else passes through.
	/// </summary>
	public static string SelectStatusText(string value)
	{
		if (value == StringTable2.GetString(1198071444)) return AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198069881), StringTable2.GetString(1198069825));
		if (value == StringTable2.GetString(1198094539)) return AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198069846), StringTable2.GetString(1198069820));
		return value;
	}
}
