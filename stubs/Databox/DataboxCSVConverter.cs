// Stand-in for the Databox asset (the CSV import its editor runs): not its code, a small working replacement written
// from its callers. Import reads a CSV file into one table named after the file. Header: Entry,Data,Type,<field>,...
// Each row is one entry: its name, the DataboxTypeAttribute Name of its data, its value type and one value per field;
// the entry gets one value of its own name, a new instance of that data type filled by its ConvertRow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Databox
{
	public static class DataboxCSVConverter
	{
		public class Entry
		{
			public List<string> fields;
			public List<string> types;
			public List<string> values;
		}

		public static void Import(DataboxObject database, string csvFile)
		{
			string table = Path.GetFileNameWithoutExtension(csvFile);
			List<List<string>> rows = ReadRows(File.ReadAllText(csvFile));
			List<string> fields = rows[0].Skip(3).ToList();
			foreach (List<string> row in rows.Skip(1))
			{
				DataboxType data = (DataboxType)Activator.CreateInstance(DataType(row[1]));
				data.ConvertRow(new Entry { fields = fields, types = fields.Select(f => row[2]).ToList(), values = row.Skip(3).ToList() });
				database.AddData(table, row[0], row[0], data);
			}
		}

		static Type DataType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a == typeof(DataboxType).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == typeof(DataboxType).Assembly.GetName().Name))
				.SelectMany(a => a.GetTypes())
				.First(t => t.GetCustomAttribute<DataboxTypeAttribute>()?.Name == name);
		}

		// Comma-separated cells, quoted where they hold commas, quotes ("") or line breaks; blank lines are skipped.
		static List<List<string>> ReadRows(string text)
		{
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"') cell.Append(text[++i]);
				else if (c == '"') quoted = !quoted;
				else if (quoted || (c != ',' && c != '\n' && c != '\r')) cell.Append(c);
				else if (c != '\r')
				{
					row.Add(cell.ToString());
					cell.Clear();
					if (c == ',') continue;
					if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
					row = new List<string>();
				}
			}
			return rows;
		}
	}
}
