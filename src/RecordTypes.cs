/*
 * Plain data records. ConfigEntry parses one line delimited by spaces and semicolons into named
 * fields, while the other structs only copy their constructor arguments.
 */
using System;

public static class RecordTypes {
	public struct LineRecord {
		public string Key;
		public string Category;
		public string Value;
		public string Note;
		public string Remark;
		public string Detail;
		public string Owner;

		/// <summary>
		/// Note and Remark are not parameters and are set to null so that every field is assigned.
		/// </summary>
		public LineRecord(string key, string category, string value, string detail, string owner) {
			Key = key;
			Category = category;
			Value = value;
			Note = null;
			Remark = null;
			Detail = detail;
			Owner = owner;
		}
	}

	public struct PairRecord {
		public string Name;
		public string Version;
		public string Url;
		public string Hash;

		public PairRecord(string name, string version, string url, string hash) {
			Name = name;
			Version = version;
			Url = url;
			Hash = hash;
		}
	}

	public struct ConfigEntry {
		public string Title;
		public string Path;
		public string Checksum;
		public string Date;
		public string Owner;
		public int Count;
		public string[] Tags;
		public string Notes;
		public string Flags;
		public string Argument;
		public string Executable;
		public string Region;
		public int Rank;

		/// <summary>
		/// Parses a line made of an executable, an argument and
		/// semicolon-separated fields.
		/// </summary>
		public ConfigEntry(string line) {
			// This expects single spaces: the executable and argument are the first two words, and
			// offset skips them plus their two spaces. For example, "app.exe -x a;b;..." gives 7 +
			// 2 + 2 = 11, so data starts at "a".
			string[] words = line.Split(' ');
			int offset = words[0].Length + words[1].Length + 2;
			string data = line.Substring(offset, line.Length - offset);
			// At least eleven fields are required; fewer, or a line with no space, throws
			// IndexOutOfRangeException.
			string[] fields = data.Split(';');

			Title = fields[0];
			Path = fields[1];
			Checksum = fields[2];
			Date = fields[3];
			Owner = fields[4];
			try {
				Count = Convert.ToInt32(fields[5]);
			} catch {
				Count = 0;
			}
			Tags = AppState.CleanText(fields[6]).Split(' ');
			Notes = fields[7];
			Flags = fields[8];
			Argument = words[1];
			Executable = words[0];
			Region = fields[9];
			try {
				Rank = Convert.ToInt32(fields[10]);
			} catch {
				Rank = 0;
			}
		}
	}

	public struct RowRecord {
		public string Column1;
		public string Column2;
		public string Column3;
		public string Column4;
		public string Column5;
		public string Column6;
		public string Column7;
		public string Column8;
		public string Column9;
		public string Column10;
		public string Column11;
		public string Column12;

		/// <summary>
		/// At least twelve values are needed; extras are ignored, and fewer throw
		/// IndexOutOfRangeException.
		/// </summary>
		public RowRecord(params string[] values) {
			Column1 = values[0];
			Column2 = values[1];
			Column3 = values[2];
			Column4 = values[3];
			Column5 = values[4];
			Column6 = values[5];
			Column7 = values[6];
			Column8 = values[7];
			Column9 = values[8];
			Column10 = values[9];
			Column11 = values[10];
			Column12 = values[11];
		}
	}
}
