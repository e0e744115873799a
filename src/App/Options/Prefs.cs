using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace App.Toolkit
{
	/// <summary>
	/// The settings store: values kept under a store name, a section and a key, in one file per
	/// store under the user's (or all users') application data folder.
	/// </summary>
	public static class Prefs
	{
		/// <summary>
		/// The value stored under the key, or null when the store, section or key is missing.
		/// </summary>
		public static object Get(string name, string section, string key, bool allUsers, bool logMissing)
		{
			Dictionary<string, Dictionary<string, byte[]>> store = Read(name, allUsers);
			Dictionary<string, byte[]> values;
			byte[] value;
			if (store == null || !store.TryGetValue(section, out values) || !values.TryGetValue(key, out value))
			{
				if (logMissing)
				{
					Core.Log.Warn(name + Resources.StringTable.Text27() + section + Resources.StringTable.Text27() + key);
				}
				return null;
			}
			return value;
		}

		/// <summary>
		/// Stores the value under the key and writes the store back; false when it can't be written.
		/// </summary>
		public static bool Set(string name, string section, string key, byte[] value, bool allUsers)
		{
			Dictionary<string, Dictionary<string, byte[]>> store = Read(name, allUsers);
			if (store == null)
			{
				store = new Dictionary<string, Dictionary<string, byte[]>>();
			}
			Dictionary<string, byte[]> values;
			if (!store.TryGetValue(section, out values))
			{
				values = new Dictionary<string, byte[]>();
				store[section] = values;
			}
			values[key] = value;
			try
			{
				string file = GetPath(name, allUsers);
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllText(file, JsonConvert.SerializeObject(store));
				return true;
			}
			catch (Exception ex)
			{
				Core.Log.LogException(ex, null);
				return false;
			}
		}

		private static string GetPath(string name, bool allUsers)
		{
			string folder = Environment.GetFolderPath(allUsers ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData);
			return Path.Combine(folder, name, name + ".json");
		}

		private static Dictionary<string, Dictionary<string, byte[]>> Read(string name, bool allUsers)
		{
			try
			{
				string file = GetPath(name, allUsers);
				if (!File.Exists(file))
				{
					return null;
				}
				return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, byte[]>>>(File.ReadAllText(file));
			}
			catch (Exception ex)
			{
				Core.Log.LogException(ex, null);
				return null;
			}
		}
	}
}
