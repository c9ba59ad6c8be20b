/*
 * Keeps INI files in memory, one shared instance per full path. An instance is created on the
 * first Öffnen for that path and is never dropped, so every caller of the same file sees the same
 * data. A file is parsed once, when its instance is made. Lesen answers from memory, while
 * Schreiben changes memory and then rewrites the whole file. Section and key names compare without
 * regard to case and keep the order of the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Pelsaria.PelsaLin.Basis
{
	// INI-Dateien hinter den Profile-Funktionen: im Ordner des Benutzers (ApplicationData/PelsaLin),
	// global im Ordner des Programms; einmal gelesen, bei jeder Änderung geschrieben
	internal sealed class fcGlobal_Profil
	{
		internal const string StandardDatei = "PelsaLin";

		private static readonly Dictionary<string, fcGlobal_Profil> geladen = new Dictionary<string, fcGlobal_Profil>(StringComparer.OrdinalIgnoreCase);

		private readonly string pfad;
		// Abschnitt -> (Schlüssel -> Wert) in der Reihenfolge der Datei
		private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> abschnitte = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

		private fcGlobal_Profil(string pfad)
		{
			this.pfad = pfad;
			if (File.Exists(pfad))
				Lesen();
		}

		internal static fcGlobal_Profil Öffnen(string datei, bool global)
		{
			// A blank name falls back to the standard file. ".ini" is added unless the name
			// already ends with it in any case, so "Test" becomes Test.ini.
			if (string.IsNullOrWhiteSpace(datei))
				datei = StandardDatei;
			string ordner = global
				? AppDomain.CurrentDomain.BaseDirectory
				: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PelsaLin");
			string pfad = Path.Combine(ordner, datei.EndsWith(".ini", StringComparison.OrdinalIgnoreCase) ? datei : datei + ".ini");
			// The shared dictionary is locked so that two threads opening the same path get one
			// instance. Reads and writes on an instance lock that instance.
			lock (geladen)
			{
				fcGlobal_Profil p;
				if (!geladen.TryGetValue(pfad, out p))
				{
					p = new fcGlobal_Profil(pfad);
					geladen[pfad] = p;
				}
				return p;
			}
		}

		internal string Lesen(string abschnitt, string schlüssel)
		{
			lock (this)
			{
				// A missing section or key gives null, which callers treat as not set.
				List<KeyValuePair<string, string>> a = Abschnitt(abschnitt, false);
				if (a == null)
					return null;
				foreach (KeyValuePair<string, string> e in a)
					if (string.Equals(e.Key, schlüssel, StringComparison.OrdinalIgnoreCase))
						return e.Value;
				return null;
			}
		}

		internal bool Schreiben(string abschnitt, string schlüssel, string wert)
		{
			lock (this)
			{
				// A null value removes the key and never creates its section. The file is
				// rewritten even when nothing changed.
				List<KeyValuePair<string, string>> a = Abschnitt(abschnitt, wert != null);
				if (a != null)
				{
					int i = a.FindIndex(e => string.Equals(e.Key, schlüssel, StringComparison.OrdinalIgnoreCase));
					if (wert == null)
					{
						if (i >= 0)
							a.RemoveAt(i);
					}
					else if (i >= 0)
						a[i] = new KeyValuePair<string, string>(a[i].Key, wert);
					else
						a.Add(new KeyValuePair<string, string>(schlüssel, wert));
				}
				return Speichern();
			}
		}

		private List<KeyValuePair<string, string>> Abschnitt(string name, bool anlegen)
		{
			foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> a in abschnitte)
				if (string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase))
					return a.Value;
			if (!anlegen)
				return null;
			List<KeyValuePair<string, string>> neu = new List<KeyValuePair<string, string>>();
			abschnitte.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(name, neu));
			return neu;
		}

		private void Lesen()
		{
			List<KeyValuePair<string, string>> aktuell = null;
			foreach (string zeile in File.ReadAllLines(pfad, Encoding.UTF8))
			{
				string z = zeile.Trim();
				if (z.Length == 0 || z[0] == ';' || z[0] == '#')
					continue;
				// A line such as "[Farben]" starts a section. A header repeated later in the file
				// continues the earlier section, because Abschnitt finds it by name.
				if (z[0] == '[' && z.EndsWith("]"))
				{
					aktuell = Abschnitt(z.Substring(1, z.Length - 2).Trim(), true);
					continue;
				}
				int gleich = z.IndexOf('=');
				// Lines with nothing before '=', or that come before any section header, are
				// dropped. Comment lines starting with ';' or '#' are dropped too, so none of them
				// survive a rewrite.
				if (gleich <= 0 || aktuell == null)
					continue;
				// Duplicate keys are all kept, but Lesen and Schreiben see only the first one.
				aktuell.Add(new KeyValuePair<string, string>(z.Substring(0, gleich).Trim(), z.Substring(gleich + 1).Trim()));
			}
		}

		private bool Speichern()
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> a in abschnitte)
				{
					// Empty sections, such as one emptied by deletions, are left out of the file.
					if (a.Value.Count == 0)
						continue;
					sb.Append('[').Append(a.Key).Append("]").AppendLine();
					foreach (KeyValuePair<string, string> e in a.Value)
						sb.Append(e.Key).Append('=').Append(e.Value).AppendLine();
					sb.AppendLine();
				}
				// The folder is created before writing. An IO or access error returns FALSE, and
				// the change stays in memory.
				Directory.CreateDirectory(Path.GetDirectoryName(pfad));
				File.WriteAllText(pfad, sb.ToString(), new UTF8Encoding(false));
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
