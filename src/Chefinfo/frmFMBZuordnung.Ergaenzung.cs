/*
 * Declares the controls of frmFMBZuordnung and a Sql.User property that reads the user name from
 * the database connection string. It also provides small static helpers that wrap a typeless NULL
 * and the SAL comparisons, negation and int conversion as functions.
 */
using System.Data.Common;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Teile von frmFMBZuordnung, die keine gebaute Datei enthält: die Steuerelemente (deklariert in der
	// ausgelassenen älteren Designer-Datei), SqlUser und die SAL-Operatoren, die der Code als Funktionen aufruft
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
		private static class Sql
		{
			/// <summary>
			/// Parses the connection string and returns the value of the first user key that is
			/// present and not null, trying the names in the listed order. A null connection string
			/// is parsed as empty, and with no user key the result is SalString.Null.
			/// </summary>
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
		// SALs NULL ohne Typ
		private struct SalNullWert
		{
			/// <summary>
			/// Converts to the null value of either SAL type, so one Null can be used wherever a
			/// SalNumber or a SalString is expected.
			/// </summary>
			public static implicit operator SalNumber(SalNullWert n) => SalNumber.Null;
			public static implicit operator SalString(SalNullWert n) => SalString.Null;
		}

		/// <summary>
		/// Every read yields the same default struct; only its conversions matter.
		/// </summary>
		private static SalNullWert Null => default(SalNullWert);

		/// <summary>
		/// The comparisons and negations delegate to the operators of the SAL types and return
		/// plain bool for use in C# conditions.
		/// </summary>
		private static bool eq(SalNumber a, SalNumber b) => a == b;
		private static bool eq(SalString a, SalString b) => a == b;

		private static bool Not(SalNumber n) => !n;
		private static bool Not(SalBoolean b) => !b;
		private static bool Not(bool b) => !b;

		private static bool GE(SalNumber a, SalNumber b) => a >= b;
		private static bool LT(SalNumber a, SalNumber b) => a < b;
		private static bool GT(SalNumber a, SalNumber b) => a > b;

		/// <summary>
		/// Explicit conversion of a SalNumber to int.
		/// </summary>
		private static int GetInt(SalNumber n) => (int)n;
		#endregion
	}
}
