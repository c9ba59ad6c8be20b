/*
 * Collects the local variables of the form's SQL routines in nested holder classes, one class per
 * routine. An instance is handed, together with the form, to a SqlContext, as Fülle_Tabelle does
 * with a fresh MandantenLocals on each call. Every field starts at 0, an empty string, or a Null
 * handle or date. Each instance creates its own list, array and Mandant objects, so no values
 * carry over from one call to the next.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.XSal;
using sal=Pelsaria.PPJ.Runtime;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime.Windows;
namespace Pelsaria.PelsaLin.Chefinfo 
{
public partial class frmFMBZuordnung 
{
	private partial class 
		SqlLocals 
	{
		public partial class CheckMandBereichKontoLocals
		{
			public SalNumber	nFirmNo = 0	;
			public SalNumber	nMasterKonto = 0	;
			public SalNumber	nMasterKennung = 0	;
			public SalNumber	nChildKonto = 0	;
			public SalNumber	nChildKennung = 0	;
			public SalString	sKontoname = ""	;
			public SalDateTime	dFirmaInEuro = SalDateTime.Null	;
			public SalNumber	bAbweichGJ = 0	;
			public SalNumber	nParBereich = 0	;
			/// <summary>
			/// A separate master and child handle lets the routine keep two statements apart; both
			/// start as Null and are not the form's own handle fields.
			/// </summary>
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSqlMaster = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSqlChild = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			/// <summary>
			/// Each instance builds its own fcGlobal_Mandant, so company data read in one call does
			/// not appear in another.
			/// </summary>
			public Pelsaria.PelsaLin.Basis.fcGlobal_Mandant		Mand = new Pelsaria.PelsaLin.Basis.fcGlobal_Mandant		( );
		}

		public partial class CheckMandBereichKontogruppeLocals
		{
			public SalNumber	nFirmNo = 0	;
			public SalNumber	nMasterRefID = 0	;
			public SalNumber	nMasterGruppe = 0	;
			public SalNumber	nMasterKennung = 0	;
			public SalNumber	nChildRefID = 0	;
			public SalNumber	nChildGruppe = 0	;
			public SalNumber	nChildKennung = 0	;
			public SalString	sGruppe = ""	;
			public SalDateTime	dFirmaInEuro = SalDateTime.Null	;
			public SalNumber	bAbweichGJ = 0	;
			public SalNumber	nParBereich = 0	;
			/// <summary>
			/// The same pair of master and child handles as in the account locals, again Null for
			/// every new instance.
			/// </summary>
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSqlMaster = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSqlChild = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public Pelsaria.PelsaLin.Basis.fcGlobal_Mandant		Mand = new Pelsaria.PelsaLin.Basis.fcGlobal_Mandant		( );
		}

		public partial class BuildTreeInsideLocals
		{
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSql = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public SalNumber	nFirmNo = 0	;
			/// <summary>
			/// Created with 500 entries, while naStructure below is created as a 200 by 500
			/// two-dimensional array.
			/// </summary>
			public SalArray<SalNumber> 	baChecked = new SalArray<SalNumber> 	(new int[]{500}	)	;
			public SalNumber	nBereichNo = 0	;
			public SalNumber	nEbene = 0	;
			public SalArray<SalNumber> 	naStructure = new SalArray<SalNumber> 	(new int[]{200,500}	)	;
		}

		public partial class LoadBereichMandantenLocals
		{
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSql = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public SalNumber	nFirma = 0	;
			public SalNumber	bBereich = 0	;
			public SalNumber	bOk = 0	;
			/// <summary>
			/// A new list per instance; the Checked and Tree lists further down are likewise never
			/// shared between calls.
			/// </summary>
			public Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolList		Bereich = new Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolList		( );
			public SalNumber	nParBereich = 0	;
		}

		public partial class LoadMandantenLocals
		{
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSql = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public SalNumber	nFirma = 0	;
			public SalString	sName = ""	;
			public SalNumber	bBereich = 0	;
			public Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolList		Checked = new Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolList		( );
			public SalNumber	nNewParent = 0	;
			public SalNumber	bOk = 0	;
			public Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolStringList		Tree = new Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolStringList		( );
			public SalNumber	nParBereich = 0	;
			public SalNumber	nParParent = 0	;
			public SalNumber	nParEbene = 0	;
		}

		public partial class LoadMandOutlineLocals
		{
			public Pelsaria.PPJ.Runtime.Sql.SalSqlHandle	hSql = Pelsaria.PPJ.Runtime.Sql.SalSqlHandle.Null	;
			public SalNumber	nFirmNo = 0	;
			public SalNumber	bIsBereich = 0	;
			public SalString	sName = ""	;
			public Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolList		Checked = new Pelsaria.PelsaLin.Basis.clsGlobalNumberBoolList		( );
			public SalWindowHandle	hNewParent = SalWindowHandle.Null	;
			public SalNumber	nBereich = 0	;
			public SalWindowHandle	hParent = SalWindowHandle.Null	;
			public SalNumber	nEbene = 0	;
		}

		public partial class FillArrayLocals
		{
			public SalNumber	nFirma = 0	;
			public SalNumber	bBereich = 0	;
			public SalNumber	nParBereich = 0	;
		}

		public partial class MandantenLocals
		{
			/// <summary>
			/// Receives each fetched row in Fülle_Tabelle. Before the row is copied into a new
			/// object, a null nBereich is set to 0, and afterwards the object is cleared for the
			/// next fetch.
			/// </summary>
			public Pelsaria.PelsaLin.General.fcFiCif_KopfMandant		mandant = new Pelsaria.PelsaLin.General.fcFiCif_KopfMandant		( );
			public SalString	untermandant = ""	;
			public SalNumber	bbereich = 0	;
			public SalNumber	nbereich_über = 0	;
			public SalNumber	nmand = 0	;
			public SalNumber	nbereichid = 0	;
			public SalNumber	nbmand = 0	;
			public SalNumber	nbereichno = 0	;
			/// <summary>
			/// Starts as SalDateTime.Null, the no-date value, not a real date.
			/// </summary>
			public SalDateTime	dtStart = SalDateTime.Null	;
		}

	}
}
}
