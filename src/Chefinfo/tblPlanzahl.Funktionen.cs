/*
 * Supplies the logic behind the plan-figure table window. It creates and finds the window, lays
 * out and titles twelve own-currency and twelve euro month columns, keeps a sum row current as
 * cells are edited, and builds the query that reads previous-year plan values. The constructor
 * registers the window in App.Statics.tblPlanzahl and chooses table and column context menus from
 * bPar_Planzahlen. SetzeMonatsspalten orders the month columns by period, and SpalteAkt titles and
 * shows or hides the calling column using the bEuroEigen bitmask. SpalteEdit updates row nRowSum
 * after an edit when cbCalcSum is checked.
 */
using System.Runtime;

#region Using directives

using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

#endregion

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// Tabellenfenster zur Pflege der Planzahlen.
	/// </summary>
	public partial class tblPlanzahl : clsCif_tblContextBetrag
	{
		#region Deklarationen

		/// <summary>
		/// Kept from the constructor argument: zero selects the extended table menu, any other
		/// value the plain one, and the value is passed on to every month column.
		/// </summary>
		public SalNumber bPar_Planzahlen;

		/// <summary>
		/// Bitmask read by SpalteAkt: bit 1 shows the own-currency columns and bit 2 shows the euro
		/// columns, so 3 shows both and 0 hides both.
		/// </summary>
		public SalNumber bEuroEigen = (SalNumber)0;
		public SalNumber bAuffüllen = (SalNumber)0;

		public SalNumber nHilfe = (SalNumber)0;
		/// <summary>
		/// SAL array with bounds 1 to 12, one element per month.
		/// </summary>
		public SalArray<SalNumber> naMonat = new SalArray<SalNumber>(new string[] { "1:12" });
		public SalNumber nJahr = (SalNumber)0;

		public SalNumber nRow = (SalNumber)0;
		/// <summary>
		/// Index of the sum row that SpalteEdit switches to when it updates totals after an edit.
		/// </summary>
		public SalNumber nRowSum = (SalNumber)0;
		public SalNumber nSaveRow = (SalNumber)0;

		public SalWindowHandle hWndCol = SalWindowHandle.Null;
		public SalWindowHandle hWndReport = SalWindowHandle.Null;
		public SalWindowHandle hWndRSReport = SalWindowHandle.Null;

		private DataTable mrtData;

		private IContainer components;
		protected clsGlobalGroup groupBox1;
		protected clsGlobalLabel label1;
		public clsFi_dfsKalenderjahr dfnJahr;
		protected clsGlobalLabel label2;
		public clsCif_cmbAuswahl cmbsSzenario;
		protected clsGlobalLabel label3;
		public clsGlobalCombo cmbKontoklasse;
		protected clsGlobalLabel label4;
		public clsGlobalCombo cmbKontokennung;
		protected clsGlobalLabel label5;
		public cbcGlobal_Buchungskreis cmbBuchkreis;
		protected clsGlobalGroup groupBox2;
		protected clsGlobalLabel label6;
		public clsGlobalCombo cmbsAuffüllArt;
		public SalDataField dfnAuffüllArt;
		protected clsGlobalLabel label7;
		public clsCif_cmbAuswahl cmbsKopierSzenario;
		protected clsGlobalLabel label8;
		public SalDataField dfnProzent;
		public clsGlobalPBFlat pbAuffüllen;
		protected clsGlobalGroup groupBox3;
		public clsGlobalRadio rbEigen;
		public clsGlobalRadio rbEuro;
		public clsGlobalRadio rbBeides;
		public clsGlobalCheck cbPeriodeKurz;
		public clsGlobalPushbutton pbEinlesen;
		public clsGlobalPbSpeichern pbOk;
		public clsGlobalPbDrucken pbDrucken;
		public clsDMSPbGlobalArchivdruck pbArchiv;
		public clsGlobalPbFrmEsc pbEsc;
		public SalCheckBox cbCalcSum;
		public SalPushbutton pbSumme;
		public clsNormalizeWindow pbF12;
		public clsColSpr cnKontoNr;
		public clsColSpr csText;
		public clsGlobalSpalteGeldbetrag cnSumme;
		public clsGlobalSpalteGeldbetrag cnEurSumme;
		public clsCif_cnPlanzahl cnEig1;
		public clsCif_cnPlanzahl cnEig2;
		public clsCif_cnPlanzahl cnEig3;
		public clsCif_cnPlanzahl cnEig4;
		public clsCif_cnPlanzahl cnEig5;
		public clsCif_cnPlanzahl cnEig6;
		public clsCif_cnPlanzahl cnEig7;
		public clsCif_cnPlanzahl cnEig8;
		public clsCif_cnPlanzahl cnEig9;
		public clsCif_cnPlanzahl cnEig10;
		public clsCif_cnPlanzahl cnEig11;
		public clsCif_cnPlanzahl cnEig12;
		public clsCif_cnPlanzahl cnEur1;
		public clsCif_cnPlanzahl cnEur2;
		public clsCif_cnPlanzahl cnEur3;
		public clsCif_cnPlanzahl cnEur4;
		public clsCif_cnPlanzahl cnEur5;
		public clsCif_cnPlanzahl cnEur6;
		public clsCif_cnPlanzahl cnEur7;
		public clsCif_cnPlanzahl cnEur8;
		public clsCif_cnPlanzahl cnEur9;
		public clsCif_cnPlanzahl cnEur10;
		public clsCif_cnPlanzahl cnEur11;
		public clsCif_cnPlanzahl cnEur12;

		public bool alsMRT = (bool)true;

		public SalString sSzenario = (SalString)"";
		public fcFi_RSFibu RSFibu = new fcFi_RSFibu();

		#endregion

		#region Methoden

		/// <summary>
		/// Call this method to create and show this window.
		/// </summary>
		/// <param name="owner">Used as your window owner or null</param>
		/// <param name="bPar_Planzahlen">Selects the context menus of the table and its columns.</param>
		/// <returns></returns>
		public static tblPlanzahl CreateWindow(Control owner, SalNumber bPar_Planzahlen)
		{
			// The parameter is passed to the constructor, where it chooses the context menus
			// before the window is shown.
			tblPlanzahl ppjForm = new tblPlanzahl(bPar_Planzahlen);
			ppjForm.Show(owner);
			return ppjForm;
		}

		/// <summary>
		/// Initialize this window.
		/// </summary>
		/// <param name="bPar_Planzahlen">Selects the context menus of the table and its columns.</param>
		public tblPlanzahl(SalNumber bPar_Planzahlen)
		{
			// Registration happens before InitializeComponent, so App.Statics.tblPlanzahl already
			// refers to this window while its controls are being built.
			App.Statics.tblPlanzahl = this;
			this.bPar_Planzahlen = bPar_Planzahlen;
			//copy application parameters into private attributes before association with GUI
			//associate this window with the PPJ GUI
			InitializeComponent();
#pragma warning disable 0168
			// The column fields have no initializer here, so these calls depend on
			// InitializeComponent having created the columns first.
			SetTblContextmenu((int)bPar_Planzahlen);
			SetColumnContextmenu((int)bPar_Planzahlen);
#pragma warning restore 0168
		}

		/// <summary>
		/// Liefert das Fenster zum angegebenen Handle.
		/// </summary>
		/// <param name="handle"></param>
		/// <returns></returns>
		[System.Diagnostics.DebuggerStepThrough()]
		public static tblPlanzahl FromHandle(SalWindowHandle handle)
		{
			// Resolves a SAL handle to this window type through SalWindow.FromHandle and casts the
			// result.
			return (tblPlanzahl)SalWindow.FromHandle(handle, typeof(tblPlanzahl));
		}

		public SalNumber InitAuffüllArt()
		{
			using (new SalContext(this))
			{
				// Preselects the previous-year fill option by its text.
				cmbsAuffüllArt.Text = Basis.Var.Statics.CIF_Plan_Füll_Vorjahr_Str;
				// Sending SAM_Click makes the combo run its click handling as if the user had
				// picked this entry, so dependent controls update too.
				cmbsAuffüllArt.SendMessage(Sys.SAM_Click, (SalNumber)0, (SalNumber)0);
			}
#pragma warning disable 0162
			return (SalNumber)0;
#pragma warning restore 0162
		}

		public SalNumber SetzeMonatsspalten()
		{
			SalNumber nAdd = (SalNumber)0;
			using (new SalContext(this))
			{
				// The column ID of cnEig1 is the base position, and every month column is placed
				// relative to it.
				nAdd = Sal.TblQueryColumnID(cnEig1);
				// With a differing fiscal year, each month goes to its relative period slot, and
				// the euro block sits twelve positions after the own-currency block. For example,
				// if GetRel returns 4 for month 1 and nAdd is 3, cnEig1 goes to 4+3-1=6 and cnEur1
				// to 4+3+11=18.
				if (Basis.Var.Statics.gbFirmaAbweichGeschäftsjahr)
				{
					Sal.TblSetColumnPos(cnEig1, (General.Int.FiPeriode_GetRel((SalNumber)1)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig2, (General.Int.FiPeriode_GetRel((SalNumber)2)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig3, (General.Int.FiPeriode_GetRel((SalNumber)3)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig4, (General.Int.FiPeriode_GetRel((SalNumber)4)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig5, (General.Int.FiPeriode_GetRel((SalNumber)5)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig6, (General.Int.FiPeriode_GetRel((SalNumber)6)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig7, (General.Int.FiPeriode_GetRel((SalNumber)7)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig8, (General.Int.FiPeriode_GetRel((SalNumber)8)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig9, (General.Int.FiPeriode_GetRel((SalNumber)9)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig10, (General.Int.FiPeriode_GetRel((SalNumber)10)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig11, (General.Int.FiPeriode_GetRel((SalNumber)11)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEig12, (General.Int.FiPeriode_GetRel((SalNumber)12)) + nAdd - 1);
					Sal.TblSetColumnPos(cnEur1, (General.Int.FiPeriode_GetRel((SalNumber)1)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur2, (General.Int.FiPeriode_GetRel((SalNumber)2)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur3, (General.Int.FiPeriode_GetRel((SalNumber)3)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur4, (General.Int.FiPeriode_GetRel((SalNumber)4)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur5, (General.Int.FiPeriode_GetRel((SalNumber)5)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur6, (General.Int.FiPeriode_GetRel((SalNumber)6)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur7, (General.Int.FiPeriode_GetRel((SalNumber)7)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur8, (General.Int.FiPeriode_GetRel((SalNumber)8)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur9, (General.Int.FiPeriode_GetRel((SalNumber)9)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur10, (General.Int.FiPeriode_GetRel((SalNumber)10)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur11, (General.Int.FiPeriode_GetRel((SalNumber)11)) + nAdd + 11);
					Sal.TblSetColumnPos(cnEur12, (General.Int.FiPeriode_GetRel((SalNumber)12)) + nAdd + 11);
				}
				else
				{
					// In the calendar-year case the columns are repositioned only if cnEig1 has
					// been moved. They are then reset to the consecutive positions nAdd to nAdd+11
					// for own currency and nAdd+12 to nAdd+23 for euro.
					if (Sal.TblQueryColumnPos(cnEig1) != nAdd)
					{
						Sal.TblSetColumnPos(cnEig1, nAdd);
						Sal.TblSetColumnPos(cnEig2, nAdd + 1);
						Sal.TblSetColumnPos(cnEig3, nAdd + 2);
						Sal.TblSetColumnPos(cnEig4, nAdd + 3);
						Sal.TblSetColumnPos(cnEig5, nAdd + 4);
						Sal.TblSetColumnPos(cnEig6, nAdd + 5);
						Sal.TblSetColumnPos(cnEig7, nAdd + 6);
						Sal.TblSetColumnPos(cnEig8, nAdd + 7);
						Sal.TblSetColumnPos(cnEig9, nAdd + 8);
						Sal.TblSetColumnPos(cnEig10, nAdd + 9);
						Sal.TblSetColumnPos(cnEig11, nAdd + 10);
						Sal.TblSetColumnPos(cnEig12, nAdd + 11);
						Sal.TblSetColumnPos(cnEur1, nAdd + 12);
						Sal.TblSetColumnPos(cnEur2, nAdd + 13);
						Sal.TblSetColumnPos(cnEur3, nAdd + 14);
						Sal.TblSetColumnPos(cnEur4, nAdd + 15);
						Sal.TblSetColumnPos(cnEur5, nAdd + 16);
						Sal.TblSetColumnPos(cnEur6, nAdd + 17);
						Sal.TblSetColumnPos(cnEur7, nAdd + 18);
						Sal.TblSetColumnPos(cnEur8, nAdd + 19);
						Sal.TblSetColumnPos(cnEur9, nAdd + 20);
						Sal.TblSetColumnPos(cnEur10, nAdd + 21);
						Sal.TblSetColumnPos(cnEur11, nAdd + 22);
						Sal.TblSetColumnPos(cnEur12, nAdd + 23);
					}
				}
			}
#pragma warning disable 0162
			return (SalNumber)0;
#pragma warning restore 0162
		}

		public SalNumber SpalteAkt(SalNumber bParEuro, SalNumber nPar_Periode)
		{
			using (new SalContext(this))
			{
				// Acts on Sys.hWndItem, the column handling the current message. A nonzero period
				// gives a month title, and zero gives a sum title.
				if (nPar_Periode)
				{
					// The title is the period name, short form when cbPeriodeKurz is checked, then
					// a space and the euro symbol or the company currency. The same pattern, with
					// "Sum." or "Summe", is used for the sum title below.
					Sys.hWndItem.SetColumnTitle(General.Int.FiPeriode_PeriodenName(nPar_Periode, (SalNumber)cbPeriodeKurz.Checked) + " " +
												Basis.Int.StringIFF(bParEuro, General.Int.AnkoGetEurosymbol(), Basis.Var.Statics.gsFirmaWährung));
				}
				else
				{
					Sys.hWndItem.SetColumnTitle(Basis.Int.StringIFF((SalNumber)cbPeriodeKurz.Checked, Basis.Int.NLSTranslate("Sum."), Basis.Int.NLSTranslate("Summe")) +
												" " + Basis.Int.StringIFF(bParEuro, General.Int.AnkoGetEurosymbol(), Basis.Var.Statics.gsFirmaWährung));
				}
				// Euro columns are tested against bit 2 and own-currency columns against bit 1.
				// With bEuroEigen 1, a euro column is hidden and an own-currency column is shown.
				if (bParEuro)
				{
					if (bEuroEigen & 2)
						Sys.hWndItem.ShowWindow();
					else
						Sys.hWndItem.HideWindow();
				}
				else if (bEuroEigen & 1)
					Sys.hWndItem.ShowWindow();
				else
					Sys.hWndItem.HideWindow();
			}
#pragma warning disable 0162
			return (SalNumber)0;
#pragma warning restore 0162
		}

		public SalNumber SpalteEdit()
		{
			// These locals hide the fields of the same names, so the fields are not changed here.
			SalWindowHandle hWndCol = SalWindowHandle.Null;
			SalNumber nRow = (SalNumber)0;
			SalNumber nOldValue = (SalNumber)0;
			SalNumber nValue = (SalNumber)0;

			using (new SalContext(this))
			{
				// Returns 0 when no cell has focus. Otherwise it returns 1, whether or not the sum
				// was updated.
				if (QueryFocusCell(ref nRow, ref hWndCol))
				{
					nValue = GetColumnText(hWndCol.GetColumnID()).ToNumber();
					// An empty cell is treated as 0, and "0" is written back so the cell never
					// stays blank.
					if (nValue == SalNumber.Null)
					{
						nValue = (SalNumber)0;
						SetColumnText(hWndCol.GetColumnID(), nValue.ToString(0));
					}
					nOldValue = nValue;
					// With automatic summing turned off, the cell is normalised but the sum row is
					// left unchanged.
					if (!cbCalcSum.Checked)
						return (SalNumber)1;

					SetContextRow(nRowSum);
					// Flag 128 is set on the sum row, and the same value is the exclusion mask for
					// ColumnSum below, so a full recount does not include the sum row itself.
					SetRowFlags(nRowSum, (SalNumber)128, (SalBoolean)true);

					nValue = GetColumnText(hWndCol.GetColumnID()).ToNumber();
					// If the cell changed, the stored sum is adjusted by the difference. For
					// example, a sum of 100, a previous value of 20 and a new value of 30 give
					// 100+30-20=110. If the value is unchanged, the column is summed again over
					// all rows that lack flag 128.
					if (nOldValue != clsCif_cnPlanzahl.knOldValue)
						nValue = nValue + nOldValue - clsCif_cnPlanzahl.knOldValue;
					else
						nValue = ColumnSum(hWndCol.GetColumnID(), (SalNumber)0, (SalNumber)128);
					SetColumnText(hWndCol.GetColumnID(), nValue.ToString(Basis.Var.Statics.gsDecimalFormat));
					// The sum columns are validated while the sum row is the context row, so its
					// totals pick up the new month value.
					cnSumme.SendMessage(PM_Validate, (SalNumber)0, (SalNumber)0);
					cnEurSumme.SendMessage(PM_Validate, (SalNumber)0, (SalNumber)0);

					// Clears the mask 8302 on the sum row after its update, then returns focus and
					// context to the edited cell.
					SetRowFlags(nRowSum, (SalNumber)8302, (SalBoolean)false);
					SetFocusCell(nRow, hWndCol, (SalNumber)0, (SalNumber)0);
					SetContextRow(nRow);
					// The sums are validated again with the edited row as context, so that row's
					// own totals also reflect the change.
					cnSumme.SendMessage(PM_Validate, (SalNumber)0, (SalNumber)0);
					cnEurSumme.SendMessage(PM_Validate, (SalNumber)0, (SalNumber)0);
					pbEsc.SendMessage(PM_Hallo, (SalNumber)0, (SalNumber)0);
					return (SalNumber)1;
				}
			}
			return (SalNumber)0;
		}

		public SalNumber WertmitZuschlag(SalNumber nRPar_Wert)
		{
			using (new SalContext(this))
			{
				// Returns only the percentage share of the value. For example, 200 with dfnProzent
				// at 5 gives 200*5/100=10. A null percentage field yields whatever SalNumber
				// arithmetic produces for null.
				return nRPar_Wert * dfnProzent.Number / 100;
			}
		}

		public SalString GetPlanSelectStrX(SalNumber bPar_Eigen)
		{
			using (new SalContext(this))
			{
				// A nonzero bPar_Eigen reads the dec_plan (own-currency) columns, and zero reads
				// the eur_plan columns. Both read the year before nJahr for the selected company,
				// scenario, booking circle and account.
				if (bPar_Eigen)
					return "SELECT dec_plan_1, dec_plan_2, dec_plan_3,\r\n" +
							"\tdec_plan_4, dec_plan_5, dec_plan_6,\r\n" +
							"\tdec_plan_7, dec_plan_8, dec_plan_9,\r\n" +
							"\tdec_plan_10, dec_plan_11, dec_plan_12\r\n" +
							"FROM cif_planzahl\r\n" +
							"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
							"AND i_szenario_refid = " + cmbsSzenario.inRefID.ToString(0) + "\r\n" +
							"AND i_buchungskreis = " + Basis.Int.ListGetSelectedValue((SalWindowHandle)cmbBuchkreis).ToString(0) + "\r\n" +
							"AND si_jahr = " + (nJahr - 1).ToString(0) + "\r\n" +
							"AND i_konto = " + Basis.Int.SqlConvertToInteger(":tblPlanzahl.cnKontoNr") + "\r\n" +
							"INTO :inaProz[1], :inaProz[2], :inaProz[3],\r\n" +
							"\t:inaProz[4], :inaProz[5], :inaProz[6],\r\n" +
							"\t:inaProz[7], :inaProz[8], :inaProz[9],\r\n" +
							"\t:inaProz[10], :inaProz[11], :inaProz[12]";

				// The account is given as a bind reference to cnKontoNr, not as a literal, so its
				// value is taken from the current context row when the statement executes. Months
				// 1 to 12 go into inaProz[1] to inaProz[12] in order.
				return "SELECT eur_plan_1, eur_plan_2, eur_plan_3,\r\n" +
						"\teur_plan_4, eur_plan_5, eur_plan_6,\r\n" +
						"\teur_plan_7, eur_plan_8, eur_plan_9,\r\n" +
						"\teur_plan_10, eur_plan_11, eur_plan_12\r\n" +
						"FROM cif_planzahl\r\n" +
						"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
						"AND i_szenario_refid = " + Basis.Int.SqlFormatNumber(cmbsSzenario.inRefID, (SalNumber)0) + "\r\n" +
						"AND i_buchungskreis = " + Basis.Int.ListGetSelectedValue((SalWindowHandle)cmbBuchkreis).ToString(0) + "\r\n" +
						"AND si_jahr = " + (nJahr - 1).ToString(0) + "\r\n" +
						"AND i_konto = " + Basis.Int.SqlConvertToInteger(":tblPlanzahl.cnKontoNr") + "\r\n" +
						"INTO :inaProz[1], :inaProz[2], :inaProz[3],\r\n" +
						"\t:inaProz[4], :inaProz[5], :inaProz[6],\r\n" +
						"\t:inaProz[7], :inaProz[8], :inaProz[9],\r\n" +
						"\t:inaProz[10], :inaProz[11], :inaProz[12]";
			}
		}

		/// <summary>
		/// Sets the context menu of the table
		/// </summary>
		/// <param name="bPar_Planzahlen"></param>
		private void SetTblContextmenu(int bPar_Planzahlen)
		{
			// Zero selects menuCifBetragEx and any other value selects menuCifBetrag. Both use
			// flag 16384.
			if (bPar_Planzahlen == 0)
				SetContextMenu("menuCifBetragEx", (SalNumber)16384);
			else
				SetContextMenu("menuCifBetrag", (SalNumber)16384);
		}

		/// <summary>
		/// Sets the context menu for Columns 
		/// </summary>
		/// <param name="bPar_Planzahlen"></param>
		private void SetColumnContextmenu(int bPar_Planzahlen)
		{
			// All 24 month columns are reinitialised, twelve own-currency and twelve euro. The
			// account, text and sum columns keep their menus.
			cnEig1.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig2.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig3.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig4.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig5.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig6.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig7.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig8.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig9.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig10.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig11.ReinitializeContextmenu(bPar_Planzahlen);
			cnEig12.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur1.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur2.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur3.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur4.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur5.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur6.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur7.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur8.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur9.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur10.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur11.ReinitializeContextmenu(bPar_Planzahlen);
			cnEur12.ReinitializeContextmenu(bPar_Planzahlen);
		}

		#endregion
	}
}
