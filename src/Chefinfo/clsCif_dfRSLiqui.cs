/*
 * Produces a liquidity report. Its columns are periods starting at the chosen from-date, weekly at
 * first and monthly once a configured switch date is reached. Its rows follow a stored row layout,
 * and the output goes either into a table window (output mode 4) or into three DataTables passed
 * to an MRT report. A click shows the settings dialog, derives the plan boundary and lets
 * SetRSHeader fix the column count and headings. A self-sent message 17886 then runs
 * ReportAufbauen, which queries payments per row and period and writes the output. SetRSHeader
 * must run before ReportAufbauen, and DefMRT before SetRSHeader.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.General;
using Pelsaria.PelsaLin.Basis;
using Int = Pelsaria.PelsaLin.Basis.Int;
using Var = Pelsaria.PelsaLin.Basis.Var;
using Attributes = Pelsaria.PelsaLin.Basis.Attributes;
using Helper = Pelsaria.PelsaLin.Basis.Helper;

namespace Pelsaria.PelsaLin.Chefinfo
{
  /// <summary>
  /// Everything it reads about the run comes from RSZeitAus: the dates dtVon and dtBis, the output
  /// mode nAusgabeArt, the report file and the naWert settings. Titles, selection and period texts
  /// go into RSFibu; both come from the base class.
  /// </summary>
  public class clsCif_dfRSLiqui : clsFi_dfRSFibu
  {
    /// <summary>
    /// Start of the plan-only range: the first day of the month that lies the configured number of
    /// months after dtVon's month. SetDatenZeile uses it to split plan-only rows from open-only
    /// rows, and the header shows it as "Plangrenze".
    /// </summary>
    public SalDateTime i_dPlanGrenze = SalDateTime.Null;
    /// <summary>
    /// Per-period totals of all account rows other than Bestand since the last summary row.
    /// SetSummenZeile prints them and then empties the array, so each summary row shows only its
    /// own block.
    /// </summary>
    public SalArray<SalNumber> i_anSpaltenSumme = new SalArray<SalNumber>();
    /// <summary>
    /// Per-period net flows, leaving out Bestand, ContiBestand and GesamtBestand rows.
    /// SetBankBestand adds column k-1 of it to the balance of column k.
    /// </summary>
    public SalArray<SalNumber> i_anSpaltenSummeBankBestand = new SalArray<SalNumber>();
    /// <summary>
    /// Bank balance per period. Element 0 comes from the Bestand row's first period, and later
    /// elements are rolled forward in SetBankBestand.
    /// </summary>
    public SalArray<SalNumber> i_anBankBestand = new SalArray<SalNumber>();
    /// <summary>
    /// Per-period totals of every account row other than Bestand over the whole report, printed as
    /// the closing "Liquidität" row. Unlike i_anSpaltenSumme it is only emptied when a new report
    /// run starts.
    /// </summary>
    public SalArray<SalNumber> i_anFreieLiquidität = new SalArray<SalNumber>();
    /// <summary>
    /// Record layouts defined by DefRS and released by DestroyRS.
    /// </summary>
    public clsRSDataRecord isRep_Group = new clsRSDataRecord();
    public clsRSDataRecord isRep_Data = new clsRSDataRecord();
    /// <summary>
    /// Table window that receives the output in mode 4. It is created in the click handler and gets
    /// one column per period in SetRSHeader.
    /// </summary>
    public SalWindowHandle i_hWndTabelle = SalWindowHandle.Null;
    /// <summary>
    /// Number of period columns shown, not counting an overdue column. It is set by SetRSHeader and
    /// capped so the periods plus the overdue column fit the thirty value columns.
    /// </summary>
    public SalNumber i_nSpaltenAnzeigen = 0;
    public fcCif_tLiZeilenAufbau i_ZeilenAufbau = new fcCif_tLiZeilenAufbau();
    public fcCif_tLiZahlung i_Zahlung = new fcCif_tLiZahlung();
    /// <summary>
    /// One entry per output row, indexed like i_nZeilenAufbauIndex. Each entry holds the row kind
    /// (0 blank, 1 account, 2 sum), level, element ID, text and formatted amounts per period.
    /// </summary>
    public SalArray<fcFi_LiquiReportDaten> i_ReportDaten = new SalArray<fcFi_LiquiReportDaten>();
    /// <summary>
    /// Index of the output row being filled. After ReportAufbauen it points at the closing
    /// "Liquidität" row, which SetBankBestand and DatenAnReport rely on.
    /// </summary>
    public SalNumber i_nZeilenAufbauIndex = 0;
    /// <summary>
    /// Row index of the Bestand account row, or Null when the layout has none, in which case
    /// SetBankBestand does nothing. With several Bestand rows the last one is kept.
    /// </summary>
    public SalNumber i_nBankBestandIndex = 0;
    /// <summary>
    /// Row index of the first summary row that follows a Bestand row; SetBankBestand adds the
    /// rolled balance to it. It stays Null when no such row exists.
    /// </summary>
    public SalNumber i_SummenZeileMitBankBestand = 0;
    /// <summary>
    /// Values for the overdue column, keyed by output row index. Entries exist for each
    /// overdue-debtor row, for the summary row closing such a block, and for the "Liquidität" row
    /// with the grand total.
    /// </summary>
    Dictionary<SalNumber, SalNumber> ExtraSpalteAusgabe = new Dictionary<SalNumber, SalNumber>();
    /// <summary>
    /// Grand total of all overdue-debtor amounts, written into the overdue column of the
    /// "Liquidität" row.
    /// </summary>
    SalNumber i_GesamtSummeExtraSpalte = 0;
    /// <summary>
    /// Matches the thirty WertNN and UeberschriftNN report columns. It caps the column count and
    /// marks where MRTAusgabe stops hiding columns.
    /// </summary>
    const int MAX_SPALTEN_ANZAHL = 30;
    /// <summary>
    /// When false, no DataTables are built and the non-table output paths fill nothing.
    /// </summary>
    public bool alsMRT = true;
    /// <summary>
    /// Column names of the "Liquiditaet" table. SetMRTZeile reaches WertNN by adding a number to
    /// the enum, so Zeilenart, ElementID and Bezeichnung must stay at 0, 1 and 2, and Wert01 to
    /// Wert30 at 3 to 32, in order.
    /// </summary>
    private enum MRTLiquiditaet
    {
      [Attributes.ReportColumnName("Zeilenart")]
      Zeilenart,
      [Attributes.ReportColumnName("ElementID")]
      ElementID,
      [Attributes.ReportColumnName("Bezeichnung")]
      Bezeichnung,
      [Attributes.ReportColumnName("Wert01")]
      Wert01,
      [Attributes.ReportColumnName("Wert02")]
      Wert02,
      [Attributes.ReportColumnName("Wert03")]
      Wert03,
      [Attributes.ReportColumnName("Wert04")]
      Wert04,
      [Attributes.ReportColumnName("Wert05")]
      Wert05,
      [Attributes.ReportColumnName("Wert06")]
      Wert06,
      [Attributes.ReportColumnName("Wert07")]
      Wert07,
      [Attributes.ReportColumnName("Wert08")]
      Wert08,
      [Attributes.ReportColumnName("Wert09")]
      Wert09,
      [Attributes.ReportColumnName("Wert10")]
      Wert10,
      [Attributes.ReportColumnName("Wert11")]
      Wert11,
      [Attributes.ReportColumnName("Wert12")]
      Wert12,
      [Attributes.ReportColumnName("Wert13")]
      Wert13,
      [Attributes.ReportColumnName("Wert14")]
      Wert14,
      [Attributes.ReportColumnName("Wert15")]
      Wert15,
      [Attributes.ReportColumnName("Wert16")]
      Wert16,
      [Attributes.ReportColumnName("Wert17")]
      Wert17,
      [Attributes.ReportColumnName("Wert18")]
      Wert18,
      [Attributes.ReportColumnName("Wert19")]
      Wert19,
      [Attributes.ReportColumnName("Wert20")]
      Wert20,
      [Attributes.ReportColumnName("Wert21")]
      Wert21,
      [Attributes.ReportColumnName("Wert22")]
      Wert22,
      [Attributes.ReportColumnName("Wert23")]
      Wert23,
      [Attributes.ReportColumnName("Wert24")]
      Wert24,
      [Attributes.ReportColumnName("Wert25")]
      Wert25,
      [Attributes.ReportColumnName("Wert26")]
      Wert26,
      [Attributes.ReportColumnName("Wert27")]
      Wert27,
      [Attributes.ReportColumnName("Wert28")]
      Wert28,
      [Attributes.ReportColumnName("Wert29")]
      Wert29,
      [Attributes.ReportColumnName("Wert30")]
      Wert30,
    }
    /// <summary>
    /// Column names of the first heading table. SetRSHeader picks member k-1 for column slot k, so
    /// the order must stay Ueberschrift01 to Ueberschrift30.
    /// </summary>
    private enum MRTUeberschrift1
    {
      [Attributes.ReportColumnName("Ueberschrift01")]
      Ueberschrift01,
      [Attributes.ReportColumnName("Ueberschrift02")]
      Ueberschrift02,
      [Attributes.ReportColumnName("Ueberschrift03")]
      Ueberschrift03,
      [Attributes.ReportColumnName("Ueberschrift04")]
      Ueberschrift04,
      [Attributes.ReportColumnName("Ueberschrift05")]
      Ueberschrift05,
      [Attributes.ReportColumnName("Ueberschrift06")]
      Ueberschrift06,
      [Attributes.ReportColumnName("Ueberschrift07")]
      Ueberschrift07,
      [Attributes.ReportColumnName("Ueberschrift08")]
      Ueberschrift08,
      [Attributes.ReportColumnName("Ueberschrift09")]
      Ueberschrift09,
      [Attributes.ReportColumnName("Ueberschrift10")]
      Ueberschrift10,
      [Attributes.ReportColumnName("Ueberschrift11")]
      Ueberschrift11,
      [Attributes.ReportColumnName("Ueberschrift12")]
      Ueberschrift12,
      [Attributes.ReportColumnName("Ueberschrift13")]
      Ueberschrift13,
      [Attributes.ReportColumnName("Ueberschrift14")]
      Ueberschrift14,
      [Attributes.ReportColumnName("Ueberschrift15")]
      Ueberschrift15,
      [Attributes.ReportColumnName("Ueberschrift16")]
      Ueberschrift16,
      [Attributes.ReportColumnName("Ueberschrift17")]
      Ueberschrift17,
      [Attributes.ReportColumnName("Ueberschrift18")]
      Ueberschrift18,
      [Attributes.ReportColumnName("Ueberschrift19")]
      Ueberschrift19,
      [Attributes.ReportColumnName("Ueberschrift20")]
      Ueberschrift20,
      [Attributes.ReportColumnName("Ueberschrift21")]
      Ueberschrift21,
      [Attributes.ReportColumnName("Ueberschrift22")]
      Ueberschrift22,
      [Attributes.ReportColumnName("Ueberschrift23")]
      Ueberschrift23,
      [Attributes.ReportColumnName("Ueberschrift24")]
      Ueberschrift24,
      [Attributes.ReportColumnName("Ueberschrift25")]
      Ueberschrift25,
      [Attributes.ReportColumnName("Ueberschrift26")]
      Ueberschrift26,
      [Attributes.ReportColumnName("Ueberschrift27")]
      Ueberschrift27,
      [Attributes.ReportColumnName("Ueberschrift28")]
      Ueberschrift28,
      [Attributes.ReportColumnName("Ueberschrift29")]
      Ueberschrift29,
      [Attributes.ReportColumnName("Ueberschrift30")]
      Ueberschrift30,
    }
    /// <summary>
    /// Second heading table, indexed the same way. MRTAusgabe passes its cells on in the click
    /// actions of the value columns.
    /// </summary>
    private enum MRTUeberschrift2
    {
      [Attributes.ReportColumnName("Ueberschrift01")]
      Ueberschrift01,
      [Attributes.ReportColumnName("Ueberschrift02")]
      Ueberschrift02,
      [Attributes.ReportColumnName("Ueberschrift03")]
      Ueberschrift03,
      [Attributes.ReportColumnName("Ueberschrift04")]
      Ueberschrift04,
      [Attributes.ReportColumnName("Ueberschrift05")]
      Ueberschrift05,
      [Attributes.ReportColumnName("Ueberschrift06")]
      Ueberschrift06,
      [Attributes.ReportColumnName("Ueberschrift07")]
      Ueberschrift07,
      [Attributes.ReportColumnName("Ueberschrift08")]
      Ueberschrift08,
      [Attributes.ReportColumnName("Ueberschrift09")]
      Ueberschrift09,
      [Attributes.ReportColumnName("Ueberschrift10")]
      Ueberschrift10,
      [Attributes.ReportColumnName("Ueberschrift11")]
      Ueberschrift11,
      [Attributes.ReportColumnName("Ueberschrift12")]
      Ueberschrift12,
      [Attributes.ReportColumnName("Ueberschrift13")]
      Ueberschrift13,
      [Attributes.ReportColumnName("Ueberschrift14")]
      Ueberschrift14,
      [Attributes.ReportColumnName("Ueberschrift15")]
      Ueberschrift15,
      [Attributes.ReportColumnName("Ueberschrift16")]
      Ueberschrift16,
      [Attributes.ReportColumnName("Ueberschrift17")]
      Ueberschrift17,
      [Attributes.ReportColumnName("Ueberschrift18")]
      Ueberschrift18,
      [Attributes.ReportColumnName("Ueberschrift19")]
      Ueberschrift19,
      [Attributes.ReportColumnName("Ueberschrift20")]
      Ueberschrift20,
      [Attributes.ReportColumnName("Ueberschrift21")]
      Ueberschrift21,
      [Attributes.ReportColumnName("Ueberschrift22")]
      Ueberschrift22,
      [Attributes.ReportColumnName("Ueberschrift23")]
      Ueberschrift23,
      [Attributes.ReportColumnName("Ueberschrift24")]
      Ueberschrift24,
      [Attributes.ReportColumnName("Ueberschrift25")]
      Ueberschrift25,
      [Attributes.ReportColumnName("Ueberschrift26")]
      Ueberschrift26,
      [Attributes.ReportColumnName("Ueberschrift27")]
      Ueberschrift27,
      [Attributes.ReportColumnName("Ueberschrift28")]
      Ueberschrift28,
      [Attributes.ReportColumnName("Ueberschrift29")]
      Ueberschrift29,
      [Attributes.ReportColumnName("Ueberschrift30")]
      Ueberschrift30,
    }
    /// <summary>
    /// Created by DefMRT and only used when alsMRT is set and the output mode is not 4.
    /// </summary>
    private DataTable mrtDataLiqui;
    private DataTable mrtDataUeber1;
    private DataTable mrtDataUeber2;
    /// <summary>
    /// Single heading rows built in SetRSHeader and added to their tables by the click handler
    /// after SetRSHeader returns.
    /// </summary>
    private DataRow rowUeber1;
    private DataRow rowUeber2;

    public clsCif_dfRSLiqui()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Hooks up the WindowActions handler, which routes clicks and the self-sent report message.
    /// </summary>
    private void InitializeComponent()
    {
      this.Name = "clsCif_dfRSLiqui";
      this.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular);
      this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.clsCif_dfRSLiqui_WindowActions);
    }

    /// <summary>
    /// Reads the dialog value naWert[3] as a flag. When it is set, an extra leading column shows
    /// receivables due before dtVon, and all period columns shift one to the right.
    /// </summary>
    private bool MitExtraSpalte
    {
      get
      {
        return (bool)RSZeitAus.naWert[3];
      }
    }

    /// <summary>
    /// 1 with the overdue column and 0 without; it is added to every value column position in the
    /// table and MRT output.
    /// </summary>
    private int ExtraColumnOffset
    {
      get
      {
        return MitExtraSpalte == false ? 0 : 1;
      }
    }

    /// <summary>
    /// Returns the period name string for the date's month, 1 to 12; any other month value gives an
    /// empty string.
    /// </summary>
    private SalString GetMonthNameX(SalDateTime lp_dDate)
    {
      using (new SalContext(this))
      {
        switch ((int)lp_dDate.Month())
        {
          case 1:
            return Var.Statics.BUCH_Periode1_Str;
          case 2:
            return Var.Statics.BUCH_Periode2_Str;
          case 3:
            return Var.Statics.BUCH_Periode3_Str;
          case 4:
            return Var.Statics.BUCH_Periode4_Str;
          case 5:
            return Var.Statics.BUCH_Periode5_Str;
          case 6:
            return Var.Statics.BUCH_Periode6_Str;
          case 7:
            return Var.Statics.BUCH_Periode7_Str;
          case 8:
            return Var.Statics.BUCH_Periode8_Str;
          case 9:
            return Var.Statics.BUCH_Periode9_Str;
          case 10:
            return Var.Statics.BUCH_Periode10_Str;
          case 11:
            return Var.Statics.BUCH_Periode11_Str;
          case 12:
            return Var.Statics.BUCH_Periode12_Str;
        }
      }
      return new SalString("");
    }

    /// <summary>
    /// Reads the row layout of the current firm in i_index order and returns 1 as soon as an
    /// account row's element is of type Bestand, else 0. Only the FROM, WHERE and ORDER BY parts
    /// are built here. ReportAufbauen prepares and executes the same statement again afterwards
    /// before it reads the rows.
    /// </summary>
    private SalNumber BankBestandVorhanden()
    {
      SalString lsSqlStm = new SalString("");
      using (new SalContext(this))
      {
        lsSqlStm = new SalString("") +
          "\r\nFROM \tcif_li_zeilenaufbau" +
          "\r\nWHERE \ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
          "ORDER BY i_index ASC ";
        if ((bool)i_ZeilenAufbau.Prepare(lsSqlStm) && (bool)i_ZeilenAufbau.Execute(SalNumber.Null))
        {
          while ((bool)i_ZeilenAufbau.Fetch())
          {
            if (i_ZeilenAufbau.i_nArt == (SalNumber)CI_LIQUI_ZeilenArt.Konto)
            {
              if (i_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Bestand)
              {
                return 1;
              }
            }
          }
        }
      }
      return 0;
    }

    /// <summary>
    /// Empties the block totals so the next summary block starts again; SetSummenZeile calls it
    /// after each summary row.
    /// </summary>
    private void ClearSpaltenSummen()
    {
      using (new SalContext(this))
      {
        i_anSpaltenSumme.SetUpperBound(1, -1);
      }
    }

    /// <summary>
    /// Empties every per-period total and all row data at the start of ReportAufbauen. Because of
    /// this, a second run on the same window does not add to the results of the previous one.
    /// </summary>
    private void ClearFreieLiquidität()
    {
      using (new SalContext(this))
      {
        i_anSpaltenSumme.SetUpperBound(1, -1);
        i_anFreieLiquidität.SetUpperBound(1, -1);
        i_anSpaltenSummeBankBestand.SetUpperBound(1, -1);
        i_anBankBestand.SetUpperBound(1, -1);
        i_ReportDaten.SetUpperBound(1, -1);
      }
    }

    /// <summary>
    /// Creates the three record layouts in turn and defines their fields. It returns 1 only if all
    /// three Create calls succeed; otherwise it returns 0 and the later records are not defined.
    /// Fields 10 to 73 of the first record and 5 to 35 of isRep_Data get identical definitions in
    /// loops.
    /// </summary>
    private SalNumber DefRS()
    {
      SalNumber lnI = 0;
      using (new SalContext(this))
      {
        if ((bool)RSFibu.DataRecord.Create(0, 3700, 74))
        {
          RSFibu.DataRecord.DefineFirstField(1, 41);
          RSFibu.DataRecord.DefineFieldOnPrec(2, 1, 21);
          RSFibu.DataRecord.DefineFieldOnPrec(3, 1, 6);
          RSFibu.DataRecord.DefineFieldOnPrec(4, 1, 51);
          RSFibu.DataRecord.DefineFieldOnPrec(5, 1, 51);
          RSFibu.DataRecord.DefineFieldOnPrec(6, 1, 151);
          RSFibu.DataRecord.DefineFieldOnPrec(7, 4, 0);
          RSFibu.DataRecord.DefineFieldOnPrec(8, 4, 0);
          RSFibu.DataRecord.DefineFieldOnPrec(9, 4, 0);
          for (lnI = 10; lnI <= 73; lnI += 1)
          {
            RSFibu.DataRecord.DefineFieldOnPrec(lnI, 1, 51);
          }
          RSFibu.DataRecord.DefineFieldOnPrec(74, 1, 101);
          if ((bool)isRep_Group.Create(1, 475, 2))
          {

            isRep_Group.DefineFirstField(1, 151);
            isRep_Group.DefineFieldOnPrec(2, 1, 321);
            if ((bool)isRep_Data.Create(2, 1800, 36))
            {
              isRep_Data.DefineFirstField(4, 0);
              isRep_Data.DefineFieldOnPrec(2, 4, 0);
              isRep_Data.DefineFieldOnPrec(3, 16, 0);
              isRep_Data.DefineFieldOnPrec(4, 1, 81);
              for (lnI = 5; lnI <= 35; lnI += 1)
              {
                isRep_Data.DefineFieldOnPrec(lnI, 1, 51);
              }
              isRep_Data.DefineFieldOnPrec(36, 4, 0);
              return 1;
            }
          }
        }
        return 0;
      }
    }

    /// <summary>
    /// Releases the three records from DefRS and always returns 0.
    /// </summary>
    private SalNumber DestroyRS()
    {
      using (new SalContext(this))
      {
        RSFibu.DataRecord.Destroy();
        isRep_Group.Destroy();
        isRep_Data.Destroy();
      }
      return 0;
    }

    /// <summary>
    /// Fixes the period columns: their count in i_nSpaltenAnzeigen and their headings, either as
    /// rows of the two heading tables (MRT) or as created table columns (mode 4). Each pass
    /// describes the period ldFrom..ldTo and then advances it the same way SetDatenZeile does, so
    /// amounts and headings line up. It always returns 1.
    /// </summary>
    private SalNumber SetRSHeader()
    {
      SalNumber lnI = 0;
      SalNumber lnKw = 0;
      SalNumber lnJahr = 0;
      SalDateTime ldFrom = SalDateTime.Null;
      SalDateTime ldTo = SalDateTime.Null;
      SalDateTime ldMaxDatum = SalDateTime.Null;
      SalNumber lnMonat = 0;
      SalString lsBezeichnung = new SalString("");
      SalNumber lnSumme = 0;
      SalWindowHandle lhSpalt = SalWindowHandle.Null;
      using (new SalContext(this))
      {
        // The heading rows are rebuilt on each run. mrtDataUeber1 and mrtDataUeber2 must already
        // exist, which is why the click handler calls DefMRT first.
        if (RSZeitAus.nAusgabeArt != 4 && alsMRT)
        {
          this.mrtDataUeber1.Clear();
          rowUeber1 = mrtDataUeber1.NewRow();
          this.mrtDataUeber2.Clear();
          rowUeber2 = mrtDataUeber2.NewRow();
        }
        // Week number and year of the start date. lnKw grows by one per pass and is taken from the
        // date again when a week's end crosses into a new year.
        lnKw = Basis.Int.DateKalenderwoche(RSZeitAus.dtVon);
        lnJahr = RSZeitAus.dtVon.Year();
        // Date from which columns become months, read from the dialog as an ANSI integer. When it
        // is Null the report stays weekly throughout.
        ldMaxDatum = General.Int.DateFromANSIInteger(RSZeitAus.naWert[1]);
        if (RSZeitAus.nAusgabeArt != 4 && alsMRT)
        {
          RSFibu.sAuswahl = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Plangrenze: ##1"), i_dPlanGrenze.ToString(Var.Statics.gsDateFormat));
          RSFibu.sTitel = Basis.Int.NLSTranslate("Liquiditätsreport");
        }
        // The first column runs from dtVon to the first Sunday on or after it, so it can be
        // shorter than a week: starting on a Wednesday gives Wednesday to Sunday.
        ldFrom = RSZeitAus.dtVon;
        ldTo = RSZeitAus.dtVon;
        while (ldTo.Weekday() != (SalNumber)GL_WeekDay.Sonntag)
        {
          ldTo += 1;
        }
        // lnI only counts passes. It starts at 10 and grows by 2 per pass, and the loop leaves
        // after the pass with lnI at 70, so at most 31 passes produce headings. i_nSpaltenAnzeigen
        // is the 1-based slot of the column being described.
        lnI = 10;
        i_nSpaltenAnzeigen = 1;

        while (true)
        {
          if (RSZeitAus.nAusgabeArt != 4)
          {
            // First slot when the open-item status is "as of date" and there is no overdue column.
            // The heading names the week of the last update and notes that overdue items are
            // included.
            if (lnI == 10 && Var.Statics.gbOPosSonderstatus == (SalNumber)OP_Sonderstatus.bnStandZumDatum && !MitExtraSpalte)
            {
              if (alsMRT)
              {
                if (lnMonat == 1)
                {
                  rowUeber1[Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift01)] = Basis.Int.NLSTranslate("Monat der letzten Aktualisierung");
                }
                else
                {
                  rowUeber1[Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift01)] = Basis.Int.NLSTranslate("KW der letzten Aktualisierung");
                }
                rowUeber2[Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift01)] = Basis.Int.NLSTranslate("incl. überfälliger OPs");
              }
            }
            else if (lnI == 10 && MitExtraSpalte)
            {
              if (alsMRT)
              {
                // With the overdue column, slot 1 is headed "fällig vor" plus dtVon. The next pass
                // repeats the same dates for the first real period in slot 2.
                rowUeber1[Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift01)] = Basis.Int.NLSTranslate("fällig vor");
                rowUeber2[Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift01)] = ldFrom.ToString(Var.Statics.gsDateFormat);
              }
            }
            else if (alsMRT && (RSZeitAus.dtBis.IsNull() || ldFrom <= RSZeitAus.dtBis) && !(i_nSpaltenAnzeigen > MAX_SPALTEN_ANZAHL))
            {
              // Later slots are labelled only while the period starts on or before dtBis and the
              // slot is within 30; passes beyond that still advance the dates but write nothing.
              // Month columns show the month name and weekly ones the week number. The second
              // heading row shows the range as "dd.MM. - " followed by the end date in the user's
              // date format.
              if (lnMonat == 1)
              {
                rowUeber1[Helper.EnumHelper.GetReportColumnName((MRTUeberschrift1)(i_nSpaltenAnzeigen.ToInt32() - 1))] = GetMonthNameX(ldFrom);
              }
              else
              {
                rowUeber1[Helper.EnumHelper.GetReportColumnName((MRTUeberschrift1)(i_nSpaltenAnzeigen.ToInt32() - 1))] = Basis.Int.NLSTranslate("Kalenderwoche ##1", lnKw);
              }
              rowUeber2[Helper.EnumHelper.GetReportColumnName((MRTUeberschrift2)(i_nSpaltenAnzeigen.ToInt32() - 1))] = ldFrom.ToString("dd.MM.") + " - " + ldTo.ToString(Var.Statics.gsDateFormat);
            }
          }
          else
          {
            // Mode 4 builds the same texts as two-line column titles instead of heading cells.
            if (lnI == 10 && Var.Statics.gbOPosSonderstatus == (SalNumber)OP_Sonderstatus.bnStandZumDatum && !MitExtraSpalte)
            {
              if (lnMonat == 1)
              {
                lsBezeichnung = Basis.Int.NLSTranslate("Monat der letzten Aktualisierung\r\n incl. überfälliger OPs");
              }
              else
              {
                lsBezeichnung = Basis.Int.NLSTranslate("KW der letzten Aktualisierung\r\n incl. überfälliger OPs");
              }
            }
            else if (lnI == 10 && MitExtraSpalte)
            {
              lsBezeichnung = Basis.Int.NLSTranslate("fällig vor");
              lsBezeichnung = lsBezeichnung + "\r\n" + ldFrom.ToString(Var.Statics.gsDateFormat);
            }
            else
            {
              if (lnMonat == 1)
              {
                lsBezeichnung = GetMonthNameX(ldFrom);
              }
              else
              {
                lsBezeichnung = Basis.Int.NLSTranslate("Kalenderwoche ##1", lnKw);
              }
              lsBezeichnung = lsBezeichnung + "\r\n" + ldFrom.ToString("dd.MM.") + " - " + ldTo.ToString(Var.Statics.gsDateFormat);
            }
            // Table columns are created at position slot + 5, so slot 1 lands at column 6. That is
            // where DatenAnReport writes the overdue value or, without it, the first period.
            lnSumme = i_hWndTabelle.CreateColumn(i_nSpaltenAnzeigen + 5, 2, 20, lsBezeichnung);
            lhSpalt = i_hWndTabelle.GetColumnWindow(lnSumme, 0);
            lhSpalt.SetColumnFlags(2, false);
          }
          // Leaves after the pass with lnI at 70.
          if (lnI >= 69)
            break;

          // The overdue column's pass moves to the next slot without advancing the dates. Slot 2
          // therefore shows the same first period that slot 1 would show without it.
          if (lnI == 10 && MitExtraSpalte)
          {
            lnI += 2;
            i_nSpaltenAnzeigen++;
            continue;
          }

          // Weekly step: ldFrom goes back to the Monday of its week and then forward 7 days, and
          // ldTo goes forward 7 days. After a short first column, every later column is a full
          // Monday-to-Sunday week.
          lnI += 2;
          lnKw++;
          if ((bool)lnMonat)
          {
            ldFrom = Basis.Int.DateNextMonth(ldFrom);
            ldTo = Basis.Int.DateMonthEnd(ldFrom);
          }
          else
          {
            while (ldFrom.Weekday() != (SalNumber)GL_WeekDay.Montag)
            {
              ldFrom -= 1;
            }
            ldFrom += 7;
            ldTo += 7;
            // When the end of the new week falls in the next year, the week number is taken from
            // the date again instead of being counted on.
            if (ldTo.Year() > lnJahr)
            {
              lnKw = Basis.Int.DateKalenderwoche(ldFrom);
              lnJahr = ldFrom.Year();
            }
            // The last weekly column is cut to end the day before the switch date, so it does not
            // reach into the month columns.
            if (!ldMaxDatum.IsNull() && ldTo >= ldMaxDatum)
            {
              ldTo = ldMaxDatum - 1;
            }
          }
          // Once a weekly column would start on or after the switch date, columns become calendar
          // months: the start goes back to the first of its month and the end is that month's end.
          // From then on each pass moves one month. Example: with the switch date on the 1st and
          // the next Monday on the 3rd, the first month column starts on the 1st, right after the
          // shortened last week.
          if (!ldMaxDatum.IsNull() && !(bool)lnMonat && ldFrom >= ldMaxDatum)
          {
            lnMonat = 1;
            ldFrom = ldFrom.MonthBegin();
            ldTo = Basis.Int.DateMonthEnd(ldFrom);
          }
          // With an end date, the slot counter only grows while the next period starts on or
          // before dtBis. Mode 4 stops at the first period past it, while the MRT path keeps
          // looping without counting. Without an end date every pass counts.
          if (!RSZeitAus.dtBis.IsNull())
          {
            if (ldFrom <= RSZeitAus.dtBis)
            {
              i_nSpaltenAnzeigen += 1;
              continue;
            }
            else if (RSZeitAus.nAusgabeArt == 4)
            {
              break;
            }
          }
          else
          {
            i_nSpaltenAnzeigen += 1;
          }
        }
        // Takes the overdue column out of the count, so i_nSpaltenAnzeigen holds only period
        // columns.
        if (MitExtraSpalte)
          i_nSpaltenAnzeigen--;

        // Keeps periods plus overdue column within MAX_SPALTEN_ANZAHL: at most 30 periods without
        // the overdue column and 29 with it.
        if (i_nSpaltenAnzeigen > MAX_SPALTEN_ANZAHL - ExtraColumnOffset)
          i_nSpaltenAnzeigen = MAX_SPALTEN_ANZAHL - ExtraColumnOffset;

        return 1;
      }
    }

    /// <summary>
    /// Builds the report body when message 17886 arrives. It connects both query objects, resets
    /// per-run state, reads the row layout in i_index order and fills i_ReportDaten row by row. It
    /// then appends the liquidity row, rolls the bank balance forward and writes the output. It
    /// returns 0 if either connection fails, else 1.
    /// </summary>
    private SalNumber ReportAufbauen()
    {
      SalNumber lnSum = SalNumber.Null;
      SalNumber lnBasisSumme = 0;
      SalString lsSql = "";
      SalString lsZahlungenGesamt = "";
      using (new SalContext(this))
      {
        if (!i_ZeilenAufbau.Connect())
          return 0;
        if (!i_Zahlung.Connect())
          return 0;
        i_nBankBestandIndex = SalNumber.Null;
        i_SummenZeileMitBankBestand = SalNumber.Null;
        ExtraSpalteAusgabe.Clear();
        i_GesamtSummeExtraSpalte = SalNumber.Null;
        // A missing Bestand row only brings up an information message. The balance row and the
        // balance additions are then skipped because i_nBankBestandIndex stays Null.
        if (BankBestandVorhanden() == 0)
        {
          Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Achtung: In Ihrem definierten Zeilenaufbau ist keine Zeile mit dem Bankbestand angegeben."));
        }
        ClearFreieLiquidität();
        if (RSZeitAus.nAusgabeArt != 4)
        {
          // Period text for the report header: the evaluated range, the month switch date when
          // set, and the date of the last data update from naWert[2] when set.
          lsZahlungenGesamt = Basis.Int.StrFormatBetweenX(Basis.Int.NLSTranslate("Auswertung"), RSZeitAus.dtVon.ToString(Var.Statics.gsDateFormat), RSZeitAus.dtBis.ToString(Var.Statics.gsDateFormat), false);
          if ((bool)RSZeitAus.naWert[1])
          {
            lsZahlungenGesamt = lsZahlungenGesamt + ", " + Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(" monatsweise ab ##1"), General.Int.DateFromANSIInteger(RSZeitAus.naWert[1]).ToString(Var.Statics.gsDateFormat));
          }
          if ((bool)RSZeitAus.naWert[2])
          {
            lsZahlungenGesamt = lsZahlungenGesamt + "\r\n" + Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Datenbestand zuletzt aktualisiert am ##1"), General.Int.DateFromANSIInteger(RSZeitAus.naWert[2]).ToString(Var.Statics.gsDateFormat));
          }
          if (alsMRT)
          {
            RSFibu.sZeitraum = lsZahlungenGesamt;
          }
        }
        i_nZeilenAufbauIndex = 0;
        lsSql = "" +
          "\r\nFROM \tcif_li_zeilenaufbau" +
          "\r\nWHERE \ti_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
          "ORDER BY i_index ASC ";
        if ((bool)i_ZeilenAufbau.Prepare(lsSql) && (bool)i_ZeilenAufbau.Execute(SalNumber.Null))
        {
          while ((bool)i_ZeilenAufbau.Fetch())
          {
            // Blank rows get kind 0, level 1 and no amounts.
            if (i_ZeilenAufbau.i_nArt == (SalNumber)CI_LIQUI_ZeilenArt.Leerzeile)
            {
              i_ReportDaten[i_nZeilenAufbauIndex].i_nArt = 0;
              i_ReportDaten[i_nZeilenAufbauIndex].i_nEbene = 1;
              i_ReportDaten[i_nZeilenAufbauIndex].i_nKonto = i_ZeilenAufbau.i_Element.i_nElementRefID;
              i_ReportDaten[i_nZeilenAufbauIndex].i_sBezeichnung = i_ZeilenAufbau.i_sText;
              SetLeereZeile();
            }
            else if (i_ZeilenAufbau.i_nArt == (SalNumber)CI_LIQUI_ZeilenArt.Konto)
            {
              // Remembers that a Bestand row has been seen, so the next summary row becomes the
              // one that receives the bank balance.
              if (i_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Bestand)
              {
                lnBasisSumme = 1;
                i_nBankBestandIndex = i_nZeilenAufbauIndex;
              }
              i_ReportDaten[i_nZeilenAufbauIndex].i_nArt = 1;
              i_ReportDaten[i_nZeilenAufbauIndex].i_nEbene = 2;
              i_ReportDaten[i_nZeilenAufbauIndex].i_nKonto = i_ZeilenAufbau.i_Element.i_nElementRefID;
              i_ReportDaten[i_nZeilenAufbauIndex].i_sBezeichnung = i_ZeilenAufbau.i_sText;
              SalNumber summeUeberfälligerForderungen;
              SetDatenZeile(i_ZeilenAufbau, out summeUeberfälligerForderungen);
              // Overdue-debtor rows record their overdue sum for the extra column. The sum is also
              // added to the block sum for the next summary row and to the grand total.
              if (i_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.ueberFaelligeDebitoren)
              {
                ExtraSpalteAusgabe.Add(i_nZeilenAufbauIndex, summeUeberfälligerForderungen);
                lnSum = lnSum + summeUeberfälligerForderungen + 0;
                i_GesamtSummeExtraSpalte = i_GesamtSummeExtraSpalte + summeUeberfälligerForderungen + 0;
              }
            }
            else if (i_ZeilenAufbau.i_nArt == (SalNumber)CI_LIQUI_ZeilenArt.Summenzeile)
            {
              // Only the first summary row after a Bestand row is marked; later summary rows keep
              // their plain block totals.
              if (((bool)lnBasisSumme) && i_SummenZeileMitBankBestand == SalNumber.Null)
              {
                i_SummenZeileMitBankBestand = i_nZeilenAufbauIndex;
              }
              // The overdue sum collected since the previous summary row goes into this summary
              // row's extra column and is then reset for the next block.
              if (lnSum != SalNumber.Null)
              {
                ExtraSpalteAusgabe.Add(i_nZeilenAufbauIndex, lnSum);
                lnSum = SalNumber.Null;
              }
              i_ReportDaten[i_nZeilenAufbauIndex].i_nArt = 2;
              i_ReportDaten[i_nZeilenAufbauIndex].i_nEbene = 2;
              i_ReportDaten[i_nZeilenAufbauIndex].i_nKonto = i_ZeilenAufbau.i_Element.i_nElementRefID;
              i_ReportDaten[i_nZeilenAufbauIndex].i_sBezeichnung = i_ZeilenAufbau.i_sText;
              // Writes the block totals into this row and empties them for the next block.
              SetSummenZeile(i_anSpaltenSumme);
            }
            // Advances for every layout row, including kinds that no branch handles, whose entries
            // get no values here.
            i_nZeilenAufbauIndex += 1;
          }
        }
        // After the loop the index is one past the last layout row, and SetFreieLiquidität
        // increments it once more before writing, so the entry directly after the layout rows gets
        // no values in this run. The order matters: the balance is added onto the liquidity row,
        // which must exist first, and output comes last.
        SetFreieLiquidität();
        SetBankBestand();
        DatenAnReport();
        i_ZeilenAufbau.Disconnect();
        i_Zahlung.Disconnect();
        return 1;
      }
    }
    /// <summary>
    /// Clears the amounts of the current row for slots 0 to i_nSpaltenAnzeigen inclusive, the same
    /// range SetDatenZeile fills.
    /// </summary>
    private void SetLeereZeile()
    {
      using (new SalContext(this))
      {
        for (SalNumber lnI = 0; lnI <= i_nSpaltenAnzeigen; lnI++)
        {
          i_ReportDaten[i_nZeilenAufbauIndex].i_asBetrag[lnI] = SalString.Null;
        }
      }
    }
    /// <summary>
    /// Fills one account row for each period from 0 to i_nSpaltenAnzeigen, one more than shown. For
    /// each period it builds a due-date filter for this layout row and sums i_nEigenBrutto plus
    /// i_nEigenKorrektur of the matching payments. It then flips the sign if requested, stores the
    /// formatted amount and adds it to the per-period totals. ldFaellig is the period start and
    /// ldVon the period end; both advance as in SetRSHeader.
    /// </summary>
    private void SetDatenZeile(fcCif_tLiZeilenAufbau lp_ZeilenAufbau, out SalNumber summeUeberfälligerForderungen)
    {
      SalString lsSql = "";
      SalNumber lnI = 0;
      SalDateTime ldFaellig = SalDateTime.Null;
      SalDateTime ldVon = SalDateTime.Null;
      SalDateTime ldBis = SalDateTime.Null;
      SalDateTime ldMaxDatum = SalDateTime.Null;
      SalNumber lnMonat = 0;
      SalNumber lnBetrag = 0;
      SalNumber lnBetrag1 = 0;
      using (new SalContext(this))
      {
        // Null marks that the overdue pass has not run yet. Since lnBetrag starts each pass at 0,
        // the stored sum is never Null afterwards, so the repeated pass with lnI still at 0 takes
        // the normal branches.
        summeUeberfälligerForderungen = SalNumber.Null;
        ldFaellig = RSZeitAus.dtVon;
        ldVon = RSZeitAus.dtVon;
        while (ldVon.Weekday() != (SalNumber)GL_WeekDay.Sonntag)
        {
          ldVon += 1;
        }
        ldMaxDatum = General.Int.DateFromANSIInteger(RSZeitAus.naWert[1]);
        lnI = 0;
        while (true)
        {
          lnBetrag = 0;
          // Overdue pass: everything due strictly before dtVon.
          if (lnI == 0
            && MitExtraSpalte
            && lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.ueberFaelligeDebitoren
            && summeUeberfälligerForderungen == SalNumber.Null)
          {
            lsSql = "" +
              "\r\nAND \ti_aufbauzeile_id = " + Basis.Int.SqlFormatInteger(lp_ZeilenAufbau.i_nZeilenRefID) + "\r\n" +
              "AND \td_netto_faellig < " + Basis.Int.SqlFormatDate(ldFaellig);
          }
          else if (lp_ZeilenAufbau.i_nGueltigkeit == (SalNumber)CI_LIQUI_ZeilenGültigkeit.nurPlan)
          {
            // Plan-only rows contribute only from the plan boundary on. Periods ending before it
            // get no query and thus 0, and a period containing it is cut to start at the boundary.
            // Example: with the boundary on a Thursday, that week counts dues from Thursday to
            // Sunday.
            if (ldVon >= i_dPlanGrenze)
            {
              if (ldFaellig < i_dPlanGrenze)
              {
                ldBis = i_dPlanGrenze;
              }
              else
              {
                ldBis = ldFaellig;
              }
              lsSql = "" +
                "\r\nAND \ti_aufbauzeile_id = " + Basis.Int.SqlFormatInteger(lp_ZeilenAufbau.i_nZeilenRefID) + "\r\n" +
                "AND \td_netto_faellig >= " + Basis.Int.SqlFormatDate(ldBis) + "\r\n" +
                "AND \td_netto_faellig <= " + Basis.Int.SqlFormatDate(ldVon);
            }
            else
            {
              lsSql = SalString.Null;
            }
          }
          else if (lp_ZeilenAufbau.i_nGueltigkeit == (SalNumber)CI_LIQUI_ZeilenGültigkeit.nurOffen)
          {
            // Open-only rows get no query for periods starting after the boundary. A period
            // containing the boundary is cut to end there, for example Monday to Thursday in that
            // same week.
            if (ldFaellig > i_dPlanGrenze)
            {
              lsSql = SalString.Null;
            }
            else
            {
              if (ldVon > i_dPlanGrenze)
              {
                ldBis = i_dPlanGrenze;
              }
              else
              {
                ldBis = ldVon;
              }
              // In the first period, Festgeld and Darlehen open items take everything due up to
              // the period end with no lower bound, so earlier dues land in column 0.
              if (lnI == 0 && (
                lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Festgeld ||
                lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Darlehen))
              {
                lsSql = "" +
                  "\r\nAND \ti_aufbauzeile_id = " + Basis.Int.SqlFormatInteger(lp_ZeilenAufbau.i_nZeilenRefID) + "\r\n" +
                  "AND \td_netto_faellig <= " + Basis.Int.SqlFormatDate(ldBis);
              }
              else
              {
                lsSql = "" +
                  "\r\nAND \ti_aufbauzeile_id = " + Basis.Int.SqlFormatInteger(lp_ZeilenAufbau.i_nZeilenRefID) + "\r\n" +
                  "AND \td_netto_faellig >= " + Basis.Int.SqlFormatDate(ldFaellig) + "\r\n" +
                  "AND \td_netto_faellig <= " + Basis.Int.SqlFormatDate(ldBis);
              }
            }
          }
          else if (lnI == 0 && (
            lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Kredit ||
            lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Festgeld ||
            lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Darlehen)
            || (lnI == 0 && !MitExtraSpalte && lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.ueberFaelligeDebitoren)
            )
          {
            // Rows valid for both plan and open items. In the first period, Kredit, Festgeld,
            // Darlehen and, without the overdue column, overdue debtors take all dues up to the
            // period end, so older items are lumped into column 0. All other cases use the period
            // range only, with both bounds inclusive.
            lsSql = "" +
              "\r\nAND \ti_aufbauzeile_id = " + Basis.Int.SqlFormatInteger(lp_ZeilenAufbau.i_nZeilenRefID) + "\r\n" +
              "AND \td_netto_faellig <= " + Basis.Int.SqlFormatDate(ldVon);
          }
          else
          {
            lsSql = "" +
              "\r\nAND \ti_aufbauzeile_id = " + Basis.Int.SqlFormatInteger(lp_ZeilenAufbau.i_nZeilenRefID) + "\r\n" +
              "AND \td_netto_faellig >= " + Basis.Int.SqlFormatDate(ldFaellig) + "\r\n" +
              "AND \td_netto_faellig <= " + Basis.Int.SqlFormatDate(ldVon);
          }
          // A Null filter skips the query and leaves the amount at 0.
          if ((bool)lsSql && (bool)i_Zahlung.Get(SalNumber.Null, lsSql))
          {
            while ((bool)i_Zahlung.Fetch())
            {
              lnBetrag += i_Zahlung.i_nEigenBrutto + i_Zahlung.i_nEigenKorrektur;
            }
          }
          if (lp_ZeilenAufbau.i_bVzUmkehr == true)
          {
            lnBetrag = -lnBetrag;
          }
          // The overdue pass stores its total and loops back, without advancing lnI or the dates,
          // to compute column 0 normally.
          if (lnI == 0
            && MitExtraSpalte
            && lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.ueberFaelligeDebitoren
            && summeUeberfälligerForderungen == SalNumber.Null)
          {
            summeUeberfälligerForderungen = lnBetrag + 0;
          }
          else
          {
            // The Bestand row only supplies the opening balance from column 0. Its other cells are
            // written here, but SetBankBestand overwrites the shown ones with rolled balances.
            if (lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.Bestand)
            {
              if (lnI == 0)
              {
                i_anBankBestand[lnI] = lnBetrag;
              }
            }
            else if (lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.ContiBestand ||
              lp_ZeilenAufbau.i_Element.i_nTyp == (SalNumber)CI_LIQUI_ElementenTyp.GesamtBestand)
            {
              // ContiBestand and GesamtBestand rows repeat their column 0 value in every later
              // period; the later query results are run but discarded.
              if (lnI == 0)
              {
                lnBetrag1 = lnBetrag;
              }
              else if (lnI > 0)
              {
                lnBetrag = lnBetrag1;
              }
            }
            i_ReportDaten[i_nZeilenAufbauIndex].i_asBetrag[lnI] = lnBetrag.ToString(Var.Statics.gsDecimalFormat);
            // Balance rows other than Bestand still count towards the summary and liquidity
            // totals, but none of the three balance types count as flows for the balance
            // roll-forward.
            if (lp_ZeilenAufbau.i_Element.i_nTyp != (SalNumber)CI_LIQUI_ElementenTyp.Bestand)
            {
              i_anSpaltenSumme[lnI] = i_anSpaltenSumme[lnI] + lnBetrag;
              i_anFreieLiquidität[lnI] = i_anFreieLiquidität[lnI] + lnBetrag;
            }
            if (
              lp_ZeilenAufbau.i_Element.i_nTyp != (SalNumber)CI_LIQUI_ElementenTyp.Bestand &&
              lp_ZeilenAufbau.i_Element.i_nTyp != (SalNumber)CI_LIQUI_ElementenTyp.ContiBestand &&
              lp_ZeilenAufbau.i_Element.i_nTyp != (SalNumber)CI_LIQUI_ElementenTyp.GesamtBestand)
            {
              i_anSpaltenSummeBankBestand[lnI] = i_anSpaltenSummeBankBestand[lnI] + lnBetrag;
            }
            // Returns after writing slot i_nSpaltenAnzeigen, so one more slot is computed than
            // shown.
            if (lnI >= i_nSpaltenAnzeigen)
            {
              return;
            }
            // Same date stepping as in SetRSHeader. Both must change together, or amounts shift
            // against their headings.
            if ((bool)lnMonat)
            {
              ldFaellig = Basis.Int.DateNextMonth(ldFaellig);
              ldVon = Basis.Int.DateMonthEnd(ldFaellig);
            }
            else
            {
              while (ldFaellig.Weekday() != (SalNumber)GL_WeekDay.Montag)
              {
                ldFaellig -= 1;
              }
              ldFaellig += 7;
              ldVon += 7;
              if (!ldMaxDatum.IsNull() && ldVon >= ldMaxDatum)
              {
                ldVon = ldMaxDatum - 1;
              }
            }
            if (!ldMaxDatum.IsNull() && !(bool)lnMonat && ldFaellig >= ldMaxDatum)
            {
              lnMonat = 1;
              ldFaellig = ldFaellig.MonthBegin();
              ldVon = Basis.Int.DateMonthEnd(ldFaellig);
            }
            lnI += 1;
          }
        }
      }
    }
    /// <summary>
    /// Prints the given per-period totals into the current row for the shown slots. It then always
    /// empties i_anSpaltenSumme, whichever array was passed.
    /// </summary>
    private void SetSummenZeile(SalArray<SalNumber> lp_anSumme)
    {
      using (new SalContext(this))
      {
        for (SalNumber lnI = 0; lnI < i_nSpaltenAnzeigen; lnI++)
        {
          i_ReportDaten[i_nZeilenAufbauIndex].i_asBetrag[lnI] = lp_anSumme[lnI].ToString(Var.Statics.gsDecimalFormat);
        }
        ClearSpaltenSummen();
      }
    }

    /// <summary>
    /// Appends the closing "Liquidität" row (kind 2, level 1, element 0) with the report-wide
    /// totals and the overdue grand total.
    /// </summary>
    private void SetFreieLiquidität()
    {
      using (new SalContext(this))
      {
        i_nZeilenAufbauIndex += 1;
        i_ReportDaten[i_nZeilenAufbauIndex].i_nArt = 2;
        i_ReportDaten[i_nZeilenAufbauIndex].i_nEbene = 1;
        i_ReportDaten[i_nZeilenAufbauIndex].i_nKonto = 0;
        i_ReportDaten[i_nZeilenAufbauIndex].i_sBezeichnung = Basis.Int.NLSTranslate("Liquidität");

        SetSummenZeile(i_anFreieLiquidität);

        ExtraSpalteAusgabe.Add(i_nZeilenAufbauIndex, i_GesamtSummeExtraSpalte);
      }
    }
    /// <summary>
    /// Rolls the balance forward: column k equals column k-1 plus the flows of column k-1. Example:
    /// an opening balance of 1000 with flows of -200 in column 0 and +50 in column 1 gives 1000,
    /// 800 and 850. Each value is written to the Bestand row and added to the marked summary row
    /// and the "Liquidität" row.
    /// </summary>
    private void SetBankBestand()
    {
      using (new SalContext(this))
      {
        if (i_nBankBestandIndex != SalNumber.Null)
        {
          for (SalNumber lnI = 0; lnI < i_nSpaltenAnzeigen; lnI++)
          {
            if (lnI != 0)
            {
              i_anBankBestand[lnI] = i_anBankBestand[lnI - 1] + i_anSpaltenSummeBankBestand[lnI - 1];
            }
            i_ReportDaten[i_nBankBestandIndex].i_asBetrag[lnI] = i_anBankBestand[lnI].ToString(Var.Statics.gsDecimalFormat);
            if (i_SummenZeileMitBankBestand != SalNumber.Null)
            {
              // The existing cell is parsed back from its formatted text before the balance is
              // added, so the sum starts from the displayed value.
              i_ReportDaten[i_SummenZeileMitBankBestand].i_asBetrag[lnI] = (i_ReportDaten[i_SummenZeileMitBankBestand].i_asBetrag[lnI].ToNumber() + i_anBankBestand[lnI]).ToString(Var.Statics.gsDecimalFormat);
            }
            if (i_nZeilenAufbauIndex != SalNumber.Null)
            {
              i_ReportDaten[i_nZeilenAufbauIndex].i_asBetrag[lnI] = (i_ReportDaten[i_nZeilenAufbauIndex].i_asBetrag[lnI].ToNumber() + i_anBankBestand[lnI]).ToString(Var.Statics.gsDecimalFormat);
            }
          }
        }
      }
    }
    /// <summary>
    /// Writes i_ReportDaten rows 0 to i_nZeilenAufbauIndex. In mode 4 they go into the table
    /// window; otherwise they go into the MRT data table when alsMRT is set. It returns 1, or
    /// MessageCancel's result when a row or cell cannot be written.
    /// </summary>
    private SalNumber DatenAnReport()
    {
      using (new SalContext(this))
      {
        if (RSZeitAus.nAusgabeArt == 4)
        {
          for (SalNumber lnI = 0; lnI <= i_nZeilenAufbauIndex; lnI++)
          {
            // If the insert returns the value checked here, output stops with a message.
            if (i_hWndTabelle.InsertRow(2147423632) == 2147423633)
            {
              return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es kann keine Zeile in die Tabelle eingetragen werden."));
            }
            ((clsColSpr)i_hWndTabelle.FindControl("cnArt")).Number = i_ReportDaten[lnI].i_nArt;
            ((clsColSpr)i_hWndTabelle.FindControl("cnEbene")).Number = i_ReportDaten[lnI].i_nEbene;
            i_hWndTabelle.FindControl("csText").Text = i_ReportDaten[lnI].i_sBezeichnung;
            // The overdue value goes to table column 6; rows without an entry get an empty cell.
            if (MitExtraSpalte)
            {
              SalNumber lnOuttest;
              if (ExtraSpalteAusgabe.TryGetValue(lnI, out lnOuttest))
              {
                i_hWndTabelle.SetColumnText(5 + 1, lnOuttest.ToString(Var.Statics.gsDecimalFormat));
              }
              else
              {
                i_hWndTabelle.SetColumnText(5 + 1, SalString.Null);
              }
            }
            // Period k goes to column k + 6 + ExtraColumnOffset, right after the overdue column
            // when there is one.
            for (SalNumber lnK = 0; lnK < i_nSpaltenAnzeigen; lnK++)
            {
              if (!i_hWndTabelle.SetColumnText(lnK + 5 + 1 + ExtraColumnOffset, i_ReportDaten[lnI].i_asBetrag[lnK]))
              {
                return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Der Betrag kann nicht in die Spalte eingetragen werden."));
              }
            }
          }
        }
        else
        {
          for (int lnI = 0; lnI <= i_nZeilenAufbauIndex; lnI++)
          {
            if (alsMRT)
            {
              SetMRTZeile(lnI);
            }
          }
        }
        return 1;
      }
    }

    /// <summary>
    /// Creates the three DataTables passed to the MRT report. The body table has row kind, element
    /// ID, text and thirty decimal values; the two heading tables have thirty text columns each.
    /// </summary>
    private void DefMRT()
    {
      mrtDataLiqui = new DataTable("Liquiditaet");
      //ACHTUNG: NUR Namen definieren, die auch in mrt-File definiert sind. In Erstellung meldet sich .NET, wenn etwas fehlt, ist aber
      //nicht abgefangen, sodaß danach das Reportdesign zerstört ist.
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Zeilenart), typeof(int));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.ElementID), typeof(int));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Bezeichnung));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert01), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert02), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert03), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert04), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert05), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert06), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert07), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert08), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert09), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert10), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert11), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert12), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert13), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert14), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert15), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert16), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert17), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert18), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert19), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert20), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert21), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert22), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert23), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert24), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert25), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert26), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert27), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert28), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert29), typeof(decimal));
      mrtDataLiqui.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Wert30), typeof(decimal));

      mrtDataUeber1 = new DataTable("Ueberschrift1");
      //ACHTUNG: NUR Namen definieren, die auch in mrt-File definiert sind. In Erstellung meldet sich .NET, wenn etwas fehlt, ist aber
      //nicht abgefangen, sodaß danach das Reportdesign zerstört ist.
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift01));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift02));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift03));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift04));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift05));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift06));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift07));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift08));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift09));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift10));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift11));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift12));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift13));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift14));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift15));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift16));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift17));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift18));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift19));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift20));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift21));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift22));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift23));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift24));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift25));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift26));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift27));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift28));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift29));
      mrtDataUeber1.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift1.Ueberschrift30));

      mrtDataUeber2 = new DataTable("Ueberschrift2");
      //ACHTUNG: NUR Namen definieren, die auch in mrt-File definiert sind. In Erstellung meldet sich .NET, wenn etwas fehlt, ist aber
      //nicht abgefangen, sodaß danach das Reportdesign zerstört ist.
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift01));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift02));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift03));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift04));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift05));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift06));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift07));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift08));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift09));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift10));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift11));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift12));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift13));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift14));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift15));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift16));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift17));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift18));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift19));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift20));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift21));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift22));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift23));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift24));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift25));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift26));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift27));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift28));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift29));
      mrtDataUeber2.Columns.Add(Helper.EnumHelper.GetReportColumnName(MRTUeberschrift2.Ueberschrift30));
    }

    /// <summary>
    /// Adds one body row for output row count1. Blank rows (kind 0) get only kind, ID and text.
    /// Other rows get the overdue value in Wert01 when there is one, and period k in column 3 +
    /// ExtraColumnOffset + k. Periods therefore start at Wert01 without the overdue column and at
    /// Wert02 with it.
    /// </summary>
    private void SetMRTZeile(int count1)
    {
      DataRow rowLiqui1 = this.mrtDataLiqui.NewRow();
      rowLiqui1[Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Zeilenart)] = i_ReportDaten[count1].i_nArt;
      rowLiqui1[Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.ElementID)] = i_ReportDaten[count1].i_nKonto;
      rowLiqui1[Helper.EnumHelper.GetReportColumnName(MRTLiquiditaet.Bezeichnung)] = i_ReportDaten[count1].i_sBezeichnung;

      if (i_ReportDaten[count1].i_nArt != 0)
      {
        int count2 = 3 + ExtraColumnOffset;
        int count3 = 0;
        SalNumber sumX;
        if (MitExtraSpalte)
        {
          if (ExtraSpalteAusgabe.TryGetValue(count1, out sumX))
          {
            // With count3 at 0 this resolves to enum value 3, which is Wert01.
            rowLiqui1[Helper.EnumHelper.GetReportColumnName((MRTLiquiditaet)count3 + count2 - ExtraColumnOffset)] = sumX;
          }
        }
        while (count3 < i_nSpaltenAnzeigen)
        {
          rowLiqui1[Helper.EnumHelper.GetReportColumnName((MRTLiquiditaet)count3 + count2)] = i_ReportDaten[count1].i_asBetrag[count3];
          ++count3;
        }
      }
      this.mrtDataLiqui.Rows.Add(rowLiqui1);
    }

    /// <summary>
    /// Hands the tables, titles and settings to the MRT report and sets up click actions. There is
    /// one action on the text column and one per shown value column; the value actions pass the
    /// element ID and the column's second heading. The remaining value columns up to 30 are hidden.
    /// Example: 12 periods with the overdue column give actions on dWert01 to dWert13 and hide
    /// dWert14 to dWert30.
    /// </summary>
    private void MRTAusgabe()
    {
      MrtParams mrtData = new MrtParams();
      mrtData.parent = Sys.hWndMDI;
      mrtData.dataList.Add(mrtDataLiqui);
      mrtData.dataList.Add(mrtDataUeber1);
      mrtData.dataList.Add(mrtDataUeber2);
      mrtData.titel = RSFibu.sTitel;
      mrtData.reportFile = RSZeitAus.sFile;
      mrtData.ausgabeArt = RSZeitAus.nAusgabeArt;
      mrtData.zeitraum = RSFibu.sZeitraum;
      mrtData.auswahl = RSFibu.sAuswahl;
      mrtData.dms = RSZeitAus.DMS;
      mrtData.mrtAktionList.Add(new MrtAktion("dBezeichnung", "321" + "," + "{Liquiditaet.ElementID}", Basis.Int.NLSTranslate("Zahlungen öffnen")));

      // count carries over from the first loop into the second, so every value column from 1 to 30
      // either gets an action or is hidden.
      int count = 1;
      while (count <= i_nSpaltenAnzeigen + ExtraColumnOffset)
      {
        var s = string.Format("{0:D2}", count); //Format result is D2 so e.g. 01, 02 ... 10, 11
        mrtData.mrtAktionList.Add(new MrtAktion("dWert" + s,
          "321" + "," + "{Liquiditaet.ElementID}" + "~" + "{Ueberschrift2.Ueberschrift" + s + "}",
          Basis.Int.NLSTranslate("Zahlungen öffnen")));
        ++count;
      }
      while (count <= MAX_SPALTEN_ANZAHL)
      {
        mrtData.mrtAusgeblendeteSpaltenList.Add(new MrtSpalte("dWert" + (string.Format("{0:D2}", count)), false, true));
        ++count;
      }

      General.Int.MrtReport(mrtData);
    }

    #region Event Procedures
    /// <summary>
    /// Sends clicks to the run start, and message 17886, which the click handler sends to this
    /// window, to ReportAufbauen.
    /// </summary>
    private void clsCif_dfRSLiqui_WindowActions(object sender, WindowActionsEventArgs e)
    {
      switch (e.ActionType)
      {
        case Sys.SAM_Click:
          this.clsCif_dfRSLiqui_OnSAM_Click(sender, e);
          break;

        case 17886:
          this.clsCif_dfRSLiqui_OnPM_RS(sender, e);
          break;
      }
    }

    /// <summary>
    /// Starts a run: sets the title and report file, shows the settings dialog and stops if the
    /// dialog is cancelled. It then computes the plan boundary, prepares the output targets and
    /// builds the headings. Finally it triggers ReportAufbauen through the self-sent message and,
    /// for MRT output, shows the report.
    /// </summary>
    private void clsCif_dfRSLiqui_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      base.RSZeitAus.sTitel = Basis.Int.NLSTranslate("Liquidität");
      if (alsMRT)
      {
        RSZeitAus.sFile = "ci_liqui.mrt";
      }
      if ((bool)dlgCif_LiquiReport.ModalDialog(Sys.hWndMDI, RSZeitAus))
      {
        if (RSZeitAus.nAusgabeArt == 4)
        {
          // Mode 4 needs its table window before SetRSHeader creates columns in it; if creation
          // fails the run ends here, before the wait cursor is set.
          i_hWndTabelle = tblCif_BWA.CreateWindow(Sys.hWndMDI, this, "Liquidität", "Chefinfo", "Auswertung Liquidität");
          if ((bool)!i_hWndTabelle)
          {
            e.Return = false;
            return;
          }
        }
        Sal.WaitCursor(true);
        // The plan boundary is the first of the month i_nPlanGrenze months after dtVon's month,
        // wrapping once into the next year. Example: October with 3 gives January 1st of the next
        // year, and October with 2 gives December 1st of the same year.
        if (RSZeitAus.dtVon.Month() + General.Var.Statics.gLiEinstellung.i_nPlanGrenze > 12)
        {
          i_dPlanGrenze = new SalDateTime(RSZeitAus.dtVon.Year() + 1, RSZeitAus.dtVon.Month() + General.Var.Statics.gLiEinstellung.i_nPlanGrenze - 12, 1, 0, 0, 0).MonthBegin();
        }
        else
        {
          i_dPlanGrenze = new SalDateTime(RSZeitAus.dtVon.Year(), RSZeitAus.dtVon.Month() + General.Var.Statics.gLiEinstellung.i_nPlanGrenze, 1, 0, 0, 0).MonthBegin();
        }
        if (RSZeitAus.nAusgabeArt != 4)
        {
          RSFibu.SetHeader(RSZeitAus.sTitel, "", RSZeitAus.sAuswahl);
          if (alsMRT)
          {
            // Must come before SetRSHeader, which clears these tables and creates rows for them.
            DefMRT();
          }
        }
        SetRSHeader();
        // The heading rows are added only now, after SetRSHeader has filled them.
        if (RSZeitAus.nAusgabeArt != 4 && alsMRT)
        {
          mrtDataUeber1.Rows.Add(rowUeber1);
          mrtDataUeber2.Rows.Add(rowUeber2);
        }
        // Runs ReportAufbauen through the message handler, before MRTAusgabe reads the filled
        // tables.
        SendMessage(17886, 0, 0);
        if (RSZeitAus.nAusgabeArt != 4 && alsMRT)
        {
          MRTAusgabe();
        }
      }
      // Also reached after a cancelled dialog.
      Sal.WaitCursor(false);
    }
    /// <summary>
    /// Stores ReportAufbauen's 0 or 1 as the message result.
    /// </summary>
    private void clsCif_dfRSLiqui_OnPM_RS(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      e.Return = this.ReportAufbauen();
    }
    #endregion

    #region Type Conversions
    /// <summary>
    /// Conversions to and from the fcFi_RSReport view of this window, through its stored
    /// _fcFi_RSReport and _derived references.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    public static implicit operator fcFi_RSReport(clsCif_dfRSLiqui self)
    {
      return self._fcFi_RSReport;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    public static implicit operator clsCif_dfRSLiqui(fcFi_RSReport super)
    {
      return (clsCif_dfRSLiqui)super._derived;
    }

    /// <summary>
    /// Looks up the window object of this class for a handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    public static new clsCif_dfRSLiqui FromHandle(SalWindowHandle handle)
    {
      return (clsCif_dfRSLiqui)SalWindow.FromHandle(handle, typeof(clsCif_dfRSLiqui));
    }
    #endregion
  }
}
