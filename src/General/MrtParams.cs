using System.Collections.Generic;
using System.Data;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>What General.Int.MrtReport shows: the report's tables, its header texts, the template and output kind, its actions.</summary>
	public class MrtParams
	{
		/// <summary>The window the report belongs to (the MDI window; its actions go there).</summary>
		public SalWindowHandle parent = SalWindowHandle.Null;
		/// <summary>The report's data sources; each table's name is the template's data source name.</summary>
		public List<DataTable> dataList = new List<DataTable>();
		public SalString titel = "";
		public SalString zeitraum = "";
		public SalString auswahl = "";
		/// <summary>The template (.mrt).</summary>
		public SalString reportFile = "";
		/// <summary>1 printer, 2 screen, 8 archive (the preview shows all of them).</summary>
		public SalNumber ausgabeArt = 0;
		/// <summary>Document type of an archive print (0: none).</summary>
		public SalNumber dms = 0;
		/// <summary>The Auswertungskreis the report is for (Null: the firm's standard circles).</summary>
		public SalNumber auswertungskreis = SalNumber.Null;
		public List<MrtAktion> mrtAktionList = new List<MrtAktion>();
		public List<MrtSpalte> mrtAusgeblendeteSpaltenList = new List<MrtSpalte>();
		public List<MrtHeaderEintrag> mrtHeaderEintragList = new List<MrtHeaderEintrag>();
	}
}
