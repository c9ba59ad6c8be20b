/*
 * Reads the lines of a liquidity row layout from cif_li_zeilenaufbau with Prepare, Execute and a
 * Fetch loop. After each fetched line, Fetch also loads the element that the line references into
 * i_Element, or clears it. That element reader has its own connection, opened by Connect when this
 * reader opens a new handle, and Disconnect always lets it close its own connection first.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	// Zugriff auf die Zeilen des Liquiditäts-Zeilenaufbaus (cif_li_zeilenaufbau); i_Element ist das Element der Zeile
	public class fcCif_tLiZeilenAufbau
	{
		public SalSqlHandle hSql = SalSqlHandle.Null;
		public SalNumber i_nIndex = 0;
		public SalNumber i_nZeilenRefID = 0;
		public SalString i_sText = "";
		public SalNumber i_nArt = SalNumber.Null;
		public SalNumber i_nElementID = SalNumber.Null;
		public SalBoolean i_bVzUmkehr = false;
		public SalNumber i_nGueltigkeit = SalNumber.Null;
		public SalString i_sDatenbereich = "";
		public SalNumber i_nZahlTag = SalNumber.Null;
		public SalNumber i_nOptionen = 0;
		/// <summary>
		/// Holds the element of the current line. It is refreshed on every Fetch, not read from the
		/// joined query.
		/// </summary>
		public fcCif_tLiElement i_Element = new fcCif_tLiElement();

		private const string Spalten = "SELECT i_index, i_zeilen_refid, c_text, i_art, i_element_id, "
			+ "si_vz_umkehr, si_gueltigkeit, c_datenbereich, si_zahltag, i_optionen";
		private const string Ziele = "\r\nINTO :i_nIndex, :i_nZeilenRefID, :i_sText, :i_nArt, :i_nElementID, "
			+ ":i_bVzUmkehr, :i_nGueltigkeit, :i_sDatenbereich, :i_nZahlTag, :i_nOptionen";
		private bool eigeneVerbindung;

		public SalBoolean Connect()
		{
			if (hSql != null && hSql.IsConnected)
				return true;
			hSql = new SalSqlHandle();
			eigeneVerbindung = hSql.Connect();
			// Success requires both this handle and i_Element's own handle to connect. If hSql is
			// already connected, this returns true before i_Element is connected, and then
			// i_Element.Get connects on its own later.
			return eigeneVerbindung && i_Element.Connect();
		}

		public SalBoolean Disconnect()
		{
			i_Element.Disconnect();
			if (!eigeneVerbindung || hSql == null || !hSql.IsConnected)
				return false;
			eigeneVerbindung = false;
			return hSql.Disconnect();
		}

		public SalBoolean Prepare(SalString sFromWhere)
		{
			if (!Connect())
				return false;
			using (new SqlContext(this))
			{
				// sFromWhere is the trimmed FROM and WHERE part, placed between the ten columns
				// and the ten matching INTO targets.
				return hSql.Prepare(Spalten + "\r\n" + ((string)sFromWhere).Trim() + Ziele);
			}
		}

		public SalBoolean Execute(SalNumber nDummy)
		{
			return hSql != null && hSql.IsConnected && hSql.Execute();
		}

		public SalBoolean Fetch()
		{
			SalNumber fetch = 0;
			if (hSql == null || !hSql.IsConnected || !hSql.FetchNext(ref fetch))
				return false;
			// A line without an element id, or whose element is not found, leaves i_Element empty,
			// yet the line still counts as fetched.
			if (i_nElementID.IsNull || !i_Element.Get(i_Element.hSql, i_nElementID))
				i_Element.Clear();
			return true;
		}
	}
}
