/*
 * Maintains the row layout of the liquidity plan as an editable table on table
 * cif_li_zeilenaufbau, limited to the current firm. Each row has an Art (heading, data row or
 * sum), and a data row points to an element whose type decides which of validity, range and
 * payment day must or must not be filled. Drop-down columns show text while hidden number columns
 * hold the stored values, and the SAM_AnyEdit and PMFI.SetValue handlers keep each pair in step.
 * Row validation enforces the per-type rules. Changing or removing a row with loaded liquidity
 * data can delete that data and set the Ern. Laden column. PM.Enter sets two flags that the OK
 * button reads afterwards.
 */
using System;
using System.Linq;
using Pelsaria.PPJ;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// Table window that adds the liquidity-layout rules to the generic table handling of its base
	/// class; most work happens in the message handlers wired up in InitializeComponent.
	/// </summary>
	public class tblVCiLiquiZeilenAufbau : clsGlobalTblVerwaltung
	{
		#region Member
		//Parameter des Fensteraufrufs
		public SalWindowHandle p_hWndAufrufer;
		/// <summary>
		/// Used only to delete loaded liquidity data (and read its error text) for one layout row
		/// when such a row is changed or removed.
		/// </summary>
		public fcCif_LiDataLoadHandler w_DataLoader = new fcCif_LiDataLoadHandler();
		/// <summary>
		/// Shared element record: connected in the create handler and disconnected in the destroy
		/// handler. Between those, it serves the element drop-down list and the per-row type
		/// lookups in validation and in the validity list.
		/// </summary>
		public fcCif_tLiElement w_Element = new fcCif_tLiElement();
		/// <summary>
		/// Set by the PM.Enter handler when a data row's number was modified. The OK button reads
		/// it to remind the user about the range entries of sum rows.
		/// </summary>
		public SalNumber w_bFlagNrChanged = 0;
		/// <summary>
		/// Set by the PM.Enter handler when a data row's reload column was changed to a nonzero
		/// value. The OK button reads it to offer an immediate reload.
		/// </summary>
		public SalNumber w_bFlagRefresh = 0;
		/// <summary>
		/// Next row reference to hand out. It is loaded from i_zeilen_refid on each populate and
		/// then incremented per assigned row, so two rows in one session never get the same value.
		/// </summary>
		public SalNumber w_nMaxRefID = 0;
		public SalNumber w_nRow = 0;
		public SalNumber w_nCount = 0;
		/// <summary>
		/// Bit set returned by EvaluateChange for the row being validated.
		/// </summary>
		public SalNumber w_nEvaluate = 0;

		/// <summary>
		/// Separators that the Debitoren/Kreditoren overlap check turns into commas before it
		/// splits a range string into single account entries.
		/// </summary>
		private static readonly string[] w_trennzeichen = new string[] { ";", " ", "-" };

		private System.ComponentModel.IContainer components;

		public clsGlobalAktion dfsAktion;

		/// <summary>
		/// cnElement, csText and cnGültigkeit are not created in InitializeComponent.
		/// InitializeComponentEx points them at the inherited columns cnUnterNr, csName and
		/// cnZusatz.
		/// </summary>
		public clsColSpr cnElement;

		public clsColSpr csText;

		public clsColSpr cnGültigkeit;

		public clsColSpr csBeschreibung;

		public clsColSpr cnArt;

		/// <summary>
		/// The drop-down columns csArt, csElement, csGültigkeit and csZahlTag only display choices.
		/// The chosen numeric value is stored in cnArt, cnElement, cnGültigkeit and cnZahlTag.
		/// </summary>
		public clsColDropDownList csArt;

		public clsColDropDownList csElement;

		public clsColSpr cbVorzeichenUmkehr;

		public clsColDropDownList csGültigkeit;

		public clsColSpr csDatenbereich;

		public clsColSpr cnZahlTag;

		public clsColDropDownList csZahlTag;

		public clsColSpr cnAufbauID;

		public clsColSpr cnZeilenRefID;

		public clsColSpr cnOptionen;

		#endregion
		public tblVCiLiquiZeilenAufbau(SalWindowHandle p_hWndAufrufer)
		{
			// Registers this instance in the application statics. Dispose clears the entry again
			// only if it still points here.
			App.Statics.tblVCiLiquiZeilenAufbau = this;
			this.p_hWndAufrufer = p_hWndAufrufer;

			InitializeComponent();
			// Must run after InitializeComponent, because it aliases columns that the base class
			// has created by then.
			InitializeComponentEx();
		}

		#region SalFormX Hilfsfunktionen

		//Hilfsfunktion zum Öffnen als neues Fenster
		public static tblVCiLiquiZeilenAufbau CreateWindow(System.Windows.Forms.Control owner, SalWindowHandle p_hWndAufrufer)
		{
			tblVCiLiquiZeilenAufbau w = new tblVCiLiquiZeilenAufbau(p_hWndAufrufer);
			// Shows the window modelessly with the given owner and returns it at once.
			w.Show(owner);
			return w;
		}

		//Hilfsfunktion zum Umwandeln eines SalFormX-Handles in seine C#-Klasse
		[System.Diagnostics.DebuggerStepThrough]
		public static tblVCiLiquiZeilenAufbau FromHandle(SalWindowHandle handle)
		{
			// Resolves a window handle to this class, as the runtime's SalWindow.FromHandle does
			// for the given type.
			return (tblVCiLiquiZeilenAufbau)SalWindow.FromHandle(handle, typeof(tblVCiLiquiZeilenAufbau));
		}

		#endregion

		#region Programmfunktionen

		//! @brief Bezeichnung des Gültigkeits-Bereichs holen
		public SalString GetGültigkeitsBereichNameX(SalNumber p_nBereich)
		{
			using (SalContext cx = new SalContext(this))
			{
				// Maps a validity value to its translated label for the validity drop-down and for
				// validation messages. Any other value, including null, yields a null string.
				switch ((int)p_nBereich)
				{
					case (int)CI_LIQUI_ZeilenGültigkeit.WWSDaten: return Basis.Int.NLSTranslate("WWS-Daten bis Plangrenze verwenden");
					case (int)CI_LIQUI_ZeilenGültigkeit.PlanDaten: return Basis.Int.NLSTranslate("Planzahlen ab Plangrenze verwenden");
					case (int)CI_LIQUI_ZeilenGültigkeit.PlanImmer: return Basis.Int.NLSTranslate("Planzahlen immer verwenden");
					default: return SalString.Null;
				}
			}
		}

		/// <summary>
		/// Collects what kind of change the current row holds by walking the child columns and
		/// OR-ing a flag per modified column. For example, a modified text and a modified element
		/// give Uncritical | CriticalRequireDelete. The validation handler uses the critical bits
		/// to decide on deleting loaded data and setting the reload column.
		/// </summary>
		public SalNumber EvaluateChange()
		{
			SalWindowHandle w;
			SalNumber evaluate = 0;

			using (SalContext cx = new SalContext(this))
			{
				// Iterates the children of kind 4096; the loop ends when GetNextChild returns a
				// handle that tests false.
				w = GetFirstChild(4096);
				while (w)
				{
					if (w.IsModified())
					{
						if (w == Basis.Int.GlobalWindowHandle(cnNr) ||
						    w == Basis.Int.GlobalWindowHandle(csText) ||
						    w == Basis.Int.GlobalWindowHandle(csBeschreibung) ||
						    w == Basis.Int.GlobalWindowHandle(cbVorzeichenUmkehr))
						{
							// Number, text, description and sign reversal only change display or
							// sign, so they count as uncritical.
							evaluate = evaluate | (int)CHANGE_DATA.Uncritical;
						}

						if (w == Basis.Int.GlobalWindowHandle(cnGültigkeit) ||
						    w == Basis.Int.GlobalWindowHandle(csDatenbereich) ||
						    w == Basis.Int.GlobalWindowHandle(cnZahlTag))
						{
							// Validity, range and payment day change which data is read, so these
							// require a reload.
							evaluate = evaluate | (int)CHANGE_DATA.CriticalRequireRefresh;
						}

						if (w == Basis.Int.GlobalWindowHandle(cnElement) ||
						    w == Basis.Int.GlobalWindowHandle(cnArt))
						{
							// Element or Art changes require the already loaded data to be
							// deleted.
							evaluate = evaluate | (int)CHANGE_DATA.CriticalRequireDelete;
						}
					}

					w = w.GetNextChild(4096);
				}

				return evaluate;
			}
		}

		#endregion

		#region Ereignisfunktionen


		private void tblVCiLiquiZeilenAufbau_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Dispatches the table messages to the handlers below; other messages are left to the
			// base class.
			switch (e.ActionType)
			{
				case (int)UMSG.Create:
					tblVCiLiquiZeilenAufbau_OnUMSG_Create(sender, e);
					break;
				case (int)PM.Populate:
					tblVCiLiquiZeilenAufbau_OnPM_Populate(sender, e);
					break;
				case Sys.SAM_FetchRowDone:
					tblVCiLiquiZeilenAufbau_OnSAM_FetchRowDone(sender, e);
					break;
				case (int)PM.Edit:
					tblVCiLiquiZeilenAufbau_OnPM_Edit(sender, e);
					break;
				case (int)PM.Enter:
					tblVCiLiquiZeilenAufbau_OnPM_Enter(sender, e);
					break;
				case Sys.SAM_RowValidate:
					tblVCiLiquiZeilenAufbau_OnSAM_RowValidate(sender, e);
					break;
				case Sys.SAM_RowSetContext:
					tblVCiLiquiZeilenAufbau_OnSAM_RowSetContext(sender, e);
					break;
				case (int)UMSG.Destroy:
					tblVCiLiquiZeilenAufbau_OnUMSG_Destroy(sender, e);
					break;
			}
		}

		private void tblVCiLiquiZeilenAufbau_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			// Connects the element record first, because the drop-down columns' create handlers
			// and later validation use it.
			e.Handled = true;

			w_Element.Connect();

			// The base class reads the caller handle from ihWndAufrufer, so it is copied from the
			// constructor argument here.
			ihWndAufrufer = p_hWndAufrufer;

			//StatusBar- Hggf_Hintergrund - Langtext
			dfsAktion.Text = Basis.Int.NLSTranslate("Hier können Sie die Zeilenaufbauten der Liquiditätsplanung verwalten.");

			//Allgemein
			isTableName = "cif_li_zeilenaufbau";
			// Every query of the base table is restricted to the logged-in firm through this where
			// fragment and the firm column.
			isWhereFirmRefID = "i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
			isFirmSpalte = "i_firm_refid";
			inFlags = 1;  //Reihenfolge ready_sql
			isIniSection = Basis.Int.GlobalGetIniSection();
			isIniEintrag = General.Var.Statics.CiFenster.Name(22, 0);
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
			inHilfeNr = General.Var.Statics.CiFenster.Help(22);
			//Rechte
			if (Basis.Var.Statics.GlobalMandant.Zentralpflege())
			{
				// Rights kind 0 is used under central maintenance, otherwise the rights configured
				// for window 22. The OK button also refuses to save under central maintenance.
				inRechteArt = 0;
			}
			else
			{
				inRechteArt = General.Var.Statics.CiFenster.Recht(22);
			}

			//Öffnen als MDI-Child und nicht als modaler Dialog
			General.Var.Statics.CiFenster.Create(22, this, ihWndAufrufer);
			// Enables the base class's multi-row editing mode, which the validation handler below
			// relies on when checking several rows.
			alsMRT = true;

			//Übergabe, verarbeiten :
			//Anzeige-Direkt
			Sal.SendClassMessage((int)UMSG.Create, Sys.wParam, Sys.lParam);
		}

		private void tblVCiLiquiZeilenAufbau_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Sort selection 4 orders by the row index column. Every other selection orders by the
			// text.
			if (dfnSortierung.Number == 4)
			{
				isOrder = "\r\nORDER BY i_index";
			}
			else
			{
				isOrder = "\r\nORDER BY c_text";
			}

			// Refetched on each populate, so new rows after a reload start numbering from the
			// value currently stored in i_zeilen_refid.
			w_nMaxRefID = General.Int.CiBestimmeMax(isTableName, "i_zeilen_refid");
		}

		/// <summary>
		/// Runs after the base class has fetched a row, then refreshes that row's display.
		/// </summary>
		private void tblVCiLiquiZeilenAufbau_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Anzeige-Direkt-Daten
			Sal.SendClassMessage(Sys.SAM_FetchRowDone, Sys.wParam, Sys.lParam);

			// The three ID columns get the color from option 24 only when option 69 (which also
			// makes them visible) and option 24 are both set.
			if (Basis.Var.Statics.GlobalOption.GetNumber(69) && Basis.Var.Statics.GlobalOption.GetNumber(24))
			{
				cnAufbauID.SetWindowColor(100, Basis.Var.Statics.GlobalOption.GetNumber(24));
				cnZeilenRefID.SetWindowColor(100, Basis.Var.Statics.GlobalOption.GetNumber(24));
				cnOptionen.SetWindowColor(100, Basis.Var.Statics.GlobalOption.GetNumber(24));
			}

			// Makes each drop-down show the entry that matches the value just fetched into its
			// hidden number column; csGültigkeit also rebuilds its choices for this row.
			csElement.SendMessage((int)PMFI.SetValue, 0, 0);
			csArt.SendMessage((int)PMFI.SetValue, 0, 0);
			csGültigkeit.SendMessage((int)PMFI.SetValue, 0, 0);
			csZahlTag.SendMessage((int)PMFI.SetValue, 0, 0);
		}

		private void tblVCiLiquiZeilenAufbau_OnPM_Edit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Appends an empty row at the end and gives it the same ID-column coloring as fetched
			// rows.
			inRow = InsertRow(Sys.TBL_MaxRow);

			if (Basis.Var.Statics.GlobalOption.GetNumber(69) && Basis.Var.Statics.GlobalOption.GetNumber(24))
			{
				cnAufbauID.SetWindowColor(100, Basis.Var.Statics.GlobalOption.GetNumber(24));
				cnZeilenRefID.SetWindowColor(100, Basis.Var.Statics.GlobalOption.GetNumber(24));
				cnOptionen.SetWindowColor(100, Basis.Var.Statics.GlobalOption.GetNumber(24));
			}

			// Focus first passes the sign-reversal cell, then lands on the number cell where entry
			// begins.
			SetFocusCell(inRow, cbVorzeichenUmkehr, 0, 0);
			SetFocusCell(inRow, cnNr, 0, 0);
		}

		private void tblVCiLiquiZeilenAufbau_OnPM_Enter(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Both flags are reset on every save attempt, so they only reflect the rows pending in
			// this attempt.
			w_bFlagNrChanged = 0;
			w_nRow = Sys.TBL_MinRow;
			// The first scan looks at rows with flags 40 and stops at the first data row whose
			// number was modified.
			while (FindNextRow(ref w_nRow, 0, 40))
			{
				SetContextRow(w_nRow);

				if (cnNr.IsModified() && cnArt.Number == (int)CI_LIQUI_ZeilenArt.Daten)
				{
					w_bFlagNrChanged = 1;
					break;
				}
			}

			w_bFlagRefresh = 0;
			w_nRow = Sys.TBL_MinRow;
			// The second scan uses flag 0 and stops at the first data row whose reload column was
			// changed to a nonzero value, which the validation handler sets below.
			while (FindNextRow(ref w_nRow, 0, 0))
			{
				SetContextRow(w_nRow);

				if (cnOptionen.IsModified() && cnOptionen.Number && cnArt.Number == (int)CI_LIQUI_ZeilenArt.Daten)
				{
					w_bFlagRefresh = 1;
					break;
				}
			}

			// Returns true so the base class goes on with saving.
			e.Return = true;
		}

		private void tblVCiLiquiZeilenAufbau_OnSAM_RowValidate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Rows with flag 8 get their IDs here. Aufbau-ID defaults to 1, and the row reference
			// is taken from the counter. For example, with w_nMaxRefID at 10, two such rows get 10
			// and 11, and the counter ends at 12.
			if (GetRowFlags(Sys.lParam, 8))
			{
				if (cnAufbauID.Number + 0 <= 0)
				{
					cnAufbauID.Number = 1;
				}
				if (cnZeilenRefID.Number + 0 <= 0)
				{
					cnZeilenRefID.Number = w_nMaxRefID;
					w_nMaxRefID++;
				}

				// Such rows are always marked for loading by setting the reload column and
				// flagging it as modified.
				cnOptionen.Number = true;
				cnOptionen.SetModified(true);
			}

			// The field checks run for rows with flags 12. Each failure puts focus on the
			// offending cell, shows a message, and returns the message result to stop the save.
			if (GetRowFlags(Sys.lParam, 12))
			{
				// The number must be present and unique in the table. For example, a second row
				// with number 5 is rejected with a message showing 5.
				if (cnNr.IsEmpty())
				{
					SetFocusCell(Sys.lParam, cnNr, 0, -1);
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Zeilennummer ein."));
					return;
				}
				else if (ValidateUniqueValue(cnNr, Sys.lParam) == 0)
				{
					SetFocusCell(Sys.lParam, cnNr, 0, -1);
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es ist bereits ein Element mit der Nummer ##1 vorhanden. Bitte geben Sie eine eindeutige Nummer ein."), cnNr.Number.ToString(0)));
					return;
				}

				// The text is trimmed and written back into the cell. A zero trim result means
				// nothing is left, and the user is asked for a label.
				SalString text = csText.Text;
				SalNumber trimmed = ((SalString)csText.Text).Trim(ref text);
				csText.Text = (string)text;
				if (!trimmed)
				{
					SetFocusCell(Sys.lParam, csText, 0, -1);
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Bezeichnung ein."));
					return;
				}

				if (cnArt.IsEmpty())
				{
					SetFocusCell(Sys.lParam, csArt, 0, -1);
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie eine Art aus."));
					return;
				}
				else
				{
					// Headings and sums may not carry element, sign reversal, validity or payment
					// day. A range is forbidden only for headings, so sum rows may keep a range
					// entry.
					switch ((int)cnArt.Number)
					{
						case (int)CI_LIQUI_ZeilenArt.Ueberschrift:
						case (int)CI_LIQUI_ZeilenArt.Summe:
							if (!csElement.IsEmpty())
							{
								SetFocusCell(Sys.lParam, csElement, 0, -1);
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Elementangabe ist bei den Überschrifts- bzw. Summenzeilen nicht zulässig."));
								return;
							}

							if (cbVorzeichenUmkehr.Number)
							{
								SetFocusCell(Sys.lParam, cbVorzeichenUmkehr, 0, -1);
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Angabe der Vorzeichenumkehr ist bei den Überschrifts- bzw. Summenzeilen nicht zulässig."));
								return;
							}

							if (!csGültigkeit.IsEmpty())
							{
								SetFocusCell(Sys.lParam, csGültigkeit, 0, -1);
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Angabe des Gültigkeitsbereichs ist bei den Überschrifts- bzw. Summenzeilen nicht zulässig."));
								return;
							}

							if (!csDatenbereich.IsEmpty() && cnArt.Number == (int)CI_LIQUI_ZeilenArt.Ueberschrift)
							{
								SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Angabe des Datenbereichs ist bei den Überschriftszeilen nicht zulässig."));
								return;
							}

							if (!csZahlTag.IsEmpty())
							{
								SetFocusCell(Sys.lParam, csZahlTag, 0, -1);
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Angabe des Zahltags ist bei den Überschrifts- bzw. Summenzeilen nicht zulässig."));
								return;
							}
							break;
						// A data row needs an element. Its type, read from cif_li_element by the
						// hidden element value, drives the checks that follow, in order:
						// uniqueness, plan table, validity, range, payment day, account kind and
						// validity value.
						case (int)CI_LIQUI_ZeilenArt.Daten:
							if (csElement.IsEmpty())
							{
								SetFocusCell(Sys.lParam, csElement, 0, -1);
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie ein Element aus."));
								return;
							}

							if (w_Element.Get(w_Element.hSql, cnElement.Number))
							{
								switch ((int)w_Element.i_nTyp)
								{
									// A Debitoren or Kreditoren element may repeat, but the
									// account ranges of repeated uses must not overlap; see
									// ValidateUniqueValueDebitorenKreditoren.
									case (int)CI_LIQUI_ELEMENTE.Debitoren:
									case (int)CI_LIQUI_ELEMENTE.Kreditoren:
										if (ValidateUniqueValueDebitorenKreditoren(cnElement, csDatenbereich, Sys.lParam) == 0)
										{
											SetFocusCell(Sys.lParam, csElement, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es sind bereits ein oder mehrere Konten des Bereichs '##2' in einem anderen Element vom Typ '##1' vorhanden. Elemente dieses Typs dürfen in der Liste nur einmal verwendet werden."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp), (string)Vis.TblGetCell(this, Sys.lParam, csDatenbereich)));
											return;
										}
										break;
									// A LiquidiErmittelt element may appear in only one row.
									case (int)CI_LIQUI_ELEMENTE.LiquidiErmittelt:
										if (ValidateUniqueValue(cnElement, Sys.lParam) == 0)
										{
											SetFocusCell(Sys.lParam, csElement, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Es ist bereits eine Zeile mit dem Element vom Typ '##1' vorhanden. Elemente dieses Typs dürfen in der Liste nur einmal verwendet werden."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
								}

								switch ((int)w_Element.i_nTyp)
								{
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanKum:
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel:
										// For the two plan element types, the helper checks the
										// order/purchase table. On failure, the save stops without
										// a message here.
										if (General.Int.CifLiquiCheckAuftragBestellungTable(w_Element.i_nTyp) == 0)
										{
											SetFocusCell(Sys.lParam, csElement, 0, -1);
											e.Return = false;
											return;
										}
										break;
								}

								//Gültigkeit darf bei bestimmten Elementen nicht leer sein
								switch ((int)w_Element.i_nTyp)
								{
									// Validity is required for Konto, allowed for the plan types,
									// and forbidden for all other types.
									case (int)CI_LIQUI_ELEMENTE.Konto:
										if (csGültigkeit.IsEmpty())
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Gültigkeitsbereichs ist bei Datenzeilen mit dem Element vom Typ '##1' obligatorisch."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanKum:
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel:
										break;
									default:
										if (!csGültigkeit.IsEmpty())
										{
											SetFocusCell(Sys.lParam, csGültigkeit, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Gültigkeitsbereichs ist bei Datenzeilen mit dem Element vom Typ '##1' nicht zulässig."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
								}

								//Datenbereich darf bei bestimmten Elementen nicht leer sein
								switch ((int)w_Element.i_nTyp)
								{
									// A range is required for Sachkonto and Konto, optional for
									// the types listed next, and forbidden for any other type.
									case (int)CI_LIQUI_ELEMENTE.Sachkonto:
									case (int)CI_LIQUI_ELEMENTE.Konto:
										if (csDatenbereich.IsEmpty())
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Datenbereichs ist bei Datenzeilen mit dem Element vom Typ '##1' obligatorisch."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
									case (int)CI_LIQUI_ELEMENTE.Debitoren:
									case (int)CI_LIQUI_ELEMENTE.Kreditoren:
									case (int)CI_LIQUI_ELEMENTE.LiquidiErmittelt:
									case (int)CI_LIQUI_ELEMENTE.ZusKonto:
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanKum:
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel:
									case (int)CI_LIQUI_ELEMENTE.Bankkonto:
									case (int)CI_LIQUI_ELEMENTE.Kostenstelle:
										break;
									default:
										if (!csDatenbereich.IsEmpty())
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Datenbereichs ist bei Datenzeilen mit dem Element vom Typ '##1' nicht zulässig."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
								}

								//Zahltag darf bei bestimmten Elementen nicht leer sein
								switch ((int)w_Element.i_nTyp)
								{
									// A payment day is required for Konto and forbidden for every
									// other type.
									case (int)CI_LIQUI_ELEMENTE.Konto:
										if (csZahlTag.IsEmpty())
										{
											SetFocusCell(Sys.lParam, csZahlTag, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Zahlungstags ist bei Datenzeilen mit dem Element vom Typ '##1' obligatorisch."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
									default:
										if (!csZahlTag.IsEmpty())
										{
											SetFocusCell(Sys.lParam, csZahlTag, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Zahlungstags ist bei Datenzeilen mit dem Element vom Typ '##1' nicht zulässig."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
								}

								//Bei Debitoren- und Kreditorenzeilen dürfen nur Forderungs- bzw. Verbindlichkeitskonten erfasst werden
								switch ((int)w_Element.i_nTyp)
								{
									case (int)CI_LIQUI_ELEMENTE.Debitoren:
										// Debitoren ranges may contain only receivable accounts
										// and Kreditoren ranges only payable accounts.
										// CheckKreditorenDebitorenKontenbereich reports false as
										// soon as one account of another kind falls in the range.
										if (!CheckKreditorenDebitorenKontenbereich((int)CI_KONTO_KENNUNG.FORDERUNG))
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Datenbereichs enthält ein oder mehrere Konten bei denen es sich nicht um Forderungskonten handelt.\r\n\r\nBeim Auswerten der Datenzeilen mit dem Element vom Typ '##1' werden nur Forderungskonten berücksichtigt.\r\n\r\nBitte korrigieren Sie Ihren Angaben."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
									case (int)CI_LIQUI_ELEMENTE.Kreditoren:
										if (!CheckKreditorenDebitorenKontenbereich((int)CI_KONTO_KENNUNG.VERBINDLICHKEIT))
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Datenbereichs enthält ein oder mehrere Konten bei denen es sich nicht um Verbindlichkeitskonten handelt.\r\n\r\nBeim Auswerten der Datenzeilen mit dem Element vom Typ '##1' werden nur Verbindlichkeitskonten berücksichtigt.\r\n\r\nBitte korrigieren Sie Ihren Angaben."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
									case (int)CI_LIQUI_ELEMENTE.Sachkonto:
										// Looks for accounts of the firm with kind KO and class 4
										// inside the entered range. Finding any one rejects the
										// row, as the message states.
										Basis.Var.Statics.gsSqlString = "SELECT i_konto\r\n" +
											"\tFROM\tfibu_konto\r\n" +
											"\tWHERE\ti_firm_refid = " + Basis.Var.Statics.gsFirmRefID +
											" AND\r\n" +
											"\t\tc_kontoart = " + Basis.Int.SqlFormatNullString("KO") + " AND\r\n" +
											"\t\tsi_klasse = " + Basis.Int.SqlFormatInteger(4) +
											Basis.Int.SqlTranslateListX("i_konto", csDatenbereich.Text);

										// A failing query also rejects the row, because the range
										// cannot be checked.
										if (ihSqlTbl.PrepareAndExecute((string)Basis.Var.Statics.gsSqlString) == 0)
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spalte '##1' kann nicht geprüft werden."), Vis.TblGetColumnTitle(csDatenbereich)));
											return;
										}
										if (ihSqlTbl.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
										{
											SetFocusCell(Sys.lParam, csDatenbereich, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Angabe des Datenbereichs enthält eine bzw. mehrere GuV-Konten. Sachkonten dieser Klasse werden beim Auswerten der Datenzeilen mit dem Element vom Typ '##1' nicht berücksichtigt. Bitte korrigieren Sie Ihren Angaben."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp)));
											return;
										}
										break;
								}


								switch ((int)w_Element.i_nTyp)
								{
									case (int)CI_LIQUI_ELEMENTE.Konto:
										// For Konto only the plan values are allowed, so a WWS
										// validity is rejected.
										switch ((int)cnGültigkeit.Number)
										{
											case (int)CI_LIQUI_ZeilenGültigkeit.PlanDaten:
											case (int)CI_LIQUI_ZeilenGültigkeit.PlanImmer: break;
											default:
												SetFocusCell(Sys.lParam, csGültigkeit, 0, -1);
												e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Bei der Angabe des Gültigkeitsbereichs bei Datenzeilen mit dem Element vom Typ '##1' ist der Wert '##2' nicht zulässig."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp) + "~" + GetGültigkeitsBereichNameX(cnGültigkeit.Number)));
												return;
										}
										break;
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanKum:
									case (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel:
										// For the plan types validity may be empty or WWS, and any
										// other value is rejected.
										if (!csGültigkeit.IsEmpty() && cnGültigkeit.Number != (int)CI_LIQUI_ZeilenGültigkeit.WWSDaten)
										{
											SetFocusCell(Sys.lParam, csGültigkeit, 0, -1);
											e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Bei der Angabe des Gültigkeitsbereichs bei Datenzeilen mit dem Element vom Typ '##1' ist lediglich der Wert '##2' zulässig."), General.Int.CifLiquiGetElementenTypX(w_Element.i_nTyp) + "~" + GetGültigkeitsBereichNameX(cnGültigkeit.Number)));
											return;
										}
										break;
								}
							}
							else
							{
								// The element value of the row could not be read from the element
								// table, so the row is rejected with the displayed element text.
								e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Das Element '##1' kann nicht bestimmt werden."), (string)csElement.Text));
								return;
							}
							break;
					}
				}
			}

			// The delete/reload logic applies only to rows with flags 36 that lack flag 8 and
			// already have a row id, which are rows stored in the database.
			if (GetRowFlags(Sys.lParam, 36) &&
			    !GetRowFlags(Sys.lParam, 8) &&
			    csRowID.Text != "")
			{
				w_nEvaluate = EvaluateChange();
				// With flag 32 or an element/Art change, the row's reference is looked up in
				// cif_li_zahlung. Only when payment rows exist is the user asked to remove them
				// first.
				if ((GetRowFlags(Sys.lParam, 32) || (bool)(w_nEvaluate & (int)CHANGE_DATA.CriticalRequireDelete)) &&
				    Int.CiCheckRestrictedData(ihSqlTbl, "cif_li_zahlung", "i_aufbauzeile_id", cnZeilenRefID.Number, ref w_nCount) &&
				    w_nCount > 0)
				{
					//Der Eintrag wird gelöscht. Dann müssen auch die betroffenen Zahlungsläufe gelöscht werden
					SetFocusRow(Sys.lParam);
					if (Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Zu diesem Eintrag sind bereits Liquiditätsdaten geladen worden. Der Eintrag kann nur gelöscht/geändert werden, wenn diese vorher entfernt worden sind. Möchten Sie die mit dem Eintrag verbundenen Liquiditätsdaten löschen?\r\nHinweis: nach dem Ändern des Zeilenaufbaus können Sie die Liquiditätsdaten über 'Daten laden' erneut aktualisieren.")))
					{
						Sal.WaitCursor(true);

						// Deletes the liquidity data of this layout row. A failure shows the
						// loader's error text and stops the save.
						if (w_DataLoader.DeleteDataForAufbauZeile(ihSqlTbl, cnZeilenRefID.Number))
						{
							Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Der Löschvorgang wurde erfolgreich ausgeführt."));
						}
						else
						{
							e.Return = Basis.Int.MessageCancel(w_DataLoader.GetErrorText());
							return;
						}

						//Bei Löschung mit "X" kann die Neueinlesung übergangen werden
						if (GetRowFlags(Sys.lParam, 32))
						{
							// With flag 32, the reload column is set so the row is marked for
							// reading in again.
							cnOptionen.Number = true;
							cnOptionen.SetModified(true);
						}
					}
					else
					{
						// Declining the question stops the save and leaves the loaded data
						// untouched.
						e.Return = 0;
						return;
					}
				}

				// Any critical change, whether refresh or delete, marks the row for reloading. The
				// PM.Enter scan for changed reload columns then picks it up.
				if (w_nEvaluate & ((int)CHANGE_DATA.CriticalRequireRefresh | (int)CHANGE_DATA.CriticalRequireDelete))
				{
					cnOptionen.Number = true;
					cnOptionen.SetModified(true);
				}
			}

			// All checks passed, so the row is accepted.
			e.Return = 1;
		}

		//! <summary>Die Prüfung, die sich speziell auf die Zeilen-Arten 'Debitoren' und 'Kreditoren' auswirkt,
		//! ist in dieser Methode implementiert, da sie im Rahmen von 'OnSAM_RowValidate' andere alsMRT-Einträge 
		//! überschreiben würde.
		//! Überschneidungen bei einer Mehrfach-Auswertung von Konten:
		//! Die Art 'Debitoren bzw. Kreditoren' darf pro Konto nur in einer Zeile vorkommen.</summary>
		public SalNumber ValidateUniqueValueDebitorenKreditoren(SalWindowHandle p_hColumn, SalWindowHandle p_hColumn2, SalNumber p_nRow)
		{
			// Checks that the accounts of one Debitoren/Kreditoren row do not overlap with another
			// row that has the same element. Returns 0 on a clash and 1 otherwise, and uses the
			// context row to read cells.
			SalNumber w_nRow = 0;
			SalNumber w_nRow2 = 0;
			SalString w_Vergleichselement = "";
			SalString w_VergleichselementDaten = "";
			using (SalContext cx = new SalContext(this))
			{
				w_nRow = GetContextRow();
				SetContextRow(p_nRow);
				w_Vergleichselement = Vis.TblGetCell(this, p_nRow, p_hColumn);
				w_VergleichselementDaten = Vis.TblGetCell(this, p_nRow, p_hColumn2);
				// Separators become commas before splitting. For example, "1200;1300-1400" gives
				// 1200, 1300 and 1400, so a hyphen range is compared by its two end values only.
				var w_VergleichselementenArray = Basis.Int.StrReplace((string)w_VergleichselementDaten, w_trennzeichen, ",").Split(',');

				w_nRow2 = Sys.TBL_MinRow;
				// Only rows with flag 32 are compared, and the row under validation is skipped.
				while (FindNextRow(ref w_nRow2, 0, 32))
				{
					SetContextRow(w_nRow2);
					if (w_nRow2 != p_nRow)
					{
						if (Compare(w_Vergleichselement, Vis.TblGetCell(this, w_nRow2, p_hColumn)))
						{
							string w_AktuelleZeileWertSpalte2 = (string)Vis.TblGetCell(this, w_nRow2, p_hColumn2);

							//Vergleich von Konten (Mehrfachbelegung der Elemente 'Debitoren' und 'Kreditoren'), die identisch sind
							if (Compare(w_VergleichselementDaten, w_AktuelleZeileWertSpalte2))
							{
								return 0;
							}
							else
							{
								// Otherwise the other row's range is split the same way. Empty
								// entries are dropped, so an empty entry in this row never
								// matches. For example, "1400 1500" shares 1400 with the example
								// above and returns 0.
								var w_ListeAktuelleZeileWertSpalte2 = Basis.Int.StrReplace(w_AktuelleZeileWertSpalte2, w_trennzeichen, ",").Split(',').ToList();

								//Leere Einträge werden nicht berücksichtigt
								w_ListeAktuelleZeileWertSpalte2.RemoveAll(t => string.IsNullOrEmpty(t));

								//Vergleich von Konten (Mehrfachbelegung der Elemente 'Debitoren' und 'Kreditoren'), die auf unterschiedliche Konten zeigen,
								//aber mindestens ein Konto identisch ist.
								if (w_VergleichselementenArray.Any(x => w_ListeAktuelleZeileWertSpalte2.Contains(x)))
								{
									return 0;
								}
							}
						}
					}
				}

				// Puts back the context row saved at the start, then reports no overlap.
				SetContextRow(w_nRow);
				return 1;
			}
		}

		private bool CheckKreditorenDebitorenKontenbereich(int kontoKennung)
		{
			// An empty range passes. A range that the SQL list helper turns into nothing or into a
			// BETWEEN clause is not queried and also passes.
			if (!string.IsNullOrEmpty((string)csDatenbereich.Text))
			{
				string query = (string)Basis.Int.SqlTranslateListX("i_konto", csDatenbereich.Text);

				if (!string.IsNullOrEmpty(query) && !query.Contains(" BETWEEN "))
				{
					// Searches the firm's accounts inside the range whose kind differs from the
					// expected one. Any hit means a foreign account kind, and the method returns
					// false.
					string where = (string)("\ti_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
					               "\tAND fibu_konto.i_kennung <> " + kontoKennung + "\r\n" +
					               query);
					if (Basis.Int.ExistsDatabaseTableRows("fibu_konto", where))
					{
						return false;
					}
				}
			}

			return true;
		}

		private void tblVCiLiquiZeilenAufbau_OnSAM_RowSetContext(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// On every row change, the validity drop-down is rebuilt, because its allowed values
			// depend on the row's Art and element.
			csGültigkeit.SendMessage((int)PMFI.SetValue, 0, 0);
		}

		private void tblVCiLiquiZeilenAufbau_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Daten
			Sal.SendClassMessage((int)UMSG.Destroy, Sys.wParam, Sys.lParam);

			General.Var.Statics.CiFenster.Destroy(22);

			w_Element.Disconnect();
		}
		#endregion

		#region XSal-Ereignisfunktionen

		//! @fn		cnNr_WindowActions
		private void cnNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					cnNr_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnNr, "i_index");
		}

		//! @fn		cnUnterNr_WindowActions
		private void cnUnterNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					cnUnterNr_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnUnterNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnElement, "i_element_id");
		}

		//! @fn		csName_WindowActions
		private void csName_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					csName_OnPM_Sql(sender, e);
					break;
			}
		}


		private void csName_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, csText, "c_text");
		}

		//! @fn		cnZusatz_WindowActions
		private void cnZusatz_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					cnZusatz_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnZusatz_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnGültigkeit, "si_gueltigkeit");
		}

		//! @fn		csBeschreibung_WindowActions
		private void csBeschreibung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					csBeschreibung_OnPM_Sql(sender, e);
					break;
			}
		}


		private void csBeschreibung_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, csBeschreibung, "c_beschreibung");
		}

		//! @fn		cnArt_WindowActions
		private void cnArt_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					cnArt_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnArt_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnArt, "i_art");
		}

		//! @fn		csArt_WindowActions
		private void csArt_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					csArt_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_AnyEdit:
					csArt_OnSAM_AnyEdit(sender, e);
					break;
				case (int)PMFI.SetValue:
					csArt_OnPMFi_SetValue(sender, e);
					break;
			}
		}


		private void csArt_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Fills the Art choices with their enum values and preselects the data row, so a new
			// row starts as a data row.
			csArt.Clear();
			csArt.AddItemValue(Basis.Int.NLSTranslate("Überschrift"), (int)CI_LIQUI_ZeilenArt.Ueberschrift);
			csArt.AddItemValue(Basis.Int.NLSTranslate("Datenzeile"), (int)CI_LIQUI_ZeilenArt.Daten);
			csArt.AddItemValue(Basis.Int.NLSTranslate("Summe"), (int)CI_LIQUI_ZeilenArt.Summe);
			csArt.SetSelectOnValue((int)CI_LIQUI_ZeilenArt.Daten);
		}


		private void csArt_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Copies the chosen value into the hidden cnArt column, or null when the text is
			// empty. It then flags the column and row as modified so the base class saves it.
			SetContextRow(Sys.lParam);
			if ((string)csArt.Text != "")
			{
				SalNumber w_zTempNr = cnArt.Number;
				csArt.GetSelValue(ref w_zTempNr);
				cnArt.Number = w_zTempNr;
				csArt.SetSelectOnValue(cnArt.Number);
			}
			else
			{
				cnArt.Number = Sys.NUMBER_Null;
			}
			cnArt.SetModified(true);
			SetRowFlags(Sys.lParam, 4, true);

			// The validity choices depend on Art, so they are rebuilt after every Art change.
			csGültigkeit.SendMessage((int)PMFI.SetValue, 0, 0);
		}


		private void csArt_OnPMFi_SetValue(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			csArt.SetSelectOnValue(cnArt.Number);
		}

		//! @fn		csElement_WindowActions
		private void csElement_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					csElement_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_AnyEdit:
					csElement_OnSAM_AnyEdit(sender, e);
					break;
				case (int)PMFI.SetValue:
					csElement_OnPMFi_SetValue(sender, e);
					break;
			}
		}


		private void csElement_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			csElement.Clear();
			//Leerer Eintrag für Überschriftszeilen etc.
			csElement.AddItemValue("", SalNumber.Null);
			Basis.Var.Statics.gsSqlString = " FROM cif_li_element WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;

			// Lists the firm's elements by name with their reference value. If Prepare or Execute
			// fails, only the empty entry remains.
			if (w_Element.Prepare(Basis.Var.Statics.gsSqlString) && w_Element.Execute(SalNumber.Null))
			{
				while (w_Element.Fetch())
				{
					csElement.AddItemValue(w_Element.i_sBezeichnung, w_Element.i_nElementRefID);
				}
			}
		}


		private void csElement_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Same syncing as for Art: the chosen element value goes into cnElement, and then the
			// validity list is rebuilt for the new element type.
			SetContextRow(Sys.lParam);
			if ((string)csElement.Text != "")
			{
				SalNumber w_zTempNr = cnElement.Number;
				csElement.GetSelValue(ref w_zTempNr);
				cnElement.Number = w_zTempNr;
				csElement.SetSelectOnValue(cnElement.Number);
			}
			else
			{
				cnElement.Number = Sys.NUMBER_Null;
			}
			cnElement.SetModified(true);
			SetRowFlags(Sys.lParam, 4, true);

			csGültigkeit.SendMessage((int)PMFI.SetValue, 0, 0);
		}


		private void csElement_OnPMFi_SetValue(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			csElement.SetSelectOnValue(cnElement.Number);
		}

		//! @fn		cbVorzeichenUmkehr_WindowActions
		private void cbVorzeichenUmkehr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					cbVorzeichenUmkehr_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cbVorzeichenUmkehr_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cbVorzeichenUmkehr, "si_vz_umkehr");
		}

		//! @fn		csGültigkeit_WindowActions
		private void csGültigkeit_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_AnyEdit:
					csGültigkeit_OnSAM_AnyEdit(sender, e);
					break;
				case (int)PMFI.SetValue:
					csGültigkeit_OnPMFi_SetValue(sender, e);
					break;
			}
		}


		//! <summary>Wenn (wie in unserem Fall) eine Value-Liste angegeben ist, so kann der zugehörige Wert 
		//! in der Nr-Spalte beim AnyEditEvent gesetzt werden.</summary>
		private void csGültigkeit_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			SetContextRow(Sys.lParam);
			// Stores the chosen validity value, or null for empty text.
			if ((string)csGültigkeit.Text != "")
			{
				SalNumber w_zTempNr = cnGültigkeit.Number;
				csGültigkeit.GetSelValue(ref w_zTempNr);
				cnGültigkeit.Number = w_zTempNr;
			}
			else
			{
				cnGültigkeit.Number = Sys.NUMBER_Null;
			}
			cnGültigkeit.SetModified(true);
			//Mutter- u. Tochterzeilen vor dem Löschen schützen
			SetRowFlags(Sys.lParam, 32, false);
		}


		private void csGültigkeit_OnPMFi_SetValue(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Rebuilds the validity choices for the current row. Konto offers the two plan values
			// without an empty entry, and the plan types offer empty or WWS. In each case the
			// stored value is selected again.
			csGültigkeit.Clear();
			if (cnArt.Number == (int)CI_LIQUI_ZeilenArt.Daten && cnElement.Number && w_Element.Get(w_Element.hSql, cnElement.Number))
			{
				switch ((int)w_Element.i_nTyp)
				{
					case (int)CI_LIQUI_ELEMENTE.Konto:
						csGültigkeit.SetColumnFlags(2, true);
						csGültigkeit.AddItemValue(GetGültigkeitsBereichNameX((int)CI_LIQUI_ZeilenGültigkeit.PlanDaten), (int)CI_LIQUI_ZeilenGültigkeit.PlanDaten);
						csGültigkeit.AddItemValue(GetGültigkeitsBereichNameX((int)CI_LIQUI_ZeilenGültigkeit.PlanImmer), (int)CI_LIQUI_ZeilenGültigkeit.PlanImmer);
						csGültigkeit.SetSelectOnValue(cnGültigkeit.Number);
						e.Return = true;

						return;
					case (int)CI_LIQUI_ELEMENTE.LiquidiPlanKum:
					case (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel:
						csGültigkeit.SetColumnFlags(2, true);
						csGültigkeit.AddItemValue("", SalNumber.Null);
						csGültigkeit.AddItemValue(GetGültigkeitsBereichNameX((int)CI_LIQUI_ZeilenGültigkeit.WWSDaten), (int)CI_LIQUI_ZeilenGültigkeit.WWSDaten);
						csGültigkeit.SetSelectOnValue(cnGültigkeit.Number);
						e.Return = true;

						return;
				}
			}

			// For headings, sums, rows without an element and all other element types, the stored
			// validity is cleared and the choices are removed, which matches the validation rule
			// that forbids validity there.
			cnGültigkeit.Number = Sys.NUMBER_Null;
			csGültigkeit.Clear();
			csGültigkeit.SetColumnFlags(2, false);
		}

		//! @fn		csDatenbereich_WindowActions
		private void csDatenbereich_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					csDatenbereich_OnPM_Sql(sender, e);
					break;
			}
		}


		private void csDatenbereich_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, csDatenbereich, "c_datenbereich");
		}

		//! @fn		cnZahlTag_WindowActions
		private void cnZahlTag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case (int)PM.Sql:
					cnZahlTag_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnZahlTag_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnZahlTag, "si_zahltag");
		}

		//! @fn		csZahlTag_WindowActions
		private void csZahlTag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					csZahlTag_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_AnyEdit:
					csZahlTag_OnSAM_AnyEdit(sender, e);
					break;
				case (int)PMFI.SetValue:
					csZahlTag_OnPMFi_SetValue(sender, e);
					break;
			}
		}


		private void csZahlTag_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			csZahlTag.Clear();
			// The empty entry lets the payment day stay null, as every element type except Konto
			// requires.
			csZahlTag.AddItemValue("", SalNumber.Null);
			//Die Optionen müssen mit CI_LIQUI_ZahlTag abgeglichen werden
			csZahlTag.AddItemValue(Basis.Int.NLSTranslate("Monatsanfang"), (int)CI_LIQUI_ZahlTag.Monatsanfang);
			csZahlTag.AddItemValue(Basis.Int.NLSTranslate("Monatsmitte"), (int)CI_LIQUI_ZahlTag.Monatsmitte);
			csZahlTag.AddItemValue(Basis.Int.NLSTranslate("Monatsende"), (int)CI_LIQUI_ZahlTag.Monatsende);
			csZahlTag.AddItemValue(Basis.Int.NLSTranslate("Wochenmitte"), (int)CI_LIQUI_ZahlTag.Wochenmitte);
		}


		private void csZahlTag_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			SetContextRow(Sys.lParam);
			// Stores the chosen payment-day value in cnZahlTag, or null for empty text.
			if ((string)csZahlTag.Text != "")
			{
				SalNumber w_zTempNr = cnZahlTag.Number;
				csZahlTag.GetSelValue(ref w_zTempNr);
				cnZahlTag.Number = w_zTempNr;
			}
			else
			{
				cnZahlTag.Number = Sys.NUMBER_Null;
			}
			cnZahlTag.SetModified(true);
			//Mutter- u. Tochterzeilen vor dem Löschen schützen
			SetRowFlags(Sys.lParam, 32, false);
		}


		private void csZahlTag_OnPMFi_SetValue(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			csZahlTag.SetSelectOnValue(cnZahlTag.Number);
		}

		//! @fn		cnAufbauID_WindowActions
		private void cnAufbauID_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					cnAufbauID_OnSAM_Create(sender, e);
					break;
				case (int)PM.Sql:
					cnAufbauID_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnAufbauID_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// The three ID/option columns are visible only with option 69, but they are always
			// disabled, because their values are set by code alone.
			if (!Basis.Var.Statics.GlobalOption.GetNumber(69))
			{
				cnAufbauID.HideWindow();
			}
			cnAufbauID.DisableWindow();
		}


		private void cnAufbauID_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnAufbauID, "i_aufbau_id");
		}

		//! @fn		cnZeilenRefID_WindowActions
		private void cnZeilenRefID_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					cnZeilenRefID_OnSAM_Create(sender, e);
					break;
				case (int)PM.Sql:
					cnZeilenRefID_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnZeilenRefID_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (!Basis.Var.Statics.GlobalOption.GetNumber(69))
			{
				cnZeilenRefID.HideWindow();
			}
			cnZeilenRefID.DisableWindow();
		}


		private void cnZeilenRefID_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			// For wParam 4, no SQL part is built for the row reference column.
			if (Sys.wParam != 4)
			{
				//Allgemeine Rechts-Links SQL-Build-Funktion
				Basis.Int.SqlBuild(Sys.wParam, cnZeilenRefID, "i_zeilen_refid");
			}
		}

		//! @fn		cnOptionen_WindowActions
		private void cnOptionen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					cnOptionen_OnSAM_Create(sender, e);
					break;
				case (int)PM.Sql:
					cnOptionen_OnPM_Sql(sender, e);
					break;
			}
		}


		private void cnOptionen_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (!Basis.Var.Statics.GlobalOption.GetNumber(69))
			{
				cnOptionen.HideWindow();
			}
			cnOptionen.DisableWindow();
		}


		private void cnOptionen_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			//Allgemeine Rechts-Links SQL-Build-Funktion
			Basis.Int.SqlBuild(Sys.wParam, cnOptionen, "i_optionen");
		}

		//! @fn		pbOk_WindowActions
		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}


		//! @fn pbOk_OnSAM_Click(object Sender, WindowActionsEventArgs e)
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			// Under central maintenance, saving is refused. Otherwise the base class click runs
			// first, including validation and the PM.Enter scans, and the notes below follow only
			// if it returns true.
			e.Handled = true;

			//Bei Zentralpflege nicht zulässig !
			if (Basis.Var.Statics.GlobalMandant.Zentralpflege())
			{
				e.Return = false;
				return;
			}
			//Evtl. Hinweismeldungen des neuen Eintrags ausgeben
			else if (Sal.SendClassMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam))
			{
				//Hinweis auf Änderungen der Nummernvergabe bei Datenzeilen
				if (w_bFlagNrChanged)
				{
					w_nRow = Sys.TBL_MinRow;
					// The reminder appears once if any row with flag 32 is a sum row with a range,
					// because the range may refer to changed row numbers.
					while (FindNextRow(ref w_nRow, 0, 32))
					{
						SetContextRow(w_nRow);
						if (cnArt.Number == (int)CI_LIQUI_ZeilenArt.Summe && !csDatenbereich.IsEmpty())
						{
							Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Es wurde die Zeilennummer bei einer bzw. mehreren Datenzeilen geändert. Bitte passen Sie bei Bedarf die Bereichsangaben in den Summenzeilen."));
							break;
						}
					}
				}

				//Warnung vor dem Hintergrund, dass Daten bereits eingelesen wurden
				if (w_bFlagRefresh && Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Es wurden Änderungen getätigt, die ein erneutes Einlesen der betreffenden Daten erfordert. Soll dies jetzt durchgeführt werden?\r\nHinweis: Sie können die Aktualisierung auch später über 'Daten laden' durchführen.")))
				{
					//Aktualisieren durchführen
					SendMessage(Sys.SAM_Close, 0, 0);
					// Closes this window and asks the MDI frame to repopulate with wParam 320,
					// which triggers the reload the user agreed to.
					Sys.hWndMDI.PostMessage((int)PM.Populate, 320, 0);
				}
			}
		}

		#endregion

		#region XSal-Applikation

		//! @fn		InitializeComponent
		/// <summary>
		/// Erforderliche Methode zur Aktivierung des Designers 
		/// </summary>
		private void InitializeComponent()
		{
			dfsAktion = new clsGlobalAktion();
			csBeschreibung = new clsColSpr();
			cnArt = new clsColSpr();
			csArt = new clsColDropDownList();
			csElement = new clsColDropDownList();
			cbVorzeichenUmkehr = new clsColSpr();
			csGültigkeit = new clsColDropDownList();
			csDatenbereich = new clsColSpr();
			cnZahlTag = new clsColSpr();
			csZahlTag = new clsColDropDownList();
			cnAufbauID = new clsColSpr();
			cnZeilenRefID = new clsColSpr();
			cnOptionen = new clsColSpr();
			ToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picPelsaria)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picSage)).BeginInit();
			SuspendLayout();
			// 
			// pbKonto
			// 
			pbKonto.TabIndex = 1;
			// 
			// pbName
			// 
			pbName.TabIndex = 2;
			// 
			// pbNeu
			// 
			pbNeu.TabIndex = 7;
			// 
			// pbLöschen
			// 
			pbLöschen.TabIndex = 8;
			// 
			// pbOk
			// 
			pbOk.TabIndex = 9;
			pbOk.WindowActions += new WindowActionsEventHandler(pbOk_WindowActions);
			// 
			// pbDrucken
			// 
			pbDrucken.TabIndex = 12;
			// 
			// cnNr
			// 
			cnNr.WindowActions += new WindowActionsEventHandler(cnNr_WindowActions);
			// 
			// cnUnterNr
			// 
			cnUnterNr.Enabled = false;
			cnUnterNr.Title = "Element";
			cnUnterNr.Visible = false;
			cnUnterNr.WindowActions += new WindowActionsEventHandler(cnUnterNr_WindowActions);
			// 
			// csName
			// 
			csName.MaxLength = 50;
			csName.Width = 150;
			csName.WindowActions += new WindowActionsEventHandler(csName_WindowActions);
			// 
			// cnZusatz
			// 
			cnZusatz.Enabled = false;
			cnZusatz.Title = "Gültigkeit";
			cnZusatz.Visible = false;
			cnZusatz.WindowActions += new WindowActionsEventHandler(cnZusatz_WindowActions);
			// 
			// ToolBar
			// 
			ToolBar.Controls.Add(dfsAktion);
			ToolBar.Size = new System.Drawing.Size(384, 85);
			ToolBar.Controls.SetChildIndex(picSage, 0);
			ToolBar.Controls.SetChildIndex(picPelsaria, 0);
			ToolBar.Controls.SetChildIndex(pbDrucken, 0);
			ToolBar.Controls.SetChildIndex(pbF12, 0);
			ToolBar.Controls.SetChildIndex(pbExtra, 0);
			ToolBar.Controls.SetChildIndex(lblMaskenName, 0);
			ToolBar.Controls.SetChildIndex(dfsAktion, 0);
			ToolBar.Controls.SetChildIndex(pbKonto, 0);
			ToolBar.Controls.SetChildIndex(pbName, 0);
			ToolBar.Controls.SetChildIndex(dfnSortierung, 0);
			ToolBar.Controls.SetChildIndex(dfsSortierung, 0);
			ToolBar.Controls.SetChildIndex(dfnRowCount, 0);
			ToolBar.Controls.SetChildIndex(pbÜbernahme, 0);
			ToolBar.Controls.SetChildIndex(pbNeu, 0);
			ToolBar.Controls.SetChildIndex(pbLöschen, 0);
			ToolBar.Controls.SetChildIndex(pbOk, 0);
			ToolBar.Controls.SetChildIndex(pbEsc, 0);
			// 
			// dfnRowCount
			// 
			dfnRowCount.Size = new System.Drawing.Size(153, 17);
			dfnRowCount.TabIndex = 5;
			// 
			// dfnSortierung
			// 
			dfnSortierung.TabIndex = 3;
			// 
			// dfsSortierung
			// 
			dfsSortierung.Size = new System.Drawing.Size(153, 17);
			dfsSortierung.TabIndex = 4;
			// 
			// pbÜbernahme
			// 
			pbÜbernahme.TabIndex = 6;
			// 
			// pbEsc
			// 
			pbEsc.TabIndex = 10;
			// 
			// pbF12
			// 
			pbF12.TabIndex = 13;
			// 
			// dfsAktion
			// 
			dfsAktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			dfsAktion.Location = new System.Drawing.Point(0, 45);
			dfsAktion.Name = "dfsAktion";
			dfsAktion.Size = new System.Drawing.Size(384, 45);
			dfsAktion.TabIndex = 0;
			dfsAktion.TabStop = false;
			// 
			// csBeschreibung
			// 
			csBeschreibung.MaxLength = 254;
			csBeschreibung.Name = "csBeschreibung";
			csBeschreibung.Position = 8;
			csBeschreibung.Title = "Beschreibung";
			csBeschreibung.WindowActions += new WindowActionsEventHandler(csBeschreibung_WindowActions);
			// 
			// cnArt
			// 
			cnArt.DataType = DataType.Number;
			cnArt.Enabled = false;
			cnArt.Name = "cnArt";
			cnArt.Position = 9;
			cnArt.Title = "Art";
			cnArt.Visible = false;
			cnArt.WindowActions += new WindowActionsEventHandler(cnArt_WindowActions);
			// 
			// csArt
			// 
			csArt.Name = "csArt";
			csArt.Position = 10;
			csArt.Title = "Art";
			csArt.WindowActions += new WindowActionsEventHandler(csArt_WindowActions);
			// 
			// csElement
			// 
			csElement.Name = "csElement";
			csElement.Position = 11;
			csElement.Title = "Element";
			csElement.WindowActions += new WindowActionsEventHandler(csElement_WindowActions);
			// 
			// cbVorzeichenUmkehr
			// 
			cbVorzeichenUmkehr.CellType = CellType.CheckBox;
			cbVorzeichenUmkehr.CheckBox.CheckedValue = "1";
			cbVorzeichenUmkehr.CheckBox.UncheckedValue = "0";
			cbVorzeichenUmkehr.DataType = DataType.Number;
			cbVorzeichenUmkehr.Name = "cbVorzeichenUmkehr";
			cbVorzeichenUmkehr.Position = 12;
			cbVorzeichenUmkehr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			cbVorzeichenUmkehr.Title = "VZ-Umkehr";
			cbVorzeichenUmkehr.WindowActions += new WindowActionsEventHandler(cbVorzeichenUmkehr_WindowActions);
			// 
			// csGültigkeit
			// 
			csGültigkeit.Name = "csGültigkeit";
			csGültigkeit.Position = 13;
			csGültigkeit.Title = "Gültigkeit";
			csGültigkeit.WindowActions += new WindowActionsEventHandler(csGültigkeit_WindowActions);
			// 
			// csDatenbereich
			// 
			csDatenbereich.MaxLength = 254;
			csDatenbereich.Name = "csDatenbereich";
			csDatenbereich.Position = 14;
			csDatenbereich.Title = "Bereich";
			csDatenbereich.WindowActions += new WindowActionsEventHandler(csDatenbereich_WindowActions);
			// 
			// cnZahlTag
			// 
			cnZahlTag.DataType = DataType.Number;
			cnZahlTag.Enabled = false;
			cnZahlTag.Name = "cnZahlTag";
			cnZahlTag.Position = 15;
			cnZahlTag.Title = "Art";
			cnZahlTag.Visible = false;
			cnZahlTag.WindowActions += new WindowActionsEventHandler(cnZahlTag_WindowActions);
			// 
			// csZahlTag
			// 
			csZahlTag.Name = "csZahlTag";
			csZahlTag.Position = 16;
			csZahlTag.Title = "Zahltag";
			csZahlTag.WindowActions += new WindowActionsEventHandler(csZahlTag_WindowActions);
			// 
			// cnAufbauID
			// 
			cnAufbauID.DataType = DataType.Number;
			cnAufbauID.Enabled = false;
			cnAufbauID.Name = "cnAufbauID";
			cnAufbauID.Position = 17;
			cnAufbauID.Title = "Aufbau-RefID";
			cnAufbauID.WindowActions += new WindowActionsEventHandler(cnAufbauID_WindowActions);
			// 
			// cnZeilenRefID
			// 
			cnZeilenRefID.DataType = DataType.Number;
			cnZeilenRefID.Enabled = false;
			cnZeilenRefID.Name = "cnZeilenRefID";
			cnZeilenRefID.Position = 18;
			cnZeilenRefID.Title = "Zeilen-RefID";
			cnZeilenRefID.WindowActions += new WindowActionsEventHandler(cnZeilenRefID_WindowActions);
			// 
			// cnOptionen
			// 
			cnOptionen.DataType = DataType.Number;
			cnOptionen.Enabled = false;
			cnOptionen.Name = "cnOptionen";
			cnOptionen.Position = 19;
			cnOptionen.Title = "Ern. Laden";
			cnOptionen.WindowActions += new WindowActionsEventHandler(cnOptionen_WindowActions);
			// 
			// tblVCiLiquiZeilenAufbau
			// 
			ClientSize = new System.Drawing.Size(384, 382);
			Controls.Add(csBeschreibung);
			Controls.Add(cnArt);
			Controls.Add(csArt);
			Controls.Add(csElement);
			Controls.Add(cbVorzeichenUmkehr);
			Controls.Add(csGültigkeit);
			Controls.Add(csDatenbereich);
			Controls.Add(cnZahlTag);
			Controls.Add(csZahlTag);
			Controls.Add(cnAufbauID);
			Controls.Add(cnZeilenRefID);
			Controls.Add(cnOptionen);
			Name = "tblVCiLiquiZeilenAufbau";
			Text = "Zeilenaufbau der Liquiditätsplanung";
			WindowActions += new WindowActionsEventHandler(tblVCiLiquiZeilenAufbau_WindowActions);
			Controls.SetChildIndex(StatusBar, 0);
			Controls.SetChildIndex(ToolBar, 0);
			Controls.SetChildIndex(cnOptionen, 0);
			Controls.SetChildIndex(cnZeilenRefID, 0);
			Controls.SetChildIndex(cnAufbauID, 0);
			Controls.SetChildIndex(csZahlTag, 0);
			Controls.SetChildIndex(cnZahlTag, 0);
			Controls.SetChildIndex(csDatenbereich, 0);
			Controls.SetChildIndex(csGültigkeit, 0);
			Controls.SetChildIndex(cbVorzeichenUmkehr, 0);
			Controls.SetChildIndex(csElement, 0);
			Controls.SetChildIndex(csArt, 0);
			Controls.SetChildIndex(cnArt, 0);
			Controls.SetChildIndex(csBeschreibung, 0);
			Controls.SetChildIndex(_cdtManipulation, 0);
			Controls.SetChildIndex(_csManipulator, 0);
			Controls.SetChildIndex(cnZusatz, 0);
			Controls.SetChildIndex(csName, 0);
			Controls.SetChildIndex(cnUnterNr, 0);
			Controls.SetChildIndex(cnNr, 0);
			Controls.SetChildIndex(csRowID, 0);
			ToolBar.ResumeLayout(false);
			ToolBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(picPelsaria)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picSage)).EndInit();
			ResumeLayout(false);
		}

		//! @fn		InitializeComponentEx
		//! @brief	Methode zur Initialisierung von C#-Komponenten
		private void InitializeComponentEx()
		{
			// Points the fields used by this class at the base class columns cnUnterNr, csName and
			// cnZusatz. They are then renamed so the names match the roles used in this class.
			cnElement = cnUnterNr;
			csText = csName;
			cnGültigkeit = cnZusatz;

			cnElement.Name = "cnElement";
			csText.Name = "csText";
			cnGültigkeit.Name = "cnGültigkeit";
		}

		//! @fn		Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Clears the static registration only if it is still this instance, so a newer window
			// of this class stays registered.
			if (App.Statics.tblVCiLiquiZeilenAufbau == this) App.Statics.tblVCiLiquiZeilenAufbau = null;
			base.Dispose(disposing);
		}

		#endregion
	}
}
