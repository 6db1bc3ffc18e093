// Stand-in for I2 Localization's LocalizationManager, which these machines lack: the three members
// that the game's scripts call, working on the language CSV that ships in Resources (a first row of
// Key and the language names, then one term a row).
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		const string kCSV = "Localization";

		static List<string> s_Languages;
		static Dictionary<string, string[]> s_Terms;
		static string s_CurrentLanguage;

		/// <summary>
		/// Starts as the first language of the CSV.
		/// </summary>
		public static string CurrentLanguage {
			get {
				Load ();
				return s_CurrentLanguage;
			}
			set {
				Load ();
				s_CurrentLanguage = value;
			}
		}

		public static bool HasLanguage (string language, bool allowDiscardingRegion = true, bool initialize = true)
		{
			Load ();
			return s_Languages.Contains (language);
		}

		/// <summary>
		/// The term's text in the current language, or null for an unknown term.
		/// </summary>
		public static string GetTermTranslation (string term, bool fixForRTL = true, int maxLineLengthForRTL = 0)
		{
			Load ();
			return s_Terms.TryGetValue (term, out string[] row) ? row [s_Languages.IndexOf (s_CurrentLanguage) + 1] : null;
		}

		static void Load ()
		{
			if (s_Languages != null)
				return;
			string[] lines = Resources.Load<TextAsset> (kCSV).text.Trim ().Split ('\n');
			s_Languages = new List<string> (lines [0].Trim ().Split (','));
			s_Languages.RemoveAt (0);
			s_Terms = new Dictionary<string, string[]> ();
			for (int i = 1; i < lines.Length; ++i) {
				string[] row = lines [i].Trim ().Split (',');
				s_Terms [row [0]] = row;
			}
			s_CurrentLanguage = s_Languages [0];
		}
	}
}
