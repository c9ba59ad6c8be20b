/*
 * Loads one line structure of a firm from fibu_aufbau into a tree, lets the user edit, move,
 * indent and delete its lines, and writes the whole tree back. Laden rebuilds the tree from the
 * rows in si_index order and uses si_ebene as the depth; Speichern deletes the structure and
 * inserts every node in tree order with its depth, under one commit. Each node carries its Zeile
 * in Tag, and each edit calls Geändert, which is checked before closing or switching. The subclass
 * does all work tied to accounts, answering PM_Hallo through shared fields.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.General
{
	// Editor eines Zeilenaufbaus (fibu_aufbau): Überschriften (si_art 0) und Konten (si_art 1) als Baum. Die
	// Unterklasse antwortet auf PM_Hallo (lParam: Liste oder Feld): 1 Kontenliste füllen, 2 gewähltes Konto in dfsKonto und
	// dfsText, 3 Text einer Kontozeile in dfsZeile, 4 Auswahl der Prüfung füllen, 5 fehlende Konten sammeln (saNeuKonten).
	public class clsCif_frmAufbau : clsGlobalForm
	{
		/// <summary>
		/// Sent by the form to itself; wParam picks the task listed above.
		/// </summary>
		protected const int PM_Hallo = 16686;
		protected const int PM_SetzeAufrufer = 16687;
		/// <summary>
		/// Stored as si_art. A loaded row with any other art is shown and saved with its text, but
		/// it is never treated as an account or as a heading.
		/// </summary>
		private const int ART_Überschrift = 0;
		private const int ART_Konto = 1;
		/// <summary>
		/// When picStdLeaf equals this value, Knoten shows new account nodes in red.
		/// </summary>
		private const int BILD_Fehlend = 4;

		#region settings and variables the subclass uses
		/// <summary>
		/// Firm and structure number of the loaded structure; together they select the fibu_aufbau
		/// rows and the entry in aufbauten.
		/// </summary>
		public SalNumber inFirma = 0;
		public SalNumber inAufbau = 0;
		/// <summary>
		/// Table, key column and WHERE text for the list of structures, put into the query in
		/// AufbautenFüllen as given.
		/// </summary>
		public SalString isAuswertungTabelle = "";
		public SalString isAuswertungRefID = "";
		public SalString isAuswertungFirma = "";
		/// <summary>
		/// When set, c_beschreibung is read as the second part of each entry in the list.
		/// </summary>
		public SalNumber ibMitBezug = 0;
		/// <summary>
		/// Singular and plural name of the account kind, put into the messages.
		/// </summary>
		public SalString isNameKonto = "";
		public SalString isNameKonten = "";
		public SalString isIniSection = "";
		public SalString isHilfedatei = "";
		public SalNumber inHilfeNr = 0;

		/// <summary>
		/// One connection for the life of the form: opened on 16393 and closed on 16394.
		/// </summary>
		public SalSqlHandle hSql = SalSqlHandle.Null;
		public SalString sText = "";
		public SalNumber nKonto = 0;
		public SalNumber nKontoArt = 0;
		public SalNumber nCurrent = 0;
		public SalNumber nMax = 0;
		public SalNumber bFound = 0;
		/// <summary>
		/// Set by the check: true only if every account number in the tree is a valid number.
		/// </summary>
		public SalBoolean i_bIsNumeric = false;
		/// <summary>
		/// saKonten[0] to saKonten[nMax-1] hold the tree's account numbers for PM_Hallo 5.
		/// </summary>
		public SalArray<SalString> saKonten = new SalArray<SalString>();
		/// <summary>
		/// Filled by the subclass during PM_Hallo 5 with nNeuMax pairs of number and text.
		/// </summary>
		public SalArray<SalString> saNeuKonten = new SalArray<SalString>();
		public SalArray<SalString> saNeuKontenBez = new SalArray<SalString>();
		public SalNumber nNeuMax = 0;
		#endregion

		#region controls
		public clsGlobalFrame frame1;
		public clsGlobalLabel lblAuswertung;
		public clsGlobalCombo cmbsAuswertung;
		public clsGlobalEditNumber dfnAuswertung;
		public clsGlobalPBFlatSpeichern pbOk;
		public clsGlobalPbFrmEsc pbEsc;
		public AufbauListe lbAufbau;
		public clsGlobalLabel lblText;
		public SalDataField dfsText;
		public clsGlobalLabel lblKonto;
		public SalDataField dfsKonto;
		public clsGlobalCheck cbVzUmkehr;
		public clsGlobalPushbutton pbÜbernehmen;
		public clsGlobalPushbutton pbNeueZeile;
		public clsGlobalPushbutton pbLöschen;
		public clsGlobalPushbutton pbHoch;
		public clsGlobalPushbutton pbRunter;
		public clsGlobalPushbutton pbEinrücken;
		public clsGlobalPushbutton pbAusrücken;
		public clsGlobalLabel lblKonten;
		public SalListBox lbKonten;
		public clsGlobalPushbutton pbKontoEinfügen;
		public clsGlobalCombo cmbPrüfen;
		public clsGlobalPushbutton pbPrüfen;
		public SalDataField dfsZeile;
		#endregion

		/// <summary>
		/// Tree of the structure; the subclass can set picStdLeaf to BILD_Fehlend to mark accounts
		/// it reports as missing.
		/// </summary>
		public class AufbauListe : TreeView
		{
			public SalNumber picStdLeaf = 0;
		}

		/// <summary>
		/// One line, kept in the Tag of its node; its depth is not stored here but comes from the
		/// node's place in the tree.
		/// </summary>
		private sealed class Zeile
		{
			public int nArt;
			public SalString sKonto = "";
			public SalString sText = "";
			public SalString sKennung = "";
			public bool bVzUmkehr;
		}

		/// <summary>
		/// Bind variables for all three statements; the field names match the :names in the SQL.
		/// </summary>
		private sealed class ZeilenLocals
		{
			public SalNumber nFirma = 0;
			public SalNumber nAufbau = 0;
			public SalNumber nIndex = 0;
			public SalNumber nArt = 0;
			public SalNumber nEbene = 0;
			public SalString sKonto = "";
			public SalString sText = "";
			public SalString sKennung = "";
			public SalNumber nVzUmkehr = 0;
			public SalString sName = "";
			public SalNumber nFetch = 0;
		}

		/// <summary>
		/// Firm and structure of each entry in cmbsAuswertung, in the same order, so a combo index
		/// maps to a key pair.
		/// </summary>
		private readonly List<KeyValuePair<SalNumber, SalNumber>> aufbauten = new List<KeyValuePair<SalNumber, SalNumber>>();
		private bool bGeändert;
		/// <summary>
		/// bGeladen is true only after a load without error; saving, new lines, inserting accounts
		/// and the check all need it.
		/// </summary>
		private bool bGeladen;

		public clsCif_frmAufbau()
		{
			InitializeComponent();
			WindowActions += clsCif_frmAufbau_WindowActions;
		}

		private void clsCif_frmAufbau_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				// The connection is opened before the class gets the message, because
				// SAM_CreateComplete then reads from it; read-only rights hide Save and disable
				// the whole edit frame.
				case 16393:
					e.Handled = true;
					hSql = new SalSqlHandle();
					if (!hSql.Connect())
						Basis.Int.SqlCheckError(hSql, this, "", 0);
					if (General.Var.Statics.CiFenster.Recht(2) == fcCif_Fenster.RECHT_Lesen)
					{
						pbOk.HideWindow();
						frame1.DisableWindow();
					}
					Sal.SendClassMessage(16393, Sys.wParam, Sys.lParam);
					break;
				case Sys.SAM_CreateComplete:
					e.Handled = true;
					using (new SalContext(this))
					{
						// The account list and the check choices come from the subclass, before
						// anything is loaded.
						SendMessage(PM_Hallo, 1, lbKonten.ToNumber());
						SendMessage(PM_Hallo, 4, cmbPrüfen.ToNumber());
					}
					// Laden looks up inFirma and inAufbau in aufbauten, so the list has to be
					// filled first; a pair it cannot find gives an empty tree and false.
					AufbautenFüllen();
					e.Return = Laden();
					break;
				case Sys.SAM_Close:
					e.Handled = true;
					// e.Return is false when the user cancels the question or when saving fails.
					e.Return = ÄnderungenAbfragen();
					break;
				case 16394:
					e.Handled = true;
					if (hSql.IsConnected)
						hSql.Disconnect();
					Sal.SendClassMessage(16394, Sys.wParam, Sys.lParam);
					break;
				case PM_SetzeAufrufer:
					e.Handled = true;
					Basis.Int.ZeigeFenster(this, SalWindowHandle.Null);
					e.Return = true;
					break;
			}
		}

		#region structures and loading
		private void AufbautenFüllen()
		{
			cmbsAuswertung.Items.Clear();
			aufbauten.Clear();
			ZeilenLocals l = new ZeilenLocals();
			using (new SqlContext(l))
			{
				// Without ibMitBezug an empty literal takes the place of c_beschreibung, so the
				// INTO list stays the same.
				bool bOk = hSql.PrepareAndExecute(
					"SELECT i_firm_refid, " + isAuswertungRefID + ", c_name" + ((bool)ibMitBezug ? ", c_beschreibung" : ", ''") + "\r\n" +
					"FROM " + isAuswertungTabelle + "\r\n" +
					"WHERE " + isAuswertungFirma + "\r\n" +
					"ORDER BY c_name\r\n" +
					"INTO :nFirma, :nAufbau, :sName, :sText");
				// A failed query leaves the list empty, and Laden then finds no entry.
				while (bOk && hSql.FetchNext(ref l.nFetch))
				{
					aufbauten.Add(new KeyValuePair<SalNumber, SalNumber>(l.nFirma, l.nAufbau));
					cmbsAuswertung.Items.Add(l.sText.IsNull ? l.sName.Value : l.sName + " - " + l.sText);
				}
			}
		}

		public SalBoolean Laden()
		{
			lbAufbau.Nodes.Clear();
			bGeladen = false;
			bGeändert = false;
			// Example: inFirma 1 and inAufbau 2 found at aufbauten[3] select entry 3 and put its
			// text in the window title.
			int i = aufbauten.FindIndex(a => a.Key == inFirma && a.Value == inAufbau);
			cmbsAuswertung.SelectedIndex = i;
			if (i < 0)
			{
				SetWindowText(Basis.Int.NLSTranslate("Zeilenaufbau"));
				return false;
			}
			SetWindowText(Basis.Int.NLSTranslate("Zeilenaufbau") + ": " + cmbsAuswertung.Items[i]);
			dfnAuswertung.Number = inAufbau;
			ZeilenLocals l = new ZeilenLocals();
			List<TreeNode> ebenen = new List<TreeNode>();
			bool bOk;
			lbAufbau.BeginUpdate();
			using (new SqlContext(l))
			{
				bOk = hSql.PrepareAndExecute(
					"SELECT si_art, si_ebene, c_konto, c_text, c_kennung, si_vz_umkehr\r\n" +
					"FROM fibu_aufbau\r\n" +
					"WHERE i_firmid = " + inFirma.ToString(0) + "\r\n" +
					"AND si_aufbauid = " + inAufbau.ToString(0) + "\r\n" +
					"ORDER BY si_index\r\n" +
					"INTO :nArt, :nEbene, :sKonto, :sText, :sKennung, :nVzUmkehr");
				while (bOk && hSql.FetchNext(ref l.nFetch))
				{
					Zeile z = new Zeile { nArt = (int)l.nArt, sKonto = l.sKonto, sText = l.sText, sKennung = l.sKennung, bVzUmkehr = l.nVzUmkehr == 1 };
					// ebenen[k] is the last node seen at depth k, and the stored depth is clamped
					// to 0..ebenen.Count. Example: depths 0, 1, 1, 3 put rows two and three under
					// row one, and row four under row three, at depth 2.
					int nEbene = System.Math.Max(0, System.Math.Min((int)l.nEbene, ebenen.Count));
					TreeNode node = Knoten(z);
					if (nEbene == 0)
						lbAufbau.Nodes.Add(node);
					else
						ebenen[nEbene - 1].Nodes.Add(node);
					// Deeper entries are dropped so that later rows cannot attach under a branch
					// that is already closed.
					ebenen.RemoveRange(nEbene, ebenen.Count - nEbene);
					ebenen.Add(node);
				}
			}
			lbAufbau.ExpandAll();
			lbAufbau.EndUpdate();
			// Only a load without error allows saving and editing.
			bGeladen = bOk;
			return bOk;
		}

		private TreeNode Knoten(Zeile z)
		{
			TreeNode node = new TreeNode(Beschriftung(z)) { Tag = z };
			if (lbAufbau.picStdLeaf == BILD_Fehlend && z.nArt == ART_Konto)
				node.ForeColor = Color.Firebrick;
			return node;
		}

		private string Beschriftung(Zeile z)
		{
			string s = z.nArt == ART_Konto ? KontoText(z.sKonto, z.sText) : z.sText.Value;
			// A reversed sign adds "  (-)" to the label; it is not part of the stored text.
			return z.bVzUmkehr ? s + "  (-)" : s;
		}

		private string KontoText(SalString sKontoNr, SalString sName)
		{
			// Writes number and name into the edit fields and asks the subclass for the line text
			// in dfsZeile, so building any account node overwrites dfsKonto and dfsText.
			dfsKonto.Text = sKontoNr;
			dfsText.Text = sName;
			dfsZeile.Text = "";
			SendMessage(PM_Hallo, 3, dfsZeile.ToNumber());
			// If the subclass leaves dfsZeile empty, the label is number and name: 4400 and Erlöse
			// give "4400 Erlöse".
			return dfsZeile.Text.Length > 0 ? dfsZeile.Text : sKontoNr + " " + sName;
		}

		private SalBoolean ÄnderungenAbfragen()
		{
			if (!bGeändert)
				return true;
			SalNumber nAntwort = Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Möchten Sie die Änderungen speichern?"), Sys.MB_YesNoCancel);
			if (nAntwort == Sys.IDCANCEL)
				return false;
			// Yes returns the result of saving, No discards the changes, and Cancel returns false.
			return nAntwort == Sys.IDNO || Speichern();
		}

		private void cmbsAuswertung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			int i = cmbsAuswertung.SelectedIndex;
			// Clicking the entry that is already loaded does nothing.
			if (i < 0 || aufbauten[i].Key == inFirma && aufbauten[i].Value == inAufbau)
				return;
			if (!ÄnderungenAbfragen())
			{
				// After a cancelled question the combo goes back to the loaded structure.
				cmbsAuswertung.SelectedIndex = aufbauten.FindIndex(a => a.Key == inFirma && a.Value == inAufbau);
				return;
			}
			inFirma = aufbauten[i].Key;
			inAufbau = aufbauten[i].Value;
			// Loading runs in the click handler of the hidden number field, which refills
			// aufbauten first if it is empty.
			dfnAuswertung.SendMessage(Sys.SAM_Click, 0, 0);
		}

		private void dfnAuswertung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				if (aufbauten.Count == 0)
					AufbautenFüllen();
				e.Return = Laden();
			}
		}
		#endregion

		#region saving
		public SalBoolean Speichern()
		{
			if (!bGeladen)
				return (SalBoolean)Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst einen Aufbau aus."));
			ZeilenLocals l = new ZeilenLocals();
			l.nFirma = inFirma;
			l.nAufbau = inAufbau;
			bool bOk;
			Sal.WaitCursor(true);
			using (new SqlContext(l))
			{
				// All rows of the structure are deleted and one prepared insert runs per node. The
				// delete and the inserts commit together, and any failure rolls all of them back.
				bOk = hSql.PrepareAndExecute("DELETE FROM fibu_aufbau WHERE i_firmid = :nFirma AND si_aufbauid = :nAufbau")
					&& hSql.Prepare("INSERT INTO fibu_aufbau\r\n" +
						"\t(i_firmid, si_aufbauid, si_index, si_art, si_ebene, c_konto, c_text, c_kennung, si_vz_umkehr)\r\n" +
						"VALUES (:nFirma, :nAufbau, :nIndex, :nArt, :nEbene, :sKonto, :sText, :sKennung, :nVzUmkehr)");
				// A node is written before its children, so reading back by si_index with si_ebene
				// gives the same tree.
				foreach (TreeNode node in AlleKnoten(lbAufbau.Nodes))
				{
					if (!bOk)
						break;
					Zeile z = (Zeile)node.Tag;
					// nIndex starts at 0, so the nodes get 1, 2, 3 and so on in tree order.
					l.nIndex = l.nIndex + 1;
					l.nArt = z.nArt;
					// Level is 0 for top-level nodes, which matches si_ebene as Laden reads it.
					l.nEbene = node.Level;
					l.sKonto = z.sKonto;
					l.sText = z.sText;
					l.sKennung = z.sKennung;
					l.nVzUmkehr = z.bVzUmkehr ? 1 : 0;
					bOk = hSql.Execute();
				}
				if (bOk)
					bOk = Basis.Int.GlobalSqlCommit(hSql);
				else
					Basis.Int.GlobalSqlRollback(hSql);
			}
			Sal.WaitCursor(false);
			if (!bOk)
				return (SalBoolean)Basis.Int.MessageStop(Basis.Int.NLSTranslate("Der Zeilenaufbau kann nicht gespeichert werden."));
			bGeändert = false;
			pbEsc.SetCancelState(false);
			// Clears the red colour of accounts that were marked missing, as they are now stored.
			foreach (TreeNode node in AlleKnoten(lbAufbau.Nodes))
				node.ForeColor = Color.Empty;
			return true;
		}

		/// <summary>
		/// Depth first, each parent before its children, in display order.
		/// </summary>
		private static IEnumerable<TreeNode> AlleKnoten(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in AlleKnoten(n.Nodes))
					yield return c;
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Speichern();
			}
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Esc asks to discard and reload only in its cancel state, that is, with unsaved
			// edits; otherwise the event is not handled here.
			if (e.ActionType == Sys.SAM_Click && pbEsc.GetCancelState())
			{
				// "abbrechen": zurück zum gespeicherten Aufbau
				e.Handled = true;
				if (Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Möchten Sie die Änderungen verwerfen?")))
				{
					pbEsc.SetCancelState(false);
					e.Return = Laden();
				}
			}
		}

		/// <summary>
		/// Every edit goes through here, which marks unsaved changes and puts Esc into its cancel
		/// state.
		/// </summary>
		private void Geändert()
		{
			bGeändert = true;
			pbEsc.SetCancelState(true);
		}
		#endregion

		#region editing the lines
		private Zeile Gewählt()
		{
			// null when nothing is selected or the node carries no Zeile.
			return lbAufbau.SelectedNode?.Tag as Zeile;
		}

		private void lbAufbau_AfterSelect(object sender, TreeViewEventArgs e)
		{
			Zeile z = Gewählt();
			dfsText.Text = z == null ? "" : (string)z.sText;
			// The account field holds a value and is enabled only for account lines.
			dfsKonto.Text = z == null || z.nArt != ART_Konto ? "" : (string)z.sKonto;
			dfsKonto.Enabled = z != null && z.nArt == ART_Konto;
			cbVzUmkehr.Checked = z != null && z.bVzUmkehr;
		}

		private void pbÜbernehmen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			Zeile z = Gewählt();
			if (z == null)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst eine Zeile aus."));
				return;
			}
			// The account number has to be a valid number before anything is taken over.
			if (z.nArt == ART_Konto && !((SalString)dfsKonto.Text).IsValidNumber())
			{
				dfsKonto.SetFocus();
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Bitte geben Sie ein gültiges ##1 an."), isNameKonto));
				return;
			}
			z.sText = dfsText.Text;
			if (z.nArt == ART_Konto)
				z.sKonto = ((SalString)dfsKonto.Text).Trim();
			z.bVzUmkehr = cbVzUmkehr.Checked;
			// The label is rebuilt from the updated Zeile.
			lbAufbau.SelectedNode.Text = Beschriftung(z);
			Geändert();
			e.Return = true;
		}

		private void pbNeueZeile_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			// Without a loaded structure the button does nothing.
			if (!bGeladen)
				return;
			SalString sNeu = ((SalString)dfsText.Text).Trim();
			// A new line is always a heading; a Null text gives the translated "neue Zeile".
			Zeile z = new Zeile { nArt = ART_Überschrift, sText = sNeu.IsNull ? Basis.Int.NLSTranslate("neue Zeile") : sNeu };
			TreeNode node = Knoten(z);
			Einfügen(node, false);
			Geändert();
			e.Return = true;
		}

		/// <summary>
		/// Without a selection the node goes to the end of the top level; with bUnter and a
		/// selected heading it becomes that heading's last child; otherwise it goes right after the
		/// selection among its siblings.
		/// </summary>
		private void Einfügen(TreeNode node, bool bUnter)
		{
			TreeNode sel = lbAufbau.SelectedNode;
			if (sel == null)
				lbAufbau.Nodes.Add(node);
			else if (bUnter && ((Zeile)sel.Tag).nArt == ART_Überschrift)
				sel.Nodes.Add(node);
			else
				(sel.Parent?.Nodes ?? lbAufbau.Nodes).Insert(sel.Index + 1, node);
			node.EnsureVisible();
			lbAufbau.SelectedNode = node;
		}

		private void pbKontoEinfügen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Shared by the button (click) and the account list (double-click); each reacts only
			// to its own event.
			if (!(sender == pbKontoEinfügen ? e.ActionType == Sys.SAM_Click : e.ActionType == Sys.SAM_DoubleClick))
				return;
			e.Handled = true;
			if (!bGeladen || lbKonten.SelectedIndex < 0)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst ein ##1 aus."), isNameKonto));
				return;
			}
			// The subclass writes the chosen account into dfsKonto and dfsText, and the new line
			// is built from them.
			SendMessage(PM_Hallo, 2, lbKonten.ToNumber());
			Zeile z = new Zeile { nArt = ART_Konto, sKonto = ((SalString)dfsKonto.Text).Trim(), sText = ((SalString)dfsText.Text).Trim() };
			Einfügen(Knoten(z), true);
			Geändert();
			e.Return = true;
		}

		private void pbLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			TreeNode sel = lbAufbau.SelectedNode;
			if (sel == null)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst eine Zeile aus."));
				return;
			}
			// A line with children asks first, because they are removed with it.
			if (sel.Nodes.Count > 0 && !Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Die Zeile wird mit allen Zeilen darunter entfernt. Möchten Sie fortfahren?")))
				return;
			sel.Remove();
			Geändert();
			e.Return = true;
		}

		private SalBoolean Verschieben(int nRichtung)
		{
			TreeNode sel = lbAufbau.SelectedNode;
			if (sel == null)
				return false;
			// Moves only among siblings, and at either end it returns false. Example: the second
			// of three siblings moved by -1 becomes index 0.
			TreeNodeCollection nodes = sel.Parent?.Nodes ?? lbAufbau.Nodes;
			int i = sel.Index + nRichtung;
			if (i < 0 || i >= nodes.Count)
				return false;
			sel.Remove();
			nodes.Insert(i, sel);
			lbAufbau.SelectedNode = sel;
			Geändert();
			return true;
		}

		private SalBoolean Einrücken(bool bTiefer)
		{
			TreeNode sel = lbAufbau.SelectedNode;
			if (sel == null)
				return false;
			if (bTiefer)
			{
				TreeNode vorher = sel.PrevNode;
				// Indenting makes the line the last child of the line just above it, which has to
				// be a heading.
				if (vorher == null || ((Zeile)vorher.Tag).nArt != ART_Überschrift)
					return false;
				sel.Remove();
				vorher.Nodes.Add(sel);
				vorher.Expand();
			}
			else
			{
				TreeNode eltern = sel.Parent;
				if (eltern == null)
					return false;
				// Outdenting puts the line right after its former parent, one level up.
				sel.Remove();
				(eltern.Parent?.Nodes ?? lbAufbau.Nodes).Insert(eltern.Index + 1, sel);
			}
			lbAufbau.SelectedNode = sel;
			Geändert();
			return true;
		}

		/// <summary>
		/// One handler for the four move buttons, told apart by sender.
		/// </summary>
		private void Knopf(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			if (sender == pbHoch)
				e.Return = Verschieben(-1);
			else if (sender == pbRunter)
				e.Return = Verschieben(1);
			else if (sender == pbEinrücken)
				e.Return = Einrücken(true);
			else if (sender == pbAusrücken)
				e.Return = Einrücken(false);
		}
		#endregion

		#region check: missing accounts
		private void pbPrüfen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			if (!bGeladen)
				return;
			nMax = 0;
			i_bIsNumeric = true;
			// Every account number in the tree goes into saKonten in tree order, and i_bIsNumeric
			// notes whether all of them are numbers.
			foreach (TreeNode node in AlleKnoten(lbAufbau.Nodes))
			{
				Zeile z = (Zeile)node.Tag;
				if (z.nArt != ART_Konto)
					continue;
				saKonten[(int)nMax] = z.sKonto;
				nMax = nMax + 1;
				if (!z.sKonto.IsValidNumber())
					i_bIsNumeric = false;
			}
			nNeuMax = 0;
			// picStdLeaf is saved because the subclass may change it while it answers. The new
			// nodes are built before it is restored, so BILD_Fehlend set during the answer colours
			// them red.
			SalNumber picAlt = lbAufbau.picStdLeaf;
			General.Var.Statics.FiHinweis.Oben(Basis.Int.NLSTranslate("fehlende Konten"));
			bool bOk;
			using (new SalContext(this))
			{
				// The subclass's answer fills saNeuKonten, saNeuKontenBez and nNeuMax; the note
				// from FiHinweis shows only while it runs.
				bOk = SendMessage(PM_Hallo, 5, cmbPrüfen.ToNumber());
			}
			General.Var.Statics.FiHinweis.Ende();
			if (bOk && nNeuMax > 0)
			{
				// Missing accounts are added at the end as a new heading named after the choice in
				// cmbPrüfen, and they count as an unsaved edit.
				TreeNode kopf = Knoten(new Zeile { nArt = ART_Überschrift, sText = cmbPrüfen.Text });
				for (int i = 0; i < (int)nNeuMax; i++)
					kopf.Nodes.Add(Knoten(new Zeile { nArt = ART_Konto, sKonto = saNeuKonten[i], sText = saNeuKontenBez[i] }));
				lbAufbau.Nodes.Add(kopf);
				kopf.Expand();
				kopf.EnsureVisible();
				Geändert();
			}
			else if (bOk)
			{
				Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es fehlen keine ##1."), isNameKonten));
			}
			lbAufbau.picStdLeaf = picAlt;
			e.Return = bOk;
		}
		#endregion

		/// <summary>
		/// Sets name, position and size and returns the same control, so each control is made in
		/// one expression.
		/// </summary>
		private static T Neu<T>(T c, string name, int x, int y, int w, int h) where T : Control
		{
			c.Name = name;
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			return c;
		}

		/// <summary>
		/// Builds the toolbar (structure choice, hidden number field, Save, Esc) and the client
		/// area (tree on the left, edit frame on the right), and wires each control's handler.
		/// dfsZeile stays hidden and only carries line texts from the subclass.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			ToolBar.SuspendLayout();
			ClientArea.SuspendLayout();
			lblAuswertung = Neu(new clsGlobalLabel(), "lblAuswertung", 6, 14, 60, 17);
			lblAuswertung.Text = Basis.Int.NLSTranslate("&Aufbau:");
			cmbsAuswertung = Neu(new clsGlobalCombo(), "cmbsAuswertung", 68, 11, 280, 22);
			cmbsAuswertung.WindowActions += cmbsAuswertung_WindowActions;
			dfnAuswertung = Neu(new clsGlobalEditNumber(), "dfnAuswertung", 352, 11, 40, 22);
			dfnAuswertung.Visible = false;
			dfnAuswertung.WindowActions += dfnAuswertung_WindowActions;
			pbOk = Neu(new clsGlobalPBFlatSpeichern(), "pbOk", 400, 6, 36, 33);
			pbOk.Init(Basis.Int.NLSTranslate("speichern"), Basis.Int.NLSTranslate("Änderungen übernehmen"));
			pbOk.WindowActions += pbOk_WindowActions;
			pbEsc = Neu(new clsGlobalPbFrmEsc(), "pbEsc", 690, 10, 86, 25);
			pbEsc.WindowActions += pbEsc_WindowActions;
			ToolBar.Controls.Add(lblAuswertung);
			ToolBar.Controls.Add(cmbsAuswertung);
			ToolBar.Controls.Add(dfnAuswertung);
			ToolBar.Controls.Add(pbOk);
			ToolBar.Controls.Add(pbEsc);

			lbAufbau = Neu(new AufbauListe(), "lbAufbau", 6, 6, 440, 400);
			lbAufbau.HideSelection = false;
			lbAufbau.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lbAufbau.AfterSelect += lbAufbau_AfterSelect;

			frame1 = Neu(new clsGlobalFrame(), "frame1", 452, 6, 326, 400);
			frame1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			lblText = Neu(new clsGlobalLabel(), "lblText", 6, 10, 60, 17);
			lblText.Text = Basis.Int.NLSTranslate("&Text:");
			dfsText = Neu(new SalDataField(), "dfsText", 70, 7, 248, 22);
			dfsText.MaxLength = 50;
			lblKonto = Neu(new clsGlobalLabel(), "lblKonto", 6, 36, 60, 17);
			lblKonto.Text = Basis.Int.NLSTranslate("&Konto:");
			dfsKonto = Neu(new SalDataField(), "dfsKonto", 70, 33, 100, 22);
			dfsKonto.MaxLength = 20;
			cbVzUmkehr = Neu(new clsGlobalCheck(), "cbVzUmkehr", 178, 34, 140, 21);
			cbVzUmkehr.Text = Basis.Int.NLSTranslate("Vorzeichen umkehren");
			pbÜbernehmen = Neu(new clsGlobalPushbutton(), "pbÜbernehmen", 70, 60, 120, 25);
			pbÜbernehmen.Text = Basis.Int.NLSTranslate("ü&bernehmen");
			pbÜbernehmen.WindowActions += pbÜbernehmen_WindowActions;
			pbNeueZeile = Neu(new clsGlobalPushbutton(), "pbNeueZeile", 198, 60, 120, 25);
			pbNeueZeile.Text = Basis.Int.NLSTranslate("&neue Zeile");
			pbNeueZeile.WindowActions += pbNeueZeile_WindowActions;
			pbHoch = Neu(new clsGlobalPushbutton(), "pbHoch", 6, 92, 74, 25);
			pbHoch.Text = Basis.Int.NLSTranslate("nach &oben");
			pbRunter = Neu(new clsGlobalPushbutton(), "pbRunter", 84, 92, 74, 25);
			pbRunter.Text = Basis.Int.NLSTranslate("nach &unten");
			pbEinrücken = Neu(new clsGlobalPushbutton(), "pbEinrücken", 162, 92, 74, 25);
			pbEinrücken.Text = Basis.Int.NLSTranslate("ti&efer");
			pbAusrücken = Neu(new clsGlobalPushbutton(), "pbAusrücken", 240, 92, 78, 25);
			pbAusrücken.Text = Basis.Int.NLSTranslate("&höher");
			pbHoch.WindowActions += Knopf;
			pbRunter.WindowActions += Knopf;
			pbEinrücken.WindowActions += Knopf;
			pbAusrücken.WindowActions += Knopf;
			pbLöschen = Neu(new clsGlobalPushbutton(), "pbLöschen", 6, 122, 312, 25);
			pbLöschen.Text = Basis.Int.NLSTranslate("Zeile &entfernen");
			pbLöschen.WindowActions += pbLöschen_WindowActions;
			lblKonten = Neu(new clsGlobalLabel(), "lblKonten", 6, 156, 200, 17);
			lblKonten.Text = Basis.Int.NLSTranslate("Konten:");
			lbKonten = Neu(new SalListBox(), "lbKonten", 6, 174, 312, 150);
			lbKonten.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			lbKonten.WindowActions += pbKontoEinfügen_WindowActions;
			pbKontoEinfügen = Neu(new clsGlobalPushbutton(), "pbKontoEinfügen", 6, 328, 312, 25);
			pbKontoEinfügen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			pbKontoEinfügen.Text = Basis.Int.NLSTranslate("Konto &einfügen");
			pbKontoEinfügen.WindowActions += pbKontoEinfügen_WindowActions;
			cmbPrüfen = Neu(new clsGlobalCombo(), "cmbPrüfen", 6, 362, 220, 22);
			cmbPrüfen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			pbPrüfen = Neu(new clsGlobalPushbutton(), "pbPrüfen", 232, 360, 86, 25);
			pbPrüfen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			pbPrüfen.Text = Basis.Int.NLSTranslate("&prüfen");
			pbPrüfen.WindowActions += pbPrüfen_WindowActions;
			dfsZeile = Neu(new SalDataField(), "dfsZeile", 0, 0, 10, 10);
			dfsZeile.Visible = false;
			frame1.Controls.AddRange(new Control[] { lblText, dfsText, lblKonto, dfsKonto, cbVzUmkehr, pbÜbernehmen, pbNeueZeile,
				pbHoch, pbRunter, pbEinrücken, pbAusrücken, pbLöschen, lblKonten, lbKonten, pbKontoEinfügen, cmbPrüfen, pbPrüfen, dfsZeile });
			ClientArea.Controls.Add(lbAufbau);
			ClientArea.Controls.Add(frame1);
			ClientArea.Size = new Size(784, 412);
			ClientArea.ResumeLayout(false);
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
