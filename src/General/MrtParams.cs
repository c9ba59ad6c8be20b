/*
 * Bundles what one report run needs: parent window, data tables, texts, output kind, actions,
 * hidden columns and header texts. Lists start empty, strings empty and numbers 0, so a caller
 * sets only what it uses; auswertungskreis alone starts as SalNumber.Null.
 */
using System.Collections.Generic;
using System.Data;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class MrtParams
	{
		public SalWindowHandle parent = SalWindowHandle.Null;
		// der Name jeder Tabelle ist der Name der Datenquelle in der Vorlage
		public List<DataTable> dataList = new List<DataTable>();
		public SalString titel = "";
		public SalString zeitraum = "";
		public SalString auswahl = "";
		public SalString reportFile = "";
		public SalNumber ausgabeArt = 0;
		public SalNumber dms = 0;
		public SalNumber auswertungskreis = SalNumber.Null;
		public List<MrtAktion> mrtAktionList = new List<MrtAktion>();
		public List<MrtSpalte> mrtAusgeblendeteSpaltenList = new List<MrtSpalte>();
		public List<MrtHeaderEintrag> mrtHeaderEintragList = new List<MrtHeaderEintrag>();
	}
}
