using System.Data.Common;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// Parts of frmFMBZuordnung that no built file holds: the control fields (declared in the left-out older designer
	/// file src/01_Anwendung/01_Fenster/M001_FVe_FMBZuordnung.Designer.cs, created by InitializeComponent in
	/// src/Chefinfo/GEN/frmFMBZuordnung.designer.cs) and the SAL operators src/Chefinfo1/frmFMBZuordnung.cs calls
	/// as functions (eq, Not, GE, LT, GT, GetInt, Null), and SAL's SqlUser as src/frmFMBZuordnung.cs and
	/// src/_55/Chefinfo/0-HA/frmFMBZuordnung.cs name it (Sql.User), which the runtime stand-in does not provide.
	/// </summary>
	public partial class frmFMBZuordnung
	{
		#region Controls
		private System.ComponentModel.IContainer components = null;
		protected Pelsaria.PelsaLin.Basis.clsGlobalFrame frame1;
		protected Pelsaria.PelsaLin.Basis.clsGlobalLabel label1;
		public SalComboBox cmbBereich;
		public Pelsaria.PelsaLin.Basis.clsGlobalAnzString dfBereichInfo;
		protected Pelsaria.PelsaLin.Basis.clsGlobalLabel label2;
		public Pelsaria.PelsaLin.Basis.clsGlobalPBFlat pbSelection;
		public Pelsaria.PelsaLin.Basis.clsGlobalPBFlat pbClearSelection;
		public Pelsaria.PelsaLin.Basis.clsGlobalMultiList lbMandanten;
		public SalPushbutton pbAdd;
		protected Pelsaria.PelsaLin.Basis.clsGlobalLabel label3;
		public Pelsaria.PelsaLin.Basis.clsGlobalMultiList lbMBereiche;
		public SalPushbutton pbAddBereich;
		protected Pelsaria.PelsaLin.Basis.clsGlobalLabel label4;
		public Pelsaria.PelsaLin.General.clsTreeViewListBoxExt lbMandantenImBereich;
		public SalPushbutton pbRemove;
		public Pelsaria.PelsaLin.Basis.clsGlobalPushbutton pbCheckIt;
		public Pelsaria.PelsaLin.Basis.clsGlobalPbSpeichern pbSave;
		public Pelsaria.PelsaLin.Basis.clsGlobalPbFrmEsc pbEsc;
		public tblMandanten_TableWindow tblMandanten_ausgewählt;
		public tblMandanten_TableWindow tblMandanten_verfügbar;
		public tblMandanten_TableWindow tblBereiche_verfügbar;
		public SalPushbutton pbF8;
		public SalPushbutton pbF9;
		#endregion

		#region SqlUser
		/// <summary>SAL's Sql system variables as the converted code names them.</summary>
		private static class Sql
		{
			/// <summary>SqlUser: the user name the database connection signs in with.</summary>
			public static SalString User
			{
				get
				{
					DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
					cs.ConnectionString = Pelsaria.PPJ.Runtime.Sql.SqlDatabase.ConnectionString ?? "";
					foreach (string key in new[] { "Username", "User ID", "User Name", "UserName", "User" })
					{
						object v;
						if (cs.TryGetValue(key, out v) && v != null)
							return v.ToString();
					}
					return SalString.Null;
				}
			}
		}
		#endregion

		#region SAL operators as functions
		/// <summary>SAL's untyped NULL: becomes NUMBER_Null, STRING_Null or DATETIME_Null where it is used.</summary>
		private struct SalNullWert
		{
			public static implicit operator SalNumber(SalNullWert n) => SalNumber.Null;
			public static implicit operator SalString(SalNullWert n) => SalString.Null;
			public static implicit operator SalDateTime(SalNullWert n) => SalDateTime.Null;
		}

		private static SalNullWert Null => default(SalNullWert);

		/// <summary>SAL "=": NULL equals NULL.</summary>
		private static bool eq(SalNumber a, SalNumber b) => a == b;
		private static bool eq(SalString a, SalString b) => a == b;

		/// <summary>SAL "NOT": NULL and 0 are FALSE.</summary>
		private static bool Not(SalNumber n) => !n;
		private static bool Not(SalBoolean b) => !b;
		private static bool Not(bool b) => !b;

		private static bool GE(SalNumber a, SalNumber b) => a >= b;
		private static bool LT(SalNumber a, SalNumber b) => a < b;
		private static bool GT(SalNumber a, SalNumber b) => a > b;

		/// <summary>A number as an index.</summary>
		private static int GetInt(SalNumber n) => (int)n;
		#endregion
	}
}
