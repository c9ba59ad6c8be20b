using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Functions of the FIBU/General module the MDI window's paths call.</summary>
	public static partial class Int
	{
		/// <summary>Connects a SQL handle of its own to the database (a new cursor on the program's connection).</summary>
		public static SalBoolean FiConnect(ref SalSqlHandle hSql)
		{
			if (hSql != null && hSql != SalSqlHandle.Null && hSql.IsConnected)
			{
				return true;
			}
			hSql = new SalSqlHandle();
			return hSql.Connect();
		}

		/// <summary>Beeps and shows a FIBU message.</summary>
		public static SalNumber FiBeep(SalString sText)
		{
			Sal.MessageBeep(0);
			return Basis.Int.MessageInfo(sText);
		}

		/// <summary>
		/// Runs the task a jump-list entry of the program started it for ("/JumpList:task"). Chefinfo's jump list
		/// has no tasks: FALSE, the program starts as usual.
		/// </summary>
		public static bool ExecuteJumpListAction(Basis.Enums.Module modul, string[] args)
		{
			return false;
		}

		/// <summary>
		/// Reorganisation of the Sachkonten and their layout tables. It belongs to the financial accounting (FIBU),
		/// which this program does not contain: says so and returns FALSE (nothing is changed).
		/// </summary>
		public static SalBoolean KontenReorgSachkonten(SalSqlHandle hSqlGlobal, SalSqlHandle hSqlReorg, SalSqlHandle hSqlFind, SalNumber nArt)
		{
			Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Die Reorganisation der Sachkonten gehört zur Finanzbuchhaltung, die in diesem Programm nicht enthalten ist."));
			return false;
		}

		/// <summary>
		/// Sets the FIBU's global values from the open firm: the period "per" (the firm's current period), the
		/// variable period (business year begin to current period), the tax period, and whether the cost accounting
		/// has cost objects (KORE Plus, 257).
		/// </summary>
		public static SalBoolean FiGlobaleWerteSetzen()
		{
			SalDateTime aktuell = Basis.Var.Statics.gdtFirmaAktuellePeriodeBis;
			if (aktuell.IsNull)
			{
				aktuell = Basis.Var.Statics.gdtFirmaAktuellePeriodeVon;
			}
			if (aktuell.IsNull)
			{
				aktuell = DateTime.Today;
			}
			SalDateTime beginn = Basis.Var.Statics.gdtGeschäftsjahresbeginn;
			if (beginn.IsNull || beginn > aktuell)
			{
				beginn = new DateTime(aktuell.Value.Year, 1, 1);
			}
			Var.Statics.gnFi_PerPeriodeJahr = aktuell.Value.Year;
			Var.Statics.gnFi_PerPeriodePeriode = aktuell.Value.Month;
			Var.Statics.gnFi_VariabelPerJahrVon = beginn.Value.Year;
			Var.Statics.gnFi_VariabelPerPeriodeVon = beginn.Value.Month;
			Var.Statics.gnFi_VariabelPerJahrBis = aktuell.Value.Year;
			Var.Statics.gnFi_VariabelPerPeriodeBis = aktuell.Value.Month;
			Var.Statics.gnFi_SteuerJahr = aktuell.Value.Year;
			Var.Statics.gnFi_SteuerPeriode = aktuell.Value.Month;
			Var.Statics.gdtFi_PerDatum = aktuell;
			Var.Statics.gbKore_KoTr = (Basis.Var.Statics.gbFirmaMitKore & 256) == 256;
			return true;
		}

		/// <summary>
		/// Chefinfo's display formats: the reports use the Basis formats (gsDecimalFormat, gsDateFormat); those
		/// missing get their standard.
		/// </summary>
		public static SalBoolean CifInitFormatVariables()
		{
			if (Basis.Var.Statics.gsDecimalFormat.IsNull)
			{
				Basis.Var.Statics.gsDecimalFormat = "#,##0.00";
			}
			if (Basis.Var.Statics.gsDateFormat.IsNull)
			{
				Basis.Var.Statics.gsDateFormat = "dd.MM.yyyy";
			}
			return true;
		}

		/// <summary>
		/// The single-month columns of Chefinfo are titled with the month names (Basis BUCH_Periode1_Str ..
		/// BUCH_Periode12_Str), which are set when the program starts: nothing is left to set.
		/// </summary>
		public static SalBoolean CifInitSpaltenEinzelmonat()
		{
			return !Basis.Var.Statics.BUCH_Periode1_Str.IsNull;
		}
	}
}
