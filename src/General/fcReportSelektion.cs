/*
 * Holds the report parameters given to SetVariables in public fields. Until that call they keep
 * their defaults: zero, empty strings and an empty WhereBuilder. The last three parameters are
 * accepted but not stored.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Auswahl eines Reports, vom Report (clsPbRS) über PM_AnKrCif 16 zur Auswahlmaske und zurück
	public class fcReportSelektion
	{
		public SalNumber i_nRepKreis = 0;
		public SalString i_sRepWährung = "";
		public WhereBuilder i_sRepWhereBuilder = new WhereBuilder();
		public SalString i_sRepPeriode = "";
		public SalString i_sRepAuswahl = "";
		public SalString i_sRepWhereZusatz = "";
		public SalNumber i_nRepAusgabe = 0;
		public SalString i_sRepFileSelect = "";
		public SalString i_sRepSchlagworte = "";

		// nRepAusgabeMRT, argumente und nOptionen braucht kein Chefinfo-Report
		public void SetVariables(SalNumber nRepKreis, SalString sRepWährung, WhereBuilder whereBuilder, SalString sRepPeriode,
			SalString sRepAuswahl, SalString sRepWhereZusatz, SalNumber nRepAusgabe, SalString sRepFileSelect, SalString sRepSchlagworte,
			SalNumber nRepAusgabeMRT, IApplicationSpecificReportArguments argumente, SalNumber nOptionen)
		{
			i_nRepKreis = nRepKreis;
			i_sRepWährung = sRepWährung;
			// A null builder is replaced by a new one, so this call never leaves the field null.
			i_sRepWhereBuilder = whereBuilder ?? new WhereBuilder();
			i_sRepPeriode = sRepPeriode;
			i_sRepAuswahl = sRepAuswahl;
			i_sRepWhereZusatz = sRepWhereZusatz;
			i_nRepAusgabe = nRepAusgabe;
			i_sRepFileSelect = sRepFileSelect;
			i_sRepSchlagworte = sRepSchlagworte;
		}
	}
}
