// Stand-in for Mad Level Manager, an Asset Store package that no registry serves: the level list
// that its configuration would hold, level loading by name or in order, and the profile kept in
// memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager {

	public class MadLevel {
		public static string arguments = "";
		static string currentLevelName = "";

		// Each level's name and arguments: GameUI's levels 1 to 18, then GameManager's four.
		static List<string[]> levels = MakeLevels();

		static List<string[]> MakeLevels() {
			List<string[]> list = new List<string[]>();
			list.Add(new string[] { "Level Select", "" });
			for (int i = 1; i <= 18; i++)
				list.Add(new string[] { "Level " + i, i.ToString() });
			foreach (string name in new string[] { "first", "second", "third", "fourth" })
				list.Add(new string[] { name, name });
			return list;
		}

		public static void LoadLevelByName(string levelName) {
			Load(levels.FindIndex(level => level[0] == levelName));
		}

		public static void LoadNext() {
			Load(levels.FindIndex(level => level[0] == currentLevelName) + 1);
		}

		static void Load(int index) {
			if (index < 0 || index >= levels.Count)
				throw new ArgumentException("No such level");
			currentLevelName = levels[index][0];
			arguments = levels[index][1];
			Application.LoadLevel(currentLevelName);
		}
	}

	public class MadLevelProfile {
		static Dictionary<string, bool> values = new Dictionary<string, bool>();

		static bool Get(string levelName, string property, bool unset) {
			bool value;
			return values.TryGetValue(levelName + "/" + property, out value) ? value : unset;
		}

		public static bool IsLocked(string levelName) {
			return Get(levelName, "locked", true);
		}

		public static void SetLocked(string levelName, bool locked) {
			values[levelName + "/locked"] = locked;
		}

		public static bool IsCompleted(string levelName) {
			return Get(levelName, "completed", false);
		}

		public static void SetCompleted(string levelName, bool completed) {
			values[levelName + "/completed"] = completed;
		}

		public static bool GetLevelBoolean(string levelName, string property) {
			return Get(levelName, property, false);
		}

		public static void SetLevelBoolean(string levelName, string property, bool value) {
			values[levelName + "/" + property] = value;
		}
	}
}
