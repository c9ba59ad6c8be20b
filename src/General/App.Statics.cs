/*
 * Static fields that each hold one instance of a table or window class, so any code reaches it as
 * App.Statics.<name>; each is null until something assigns it.
 */
namespace Pelsaria.PelsaLin.General
{
	public static partial class App
	{
		public static partial class Statics
		{
			public static tblKArten tblKArten;
			public static tblKStellen tblKStellen;
			public static tblFiKont_Sachkonto tblFiKont_Sachkonto;
			public static tblKontogruppen tblKontogruppen;
			public static tblVEinzelspalte tblVEinzelspalte;
			public static wndVariabelPer wndVariabelPer;
			public static wndADatDatumPer wndADatDatumPer;
			public static wndPerPeriode wndPerPeriode;
			public static wndSteuer wndSteuer;
			public static wndZeitraum wndZeitraum;
		}
	}
}
