// Stand-in for the Databox asset (its database and data types): not its code, a small working replacement written
// from its callers. A DataboxObject keeps tables of entries of values, each value one DataboxType, in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Databox
{
	public class DataboxObject : ScriptableObject
	{
		public readonly Dictionary<string, Dictionary<string, Dictionary<string, DataboxType>>> tables = new Dictionary<string, Dictionary<string, Dictionary<string, DataboxType>>>();

		public event Action OnDatabaseLoaded;

		// The tables are in memory already.
		public void LoadDatabase() { OnDatabaseLoaded?.Invoke(); }

		internal void AddData(string table, string entry, string value, DataboxType data)
		{
			if (!tables.ContainsKey(table)) tables[table] = new Dictionary<string, Dictionary<string, DataboxType>>();
			if (!tables[table].ContainsKey(entry)) tables[table][entry] = new Dictionary<string, DataboxType>();
			tables[table][entry][value] = data;
		}

		public T GetData<T>(string table, string entry, string value) where T : DataboxType
		{
			return tables.TryGetValue(table, out var entries) && entries.TryGetValue(entry, out var values) && values.TryGetValue(value, out DataboxType data) ? data as T : null;
		}

		public T GetDataOfType<T>() where T : DataboxType
		{
			foreach (var entries in tables.Values)
				foreach (var values in entries.Values)
					foreach (DataboxType data in values.Values)
						if (data is T found) return found;
			return null;
		}
	}

	[Serializable]
	public class DataboxType
	{
		public virtual void DrawEditor(DataboxObject databoxObject) { }

		public virtual void ConvertRow(DataboxCSVConverter.Entry rowValue) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class DataboxTypeAttribute : Attribute
	{
		public string Name { get; set; }
	}
}
