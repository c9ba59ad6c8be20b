using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using BInt = Pelsaria.PelsaLin.Basis.Int;
using BVar = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Members of General.Int that the company-area assignment (frmFMBZuordnung) uses: the error log ("Anko") and texts.</summary>
	public static partial class Int
	{
		#region Error log
		/// <summary>
		/// Opens the error log <paramref name="sDatei"/> for writing: emptied when <paramref name="bLöschen"/> is set
		/// (or when it does not exist yet), else appended to. The directory is created if needed.
		/// </summary>
		public static SalBoolean AnkoÖffneFehlerdatei(ref SalFileHandle hDatei, SalString sDatei, SalBoolean bLöschen)
		{
			hDatei = SalFileHandle.Null;
			sDatei = DateiPfad(sDatei);
			try
			{
				string verzeichnis = Path.GetDirectoryName(Path.GetFullPath(sDatei.Value));
				if (!string.IsNullOrEmpty(verzeichnis))
					Directory.CreateDirectory(verzeichnis);
			}
			catch (Exception)
			{
				// the open below reports it
			}
			bool anhängen = !bLöschen && File.Exists(sDatei.Value);
			if (!hDatei.Open(sDatei, anhängen ? SalFileHandle.OF_Append : SalFileHandle.OF_Create | SalFileHandle.OF_Write))
			{
				BInt.MessageStop(BInt.NLSStrReplaceX(BInt.NLSTranslate("Die Fehlerdatei ##1 kann nicht geöffnet werden."), sDatei));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the head of an error log: the title and, with <paramref name="nKopf"/> not 0, the firm, the user
		/// and the time of the check.
		/// </summary>
		public static SalBoolean AnkoInitFehlerdatei(SalFileHandle hDatei, SalString sTitel, SalNumber nKopf)
		{
			hDatei.PutString(sTitel);
			hDatei.PutString(new string('=', Math.Max(1, sTitel.Length)));
			if (nKopf)
			{
				hDatei.PutString(BInt.NLSTranslate("Mandant") + ": " + BVar.Statics.gsFirmRefID + " " + BVar.Statics.gsFirmaMandantenname);
				hDatei.PutString(BInt.NLSTranslate("Benutzer") + ": " + BVar.Statics.gsFibuBenutzer);
				hDatei.PutString(BInt.NLSTranslate("Datum") + ": " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
			}
			return true;
		}

		/// <summary>Writes one error line into the log and counts it in <paramref name="nFehler"/>.</summary>
		public static SalBoolean AnkoWriteError(SalFileHandle hDatei, SalString sText, ref SalNumber nFehler)
		{
			nFehler = (nFehler.IsNull ? 0 : nFehler) + 1;
			return hDatei.PutString(sText);
		}

		/// <summary>Writes the number of errors at the end of the log and closes it.</summary>
		public static SalBoolean AnkoSchließeFehlerdatei(SalFileHandle hDatei, SalString sDatei, SalNumber nFehler)
		{
			if (hDatei.IsNull)
				return false;
			hDatei.PutString(SalString.Null);
			if (nFehler.IsNull || nFehler == 0)
				hDatei.PutString(BInt.NLSTranslate("Es wurden keine Fehler gefunden."));
			else
				hDatei.PutString(BInt.NLSTranslate("Anzahl der Fehler: ##1", nFehler));
			return hDatei.Close();
		}

		/// <summary>Shows a text file (e.g. an error log) in a window of its own.</summary>
		public static SalBoolean AnkoZeigeDatei(SalString sDatei)
		{
			string text;
			try
			{
				text = File.ReadAllText(DateiPfad(sDatei).Value, Encoding.UTF8);
			}
			catch (Exception)
			{
				BInt.MessageStop(BInt.NLSStrReplaceX(BInt.NLSTranslate("Die Datei ##1 kann nicht gelesen werden."), sDatei));
				return false;
			}
			Form f = new Form
			{
				Text = sDatei.Value,
				Size = new Size(800, 600),
				StartPosition = FormStartPosition.CenterScreen,
				ShowInTaskbar = false,
			};
			TextBox t = new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 9f),
				Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n"),
			};
			f.Controls.Add(t);
			Form owner = Form.ActiveForm;
			if (owner != null)
				f.Show(owner);
			else
				f.Show();
			t.Select(0, 0);
			return true;
		}

		/// <summary>
		/// The file as it stands on disk: names are compared without regard to case, as on the file systems the
		/// callers were written for (they build log names with ToUpper()). Parts that do not exist stay as given.
		/// </summary>
		private static SalString DateiPfad(SalString sDatei)
		{
			string pfad = sDatei.Value;
			if (pfad.Length == 0 || File.Exists(pfad) || Directory.Exists(pfad))
				return sDatei;
			try
			{
				string voll = Path.GetFullPath(pfad);
				string wurzel = Path.GetPathRoot(voll);
				string ergebnis = wurzel;
				foreach (string teil in voll.Substring(wurzel.Length).Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
				{
					string genau = Path.Combine(ergebnis, teil);
					string gefunden = null;
					if (!File.Exists(genau) && !Directory.Exists(genau) && Directory.Exists(ergebnis))
						foreach (string eintrag in Directory.GetFileSystemEntries(ergebnis))
							if (string.Equals(Path.GetFileName(eintrag), teil, StringComparison.OrdinalIgnoreCase))
							{
								gefunden = eintrag;
								break;
							}
					ergebnis = gefunden ?? genau;
				}
				return ergebnis;
			}
			catch (Exception)
			{
				return sDatei;
			}
		}

		/// <summary>The Euro sign.</summary>
		public static SalString AnkoGetEurosymbol() => "€";
		#endregion

		/// <summary>
		/// SQL text that sets who changed a row and when, appended to the SET list of an UPDATE:
		/// ", c_manipulator = '&lt;user&gt;', dt_manipulation = TIMESTAMP '&lt;now&gt;'".
		/// </summary>
		public static SalString SqlManipulationStrX()
		{
			return ", c_manipulator = " + BInt.SqlFormatNullString(BVar.Statics.gsFibuBenutzer) +
				", dt_manipulation = " + BInt.SqlFormatDateTime(SalDateTime.Current);
		}

		/// <summary>
		/// Explanation of a company area for display: its description (its name when it has none); an area with a
		/// negative number is one for the advance VAT return only.
		/// </summary>
		public static SalString FiMandantBereichBezeichnungX(SalNumber nBereich, SalString sName, SalString sBeschreibung)
		{
			SalString s = sBeschreibung.Trim().IsNull ? sName : sBeschreibung;
			if (!nBereich.IsNull && nBereich < 0)
				s = s + " (" + BInt.NLSTranslate("nur UStVA") + ")";
			return s;
		}
	}
}
