/*
 * Shows and edits the report line layouts stored in cif_auswertung as a table window, one row per
 * layout, filtered to the current firm and, when gbOhneFibu is 2, also to firm 0. The create
 * handler sets the table name, the firm filter and the window registration before the base class
 * runs. The fetch handlers then derive the checkbox and combo cells and flag whether any layout
 * number is below 10000. If such a row is loaded, Offset adds 10000 to those numbers in this table
 * and in fibu_aufbau, and the window closes itself. Copying a layout inserts a new row through
 * PM_Edit and row validation, then duplicates its fibu_aufbau lines under the new number; PM_Enter
 * deletes the fibu_aufbau lines of the rows matched by flag 32. State is shared through the global
 * Var.Statics SQL handles and string, and through base-class fields such as isTableName and inRow.
 */
using System;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Enums = Pelsaria.PelsaLin.Basis.Enums;
using Var = Pelsaria.PelsaLin.Basis.Var;

#region '//---> Constants <---

#endregion


#region '//---> Private Variable <---

#endregion




namespace Pelsaria.PelsaLin.Chefinfo

{

	public partial class tblVAuswertung : Pelsaria.PelsaLin.Basis.clsGlobalTblVerwaltung, Pelsaria.PelsaLin.Basis.IContextmenu
	{

#region //---> Variable <---

		/// <summary>
		/// Window that opened this table. PM_Ciao replaces it when it carries a handle, and it
		/// receives PM_Refresh when this window closes.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalWindowHandle hPar_WndAufrufer;

		private System.ComponentModel.IContainer components;
		public Pelsaria.PelsaLin.Basis.clsGlobalAktion dfsAktion;
		public Pelsaria.PelsaLin.Basis.clsGlobalPBFlatKopieren pbKopieren;
		public Pelsaria.PelsaLin.Basis.clsGlobalPBFlat pbCopy;
		/// <summary>
		/// Alias of the column cnUnterNr, assigned in InitializeComponentEx; its SQL column is
		/// i_bezug.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsColSpr cnBezug;
		/// <summary>
		/// Alias of the column cnZusatz, assigned in InitializeComponentEx; it holds the
		/// i_firm_refid of each row.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsColSpr cnFirmRefID;
		/// <summary>
		/// Checkbox set to 1 on fetch when the row's firm id is 0; it is hidden unless gbOhneFibu
		/// is 2.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsColSpr cbFirmRefID;
		public Pelsaria.PelsaLin.Basis.clsColSpr csBeschreibung;
		/// <summary>
		/// Combo whose selected index mirrors cnPrüf both ways: fetch copies cnPrüf into the list,
		/// and editing copies the index back.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsColSpr csPrüfen;
		/// <summary>
		/// Hidden numeric column bound to si_pruef. Its value is the list index of csPrüfen, so 4
		/// selects the fifth entry, the GuV class string.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsColSpr cnPrüf;

		#region  IContextmenu members 
		/// <summary>
		/// Cut, copy and paste are always reported as unavailable for this window's context menu.
		/// </summary>
		public bool CutEnabled { get { return false; } }
		public bool CopyEnabled { get { return false; } }
		public bool PasteEnabled { get { return false; } }
		#endregion

		/// <summary>
		/// Set to 1 by the fetch handler when any loaded layout number is below 10000. While it is
		/// set, the copy-from button stays disabled, and create completion runs Offset and then
		/// closes the window.
		/// </summary>
		public SalNumber bOffset = (SalNumber)0;
		/// <summary>
		/// Number for the next new row, either read from the table maximum or incremented in
		/// PM_Edit.
		/// </summary>
		public SalNumber nMaxRefID = (SalNumber)0;
		public SalNumber nWert = (SalNumber)0;
		public SalString sWert = (SalString)"";
		/// <summary>
		/// Firm, number and name of the layout being copied. They are captured before the table is
		/// refreshed so the copy SQL can still use them after the current row changes.
		/// </summary>
		public SalNumber nCopyFirma = (SalNumber)0;
		public SalNumber nCopyID = (SalNumber)0;
		public SalString sCopyName = (SalString)"";


#endregion

#region //---> Form Wizard <--- 
		/// <summary>
		/// Registers itself as the App.Statics instance before building controls.
		/// InitializeComponentEx must follow InitializeComponent because it aliases columns created
		/// there.
		/// </summary>
		public tblVAuswertung( Pelsaria.PPJ.Runtime.SalWindowHandle hPar_WndAufrufer)
		{
			App.Statics.tblVAuswertung =  this;
			this.hPar_WndAufrufer = hPar_WndAufrufer;
			InitializeComponent();
			InitializeComponentEx();
		}
		/// <summary>
		/// Constructs the window and shows it non-modally over owner.
		/// </summary>
		public static tblVAuswertung CreateWindow(System.Windows.Forms.Control owner
    	, Pelsaria.PPJ.Runtime.SalWindowHandle hPar_WndAufrufer)
		{
			var wnd = new tblVAuswertung(hPar_WndAufrufer
    			);
			wnd.Show(owner);
			return wnd;
		}
    
		/// <summary>
		/// Maps a runtime window handle back to an instance of this class through the runtime
		/// lookup.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static tblVAuswertung FromHandle(SalWindowHandle handle)
		{
			return (tblVAuswertung)SalWindow.FromHandle(handle, typeof(tblVAuswertung));
		}
#endregion

#region //---> Open - Functions <---

		//< <DFS=79AA6D1BC3BDCE8B68CF569F22C27AD2AESVurBecQ13i7k2tRjDyEECqV4Oy11DZPRCD
		//> >DFS<
		public SalNumber Offset()
		{
			// Moves every layout with i_auswert_refid below 10000 up by 10000, in this table and
			// in fibu_aufbau, and commits once at the end. It returns 1 on success, or 0 after a
			// cancel message at the first failing step. Example: firm 3, number 5 becomes number
			// 10005 in both tables.
			var Locals = new SqlLocals.OffsetLocals();
			using (new SalContext(this, Locals))
			{
				// The INTO clause binds each fetched row into Locals.nFirmRefID and Locals.nRefID,
				// which the SalContext above makes visible to the SQL layer.
				Var.Statics.gsSqlString = (SalString)(		//< <SQL=84E17A4EC0388FF1FB3367EA06A00919F8V4Uot9JBJOXU1upk62KkS1wxPTNO0HIsF6XNMNwvpLXMkci9mKDSEGkQqYhP4m5sjX9Oa6cH1Ybidmoex0Zso9HCjIAn>
					"SELECT i_firm_refid, i_auswert_refid\r\n" +
					"FROM " + this.isTableName + "\r\n" +
					"WHERE i_auswert_refid < 10000\r\n" +
					"INTO :nFirmRefID, :nRefID"
					//> >SQL<
				);
				// If the select cannot run, nothing has been changed yet; the message names the
				// table.
				if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString))
				{
					Basis.Int.MessageCancel(
						Basis.Int.NLSStrReplaceX(
							Basis.Int.NLSTranslate(		//< <STR=43DD2C310C31B49627B1F1809497472AkQh1p5tB9iS4gWRHfnz3G0A042ipWxhUVGR9hInOomc64c6XWQPJmKqkiDy2czJUG6e7SF6EPajEXkdIGMJEo52sFxKVxiWiI760PtawLL1RJaLUl0ZIt>
								"Die Auswertungen können nicht an den CIF-Offset angepasst werden (##1)."
								//> >STR<
							),
							this.isTableName
						)
					);
					return (SalNumber)0;
				}
				// Updates go through ghSqlGlobal while ghSqlFind still holds the result set being
				// fetched.
				while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
				{
					Var.Statics.gsSqlString = (SalString)(		//< <SQL=7F8D201566CE032225E73A9AEBECB8909JMc6WEdGVVju8igiY7BOn5uLlEXd1WjYzA0GvfR5dqab23ezj5dmfVovUa7MVUeoQIABWTnHaSIn6p4grT2bW1eM8x48Wa>
						"UPDATE " + this.isTableName + "\r\n" +
						"SET i_auswert_refid = " + (10000 + Locals.nRefID).ToString(0) + "\r\n" +
						"WHERE i_firm_refid = " + Locals.nFirmRefID.ToString(0) + " \r\n" +
						"AND i_auswert_refid = " + Locals.nRefID.ToString(0)
						//> >SQL<
					);
					if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
					{
						Basis.Int.MessageCancel(
							Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(		//< <STR=00077E50BA338CDAE62B659B1A071AAfvnXx4U091bnre5dJJJ6r5wJPP9hUApHBODXsUOeZLfdr0FF0KpIdhtH4ctRsL42dsSJC7EQTjMXg9qgEGgonaSV9qmnpJ4mDA311XX6yCOu1NPl8a1bOMMM>
								"Die Auswertungen können nicht an den CIF-Offset angepasst werden (##1)."
								//> >STR<
							), this.isTableName)
						);
						return (SalNumber)0;
					}

					// fibu_aufbau keys its lines by i_firmid and si_aufbauid, so it is renumbered
					// with the same firm and numbers to keep its lines attached to the renumbered
					// layout.
					Var.Statics.gsSqlString = (SalString)(		//< <SQL=CCB527ACBDBDCB6C61D0B35B198C5A05VU4m4cfPFWoT0JRMC71InNzLjGvv3ZuPnOs6bIstaI8GCWGYAswz8zCBlsBkeMSkiwHm492bI30QbOcuxIVUmFF7hLH1P>
						"UPDATE fibu_aufbau\r\n" +
						"SET si_aufbauid = " + (10000 + Locals.nRefID).ToString(0) + "\r\n" +
						"WHERE i_firmid = " + Locals.nFirmRefID.ToString(0) + "\r\n" +
						"AND si_aufbauid = " + Locals.nRefID.ToString(0)
						//> >SQL<
					);
					if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
					{
						Basis.Int.MessageCancel(
							Basis.Int.NLSStrReplaceX(
								Basis.Int.NLSTranslate(		//< <STR=2DD164C633194E24446D87C49B3F17ED4With6pYzRoKsf9vhVvQ4IL3Xnrw!757GIwnTK44O7O45LHJsEGtDnopOQZ7RBsitMha5W1nk9vcWSR9xB95kmVzA1gjcRyD8RdKx4Su90ne2nVxwcaJOjkGma0luoVzo>
									"Die Auswertungen können nicht an den CIF-Offset angepasst werden (##1)."
									//> >STR<
								),
								"fibu_aufbau"
							)
						);
						return (SalNumber)0;
					}
					//< <HDL=XbkX48wP+8FagAKDBLJIVE5vHpj1Q0wpR3m1SsK9to2i/NP85WuNHMOQASnBrlBnfEiLcFuv52dZFgm30ZJykhN2xlPv4vxM1VspwtsQX6OZwkm2vOPqPWj0Rl6RpMQgA1DI2n2lIN3N2YjzMba0IVjXEDhjThcT>
					//> >HDL<
				}
				// Passes a handler that returns false to the commit; only the commit's result
				// decides whether the message below is shown.
				WhenSqlErrorHandler handler = (hSql) => false;
				if (!Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal, handler))
				{
					Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(		//< <STR=575C7B56B1410791207EE1BEE268E1D9Fri4H7QFjUXcuyIWyUo25Cwofp!3HfooY9SU6mTiuejeN8E3pvJKzjbncw2gmZd5NAznf6uLIfHbmkDdh4EiughrgZTcP1V8nX8E13JhUAM6TqmAHDp9POnOpB2feC>
							"Die Auswertungen können nicht an den CIF-Offset angepasst werden (##1)."
							//> >STR<
						), "Commit")
						);
					return (SalNumber)0;
				}
				//< <HDL=N6goXPHpTOwVEDKlHcH89iYNBriIuyP/vFNOqeMkoU2BjoD58TqAoo2UrQy82tiFgcqRW3g5A5B0rNToiOXvSa6XFnbieS/7O247bHN4NUUWwDB2bPFi13vSrvm20FELM0D8k5sHLOe14YM7Qo9r+g==>
				//> >HDL<
				return (SalNumber)1;
			}
		}
		//> <DFS>

#endregion

#region //---> Form Event Actions <---

		private void tblVAuswertung_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Routes each window message to its handler; messages not listed here are not handled
			// by this method.
			switch (e.ActionType)
			{
				case WindowActions.UMSG_Create:
					tblVAuswertung_OnUMSG_Create(sender, e);
					break;
				case WindowActions.SAM_CreateComplete:
					tblVAuswertung_OnSAM_CreateComplete(sender, e);
					break;
				case WindowActions.PM_Ciao:
					tblVAuswertung_OnPM_Ciao(sender, e);
					break;
				case WindowActions.SAM_Close:
					tblVAuswertung_OnSAM_Close(sender, e);
					break;
				case WindowActions.UMSG_Destroy:
					tblVAuswertung_OnUMSG_Destroy(sender, e);
					break;
				case WindowActions.PM_Populate:
					tblVAuswertung_OnPM_Populate(sender, e);
					break;
				case WindowActions.SAM_FetchRowDone:
					tblVAuswertung_OnSAM_FetchRowDone(sender, e);
					break;
				case WindowActions.SAM_FetchDone:
					tblVAuswertung_OnSAM_FetchDone(sender, e);
					break;
				case WindowActions.SAM_RowHeaderDoubleClick:
					tblVAuswertung_OnSAM_RowHeaderDoubleClick(sender, e);
					break;
				case WindowActions.SAM_DoubleClick:
					tblVAuswertung_OnSAM_DoubleClick(sender, e);
					break;
				case WindowActions.PM_Edit:
					tblVAuswertung_OnPM_Edit(sender, e);
					break;
				case WindowActions.SAM_EndCellTab:
					tblVAuswertung_OnSAM_EndCellTab(sender, e);
					break;
				case WindowActions.SAM_RowValidate:
					tblVAuswertung_OnSAM_RowValidate(sender, e);
					break;
				case WindowActions.PM_Enter:
					tblVAuswertung_OnPM_Enter(sender, e);
					break;
			}
		}

		//< @DFS=CFC7305E548DF002966CC1E58FE5557AFE37B8B6283A69DE3AA2F8129E4EBB8688CF569F22C27AD2AESVurBecQ13i7k2tRjDyEECqV4Oy11DZPRCD
		//< <HDL=q6yd2Hs0GFijwXnoHGzCwJjgX85odI26tHeDeBgYOTyIoiqqk6bSlXUar7a2stILkwK2IsYqMpna0GNlj+dgBqWOhn1rNIa1sfnnF+YDsCYNK9V6d207MKzo1PR7WsXOo6l8v21V/uwBAdB5cnLWyv6ldrZ/oFLS>
		private void tblVAuswertung_OnUMSG_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Hint text shown in the toolbar field, describing how to create or pick a layout.
			this.dfsAktion.Text = (string)Basis.Int.NLSTranslate(		//< <STR=856F94582AC455CBE1E21781EC042756kUU1yINmC6vbl7b5KXj23dgYhcRA8QQBrnX0MpBzVCAQ>
							"Hier können Sie einen Zeilenaufbau neu anlegen\r\n" +
							"oder mit einem Doppelklick auf den Zeilenkopf bzw. mit der F2-Taste für die Bearbeitung auswählen." +
							""
							//> >STR<
				);

			ihWndAufrufer = hPar_WndAufrufer;
			// These base-class settings are assigned before the message is forwarded at the end,
			// so the base handling already sees the table, firm column and filter.
			isTableName = (SalString)"cif_auswertung";
			isFirmSpalte = (SalString)"i_firm_refid";
			// With gbOhneFibu equal to 2 the filter also admits firm 0 rows. For gsFirmRefID "7"
			// it reads (i_firm_refid = 0 OR i_firm_refid = 7); otherwise it is just i_firm_refid =
			// 7.
			if (Var.Statics.gbOhneFibu == 2)
			{
				isWhereFirmRefID = (SalString)(		//< <SQL=33FEC8AE2CCEB88C140E887BA9E62BBD3Gdcx!3HnQsCt5E9349GuMkPix20X9F4HAaJlO8RwAhIVm3ePkQ79avheAHHH!R!2VCB7wSTMQvHZF1wDOO0MNEWFvFtxU88iuB>
					"(i_firm_refid = 0 OR i_firm_refid = " + Var.Statics.gsFirmRefID + ")"
					//> >SQL<
				);
			}
			else
			{
				isWhereFirmRefID = (SalString)(		//< <SQL=DE82758A43C2340BB94DD45979106A6BCT96G7T9v3fC4rDGZDSii7nAOoCsOra02YW9Ngu7PksIf1WlqbBID0!o6guZ7seRcCQ48zQj3yaBRLCiZ3XKDWt3cqFTrCbokO8Qzs0PkhqdS!Lm354aa>
					"i_firm_refid = " + Var.Statics.gsFirmRefID
					//> >SQL<
				);
			}
			isIniSection = (SalString)"Chefinfo";
			// Window id 1 in CiFenster supplies the ini entry and the rights, and Create registers
			// this window together with its caller; UMSG_Destroy releases the same id.
			isIniEintrag = Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Name((SalNumber)1, (SalNumber)0);
			isHilfedatei = (SalString)fcGlobal_NetHelp.GetHilfePfad((SalNumber)1037);
			inHilfeNr = (SalNumber)Enums.Hilfe_Cif.tblVAuswertung;
			inRechteArt = Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Recht((SalNumber)1);
			Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Create((SalNumber)1, (SalWindowHandle)this, ihWndAufrufer);

			// Cleared here so only rows fetched during this window's life can request the offset.
			bOffset = (SalNumber)0;
			alsMRT = true;

			Sal.SendClassMessage(WindowActions.UMSG_Create, Sys.wParam, Sys.lParam);
		//> >HDL<
		}

		//< <HDL=XX7kmMcZVq4QKF6yEpl2VcjrscCMpw+kgi65ca5LWoV+vbB7u+zQsgYob/Ed9V/WE09PpUFeGr9WXLJrGRBqo7z9ykq9pRXRpnqDViu0wpFovG9feLdkvQt7Ni8Py/KixwikNQ0CYcavq1lQW/BEbOE=>
		private void tblVAuswertung_OnSAM_CreateComplete(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Base handling runs first; bOffset is only checked afterwards because it is set while
			// rows are fetched.
			Sal.SendClassMessage(WindowActions.SAM_CreateComplete, Sys.wParam, Sys.lParam);

			// When a layout number below 10000 was loaded, the numbers are renumbered. The success
			// text asks the user to reopen the dialog.
			if ((SalBoolean)bOffset)		//< <DFS=79AA6D1BC3BDCE8B68CF569F22C27AD2AESVurBecQ13i7k2tRjDyEECqV4Oy11DZPRCDajjpeD4/ZmTdDWIIYv!901Mbe4byJBS4E3Dt9RGddL8PftYQSsMFIkwRfOXCbI4BaC4ErPDN6EyuQGPDpmkWDcdVs=>
			{
				if (this.Offset())
				{
					Basis.Int.MessageInfo(Basis.Int.NLSTranslate(		//< <STR=B4DE1502E418525B7E5BB87C238E76AfSs7xSsDutyrpWXUU9kGDva0ZalXpVMHQSMvHh8jyBvPnCkbR0P34gEAUJufkZ5WZMXayWNfhVxlt58uqhOYq3ZBYEzK33SkUh5iv2VNFVUIg7Ws1Fnbnlgs5k1>
						"Die Zeilenaufbauten wurden erfolgreich an den CIF-Offset angepasst.\r\n" +
						"Bitte rufen Sie den Dialog erneut auf."
						//> >STR<
					));
				}
				// The window closes through pbEsc whether or not Offset succeeded.
				this.pbEsc.SendMessage(WindowActions.SAM_Click, (SalNumber)0, (SalNumber)0);
			}

		}

		//< <HDL=d289QJY0iw19SXCXzJ1RAndFcy9WKiryEue7QAkDxsFTLwXi8jM9tW3lvb/sWaeJVOJ2TPG794K1fuM4DBGfbuIKJmCszpkrSAXjDWoHEjhS4noMehSe0QNe0s6jkUqOJLxs/wOlJHXPLXNwIrgQ4EGpTuVChlNZ>
		private void tblVAuswertung_OnPM_Ciao(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// A nonzero lParam carries a new caller handle, which replaces the one notified on
			// close.
			if (Sys.lParam)		//< <SEQ=tblVAuswertung.kr_Ciao>
			{
				this.hPar_WndAufrufer = Sys.lParam.ToWindowHandle();
			}
		//> >HDL<
		}

		//< <HDL=QbP3f0WLzKtA9MPhDXturIpozv6wERnhFHKfgzTa2APsSCv0yZXMf3ReusxJ9pXrRDcsGTZ5g1HZYeNYqUXGoK2FYQGALRWscCpUOsnZ/XyvsZgv2JU6uY9U6lGT26vG4TDQljQkQClUpraljBIEmOox>
		private void tblVAuswertung_OnSAM_Close(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// After the base close handling, the caller gets PM_Refresh with the same wParam and
			// lParam. A row-header double click passes the firm id and layout number this way.
			Sal.SendClassMessage(WindowActions.SAM_Close, Sys.wParam, Sys.lParam);

			this.hPar_WndAufrufer.SendMessage(WindowActions.PM_Refresh, Sys.wParam, Sys.lParam);		//< <AKT=5>
		//> >HDL<
		}

		//< <HDL=GaU4FlliW5UIVVywWamgdCdiFp2e3YD4B6WklN+bMExAat6xX2DVVv7WiU1MmIlBBaMw7Dii3rn8z+c8c0Dl3UvA7uhR99pu9yxcZnCaRASWe/wJ7Z6lu3Sen+RC6XqB7vhQ1hFm7Ngr8xfD7xmM18Ukz1glunpxaisC0oNnfbC8=>
		private void tblVAuswertung_OnUMSG_Destroy(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.SendClassMessage(WindowActions.UMSG_Destroy, Sys.wParam, Sys.lParam);

			// Releases window id 1, registered in UMSG_Create.
			Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Destroy((SalNumber)1);	//< <CIF Id="1" Aufrufmodus="Normal">
		//> >HDL<
		}

		//< <HDL=2qwB0/FNSMO8B8h3tAHPv/NoxjWGqhKyiOwttAtIPwx6t3wY0jef4D/fCwAh3aN8Jff3nX0GbCL/YKz/TnOAfMTxri8rFgJaMynSifTwRQkojfPOt0JMahhVvIX8v5g8ohRq5vir4Hd57pvnRZ9EWKeFeqh/JU5ll09OHPS06Go=>
		private void tblVAuswertung_OnPM_Populate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Sort mode 4 orders by layout number; any other mode orders by name.
			if (this.dfnSortierung.Number == 4)
			{
				this.isOrder = (SalString)"" +
						"\r\n" +
						"ORDER BY i_auswert_refid";
			}
			else
			{
				this.isOrder = (SalString)"" +
						"\r\n" +
						"ORDER BY c_name";
			}

			// The copy-from button is disabled while rows load. SAM_FetchDone is posted rather
			// than sent, so the re-enable check runs after the current message processing,
			// including a following Populate call.
			this.pbCopy.DisableWindow();

			this.PostMessage(WindowActions.SAM_FetchDone, (SalNumber)0, (SalNumber)0);
		//> >HDL<
		}

		//< <HDL=pDwmVKNSXJ5wcGSP6p5las8XI4PIQviTrttaAy1BJE3ZKAtHsgwLM7rigvPR1/6+JkQso1N/lwVxlXXdn2ktJotJJAjESVYunPVh1Ny1S9xFQ+uX9bIItrpaVTmimBUV7/s74/XFf9v0ILg9l6G6WKI7o2TC0r2S>
		private void tblVAuswertung_OnSAM_FetchRowDone(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.SendClassMessage(WindowActions.SAM_FetchRowDone, Sys.wParam, Sys.lParam);

			// When the designer option is set, the number cell is coloured using that option's
			// value.
			if (Var.Statics.GlobalOption.GetNumber((SalNumber)Enums.SOT.GlobalDesigner))
			{
				this.cnNr.SetWindowColor((SalNumber)100, Var.Statics.GlobalOption.GetNumber((SalNumber)Enums.SOT.GlobalDesigner));
			}
			// Firm id 0 shows as checked; any other firm shows as unchecked.
			this.cbFirmRefID.Number = this.cnFirmRefID.Number == 0 ? 1 : 0;
			// Selects the combo entry whose index equals the stored si_pruef value.
			this.csPrüfen.SetListSelectedIndex(this.cnPrüf.Number);
			// One row below 10000 is enough to request the offset for the whole table.
			if (this.cnNr.Number < 10000)
			{
				bOffset = (SalNumber)1;
			}
		//> >HDL<
		}

		//< <HDL=zPfIk9kGZMGaeO5MdEgg4R0FL2fns0K0w/YONMuMIplszl5Y9NZ+Nj0NSW+V0gM8WYNc+7P9FP0FvrMx3EKUc5EDEPAJNnLFj6SsS+JdNy11e0o9HckILM3ktmN1tJgmdY3jzS43K7cttWF+SGKu4Bh/cNKc0vau>
		private void tblVAuswertung_OnSAM_FetchDone(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
	    
			// The copy-from button is enabled only when rows were loaded and no offset is pending.
			if (this.dfnRowCount.Number && !bOffset)		    //< <DFS=C95B8B8BE4F6579528BF91D50E2B3DB4oxe8SQCVevZFcERcthXQrOxB7fPZe2d!cbUO1HR9vqXhuXa!k3SKIdQmo52aB1H32yF6cVffYXhS7E/UsLRkM61x2Gl9o7TBd9o=>
			{
				pbCopy.EnableWindow();
			}
		//> >HDL<
		}

		//< <HDL=l3wm5RSApVWnVWbiMUwZH9DqCRUawT65mbGekEp8T4g7YGYVy/xBbF8x/eWpWq/wmibDqpAQAU/ZVKDjyT3kMhKI9zjIa6bdollJCx6PqIcqLd3+Q0NfYfLnQThsbBcOo1dsYpShCDb8UXtLN6QFcCAlfBC4ECay>
		private void tblVAuswertung_OnSAM_RowHeaderDoubleClick(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// With at least one row, closes the window and hands the current row's firm id and
			// layout number to SAM_Close, which forwards them to the caller.
			if (this.dfnRowCount.Number)		//< <DFS=C95B8B8BE4F6579528BF91D50E2B3DB49Wl!ZmIl2nYitCNPp2v!7FqDABdNUhIXLs6kwoqgzrUz5k!PwqIS553qMYrnfuuPYOB5rHJdSTBVDlOek8T1nebFggoz2SIx8QhKuk=>
			{
				this.SendMessage(WindowActions.SAM_Close, this.cnFirmRefID.Number, this.cnNr.Number);		//< <AKT=7>
			}
		//> >HDL<
		}

		//< <HDL=wYs0zHnpIUzZARRYxsRZGskuHjGDulCNnqq9Gn7hLEAdBwLADfrpPFyS1DGcyynKIzFINBOHQCaPKqJnn1fvhgugcE+g7DlwXMWKjBWt2TO95fBympEsBnzyWugL2emIvwZ4U1c+pUmVNWGblqnysnu47JqWkkJa>
		private void tblVAuswertung_OnSAM_DoubleClick(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Double clicks on cells are consumed without any action.
			e.Handled = true;
		//> >HDL<
		}

		//< <HDL=zPfIk9kGZMGaeO5MdEgg4R0FL2fns0K0w/YONMuMIplszl5Y9NZ+Nj0NSW+V0gM8WYNc+7P9FP0FvrMx3EKUc5EDEPAJNnLFj6SsS+JdNy125/Wm86vWytSZOBM1Zj/4wodXXgqd7ij+cIwbpteb+23uc>
		private void tblVAuswertung_OnPM_Edit(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// With bit 1 of gbOhneFibu set, at most five layouts are allowed. Once the row count
			// exceeds 4, a new row is refused and e.Return takes the message's result.
			if ((Var.Statics.gbOhneFibu & 1) && this.dfnRowCount.Number > 4)
			{
				e.Return = Basis.Int.MessageCancel(
					Basis.Int.NLSTranslate(		//< <STR=CE92BFDD3871B88916FD48BC1D51C3C0@dKL43UYo0DpN+LwZvb63jsSv2c8Q4GaZV!BkWwPVURwTSFMBBqUVH5H1khIuc7qpm+UdlFeLpwdh8K+GB40lxpvkOPnkQjtL3FF>
					"Es sind mit der von Ihnen lizenzierten Version nur maximal 5 Einträge erlaubt."
					//> >STR<
				));
				return;
			}

			// If AnyRows with flag 8 finds a row, the stored number is incremented locally, so a
			// stored 10012 gives 10013. Otherwise the value is read from the table's
			// i_auswert_refid column.
			if (this.AnyRows((SalNumber)8, (SalNumber)0))		//< <DFS=C95B8B8BE4F6579528BF91D50E2B3DB4GrAA8YasYif6!V3f8DwqQAKiQ6z6ZAHpu7KIB5!BDS8Ti5sharZTPte8p!KhDUXZ70RI!OUn6LwblFkW57VZLf9uHVo9WuB6qzQv4=>
			{
				this.nMaxRefID += 1;
			}
			else
			{
				this.nMaxRefID = Pelsaria.PelsaLin.General.Int.CiBestimmeMax(this.isTableName, (SalString)"i_auswert_refid");
			}

			// A zero number leaves the table unchanged.
			if (this.nMaxRefID)		//< <DFS=C95B8B8BE4F6579528BF91D50E2B3DB4P65hGD2RO!ZMBBS8OxZGxzJK!Vq9sQDhUrGJb7YaVMqOlW!R8qiHSzfpaSsVQC6SapRnEGvvUry!kE9us30XaPTNP4II7cR2gi2f44=>
			{
				// The new row takes the number and check index 0 ("Ohne"). The row counter is
				// raised by hand to match, and focus moves to the row's name cell.
				this.inRow = this.InsertRow((SalNumber)2147423632);		//< <AKT=13>

				if (Var.Statics.GlobalOption.GetNumber((SalNumber)Enums.SOT.GlobalDesigner))
				{
					this.cnNr.SetWindowColor((SalNumber)100, Var.Statics.GlobalOption.GetNumber((SalNumber)Enums.SOT.GlobalDesigner));
				}
				this.cnNr.Number = this.nMaxRefID;
				this.cnPrüf.Number = 0;
				this.csPrüfen.SetListSelectedIndex(this.cnPrüf.Number);
				this.dfnRowCount.Number += 1;
				this.SetFocusCell(this.inRow, this.csName, (SalNumber)0, (SalNumber)0);
			}
		//> >HDL<
		}

		//< <HDL=Jt4yNNpD6tSJ5GNLiXq1d0Pg9I4rTE3M7/KE4W8000m6D4JFY28f+S7zqtDcyEmfCKfbv/EDpab2PmZ7BM8uH4WD6ZpfSXMEAYM7gqsU7NuJH7HmOJW3MnFquvReMoyLiI1hQKtbagbPaL9Xc4L5abLnZwLLURc7>
		private void tblVAuswertung_OnSAM_EndCellTab(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Tab at the end of a cell is consumed without any action.
			e.Handled = true;
		//> >HDL<
		}

		//< <HDL=DyEMs/UUCTCeK4dtA/L5u0NQzMEOLByUVpZJtt+k9Hcpq6xEP/yqIzsuDlHXBvN8pzkmk1LbzAY61+n88xfpU00ifOxp1+LhNETfErYK1w2jlscf//hjsNGbguu+WjJd8SYEEKaI2Zqwt6VGt5jW5P1PdkOTyZXd>
		private void tblVAuswertung_OnSAM_RowValidate(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Base validation must return exactly 1; any other result rejects the row with 0.
			if (Sal.SendClassMessage(WindowActions.SAM_RowValidate, Sys.wParam, Sys.lParam) != 1)
			{
				e.Return = (SalNumber)0;
				return;
			}

			// Leading blanks are removed one character per pass, so "  Umsatz" takes two passes to
			// become "Umsatz". An all-blank name ends empty, because Left of an empty string is
			// not a blank.
			while (((SalString)this.csName.Text).Left((SalNumber)1) == " ")		//< <AKT=16>				//< <DFS=C95B8B8BE4F6579528BF91D50E2B3DB4OhKZw1jjYhhUXL!zzRCMnTYWMIXhycjej61NJnm0JwuE=>
			{
				SalString sName = (SalString)this.csName.Text;
				Sal.StrLop(ref sName);
				this.csName.Text = (string)sName;
			}
			// A negative reference is stored as null instead.
			if (this.cnBezug.Number < (SalNumber)0)		//< <DFS=C95B8B8BE4F6579528BF91D50E2B3DB4CE0Azyp1GGpXMmXo+ToqGBSgQdNivATn1eRMo3b3c3m4BEIwzlaSIWXiIcoDlpopHkgVn7061QMg1bpgJQUUigyPD1PjvJVl!bRJc=>
			{
				this.cnBezug.Number = Sys.NUMBER_Null;
			}
			e.Return = (SalNumber)1;
		//> >HDL<
		}

		//< <HDL=muGdEX5LQ9PK+ZpSQhiUZDXXrWXyGykfEIsRKrDsI27LjvGXgryDR9goazfq4clbyE3MZ5QIjzBgQXV2kCz6l2VSPBzXkye/USM8PH1/XiWFgQsJJPdPkYk1fSBk5y3+iEcQm/XQCc0UBoo79rTeiryw+b+imv3t>
		private void tblVAuswertung_OnPM_Enter(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// One DELETE is prepared with bind variables for the firm and number cells; each
			// execution reads them from the current context row.
			Var.Statics.gsSqlString = (SalString)(		//< <SQL=F9EA9142644AE49FFDE9E9C37E81543DOd0!M95KoFZyFniZCcpQHm7RtR8GrJ0watvfSF1WgokVArEJmWbGugoCIh7Zi2r4kj7bbjrl6EkT9imNMSY6T44!ZJOBQEm37BUhigllefTK2NSP8zXQUkadCiCogJHE>
				"DELETE FROM fibu_aufbau\r\n" +
				"WHERE i_firmid = " + Basis.Int.SqlConvertToInteger(":tblVAuswertung.cnFirmRefID") + "\r\n" +
				"AND si_aufbauid = " + Basis.Int.SqlConvertToInteger(":tblVAuswertung.cnNr")
				//> >SQL<
			);

			if (!Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString))
			{
				e.Return = (SalNumber)false;
				return;
			}

			this.inRow = (SalNumber)(-2147423632);		//< <AKT=94>

			// For each row matched by flag 32, the context row is switched so the bind variables
			// take that row's values. The first failing delete stops the loop and returns false,
			// leaving later rows untouched.
			while (this.FindNextRow(ref this.inRow, (SalNumber)32, (SalNumber)0))		//< <AKT=96>
			{
				this.SetContextRow(this.inRow);
				if (!Var.Statics.ghSqlGlobal.Execute())
				{
					e.Return = (SalNumber)false;
					return;
				}
			}

			e.Return = (SalNumber)true;
		}




#endregion

#region //---> Column Event Actions <---

#region //--> cnNr <--

		private void cnNr_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.SAM_Create:
					cnNr_OnSAM_Create(sender, e);
					break;
				case WindowActions.PM_Sql:
					cnNr_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnNr_OnSAM_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The number column is hidden unless the numbers option is set, and it is always
			// disabled, so numbers come only from PM_Edit or Offset.
			if (!Var.Statics.GlobalOption.GetNumber((SalNumber)Enums.SOT.NummernAnzeigen))
			{
            	this.cnNr.HideWindow();
			}
			this.cnNr.DisableWindow();
		//> >HDL<
		}

		//< <HDL=wYs0zHnpIUzZARRYxsRZG/K2sKwbD3OQ76F8XW3ORIscPah/U9p1YfPI2y7cYNzOtDIGRyzMBxT1+Mbiriqj7ZirtruPzF3tPioSHVVKepDAsrBvjMJ6Hw0Fh2WX88Tqo9qBnrnujxLancdMUxVXEz3lgPNNT6CG>
		private void cnNr_OnPM_Sql(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// The number column is left out of generated SQL only for wParam 4; every other mode
			// includes i_auswert_refid.
			if (Sys.wParam != 4)		//< <SEQ=cnNr.kr_Sql>
			{
				Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)this.cnNr, (SalString)"i_auswert_refid");		//< <CTR=878 ; lo=i_auswert_refid><TAB><HST/>
			}
		//> >HDL<
		}
#endregion

#region //--> cnUnterNr <--

		private void cnUnterNr_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.PM_Sql:
					cnUnterNr_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnUnterNr_OnPM_Sql(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The bezug alias column contributes i_bezug to generated SQL in every mode.
			Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)this.cnBezug, (SalString)"i_bezug");
		//> >HDL<
		}

#endregion

#region //--> csName <--

		private void csName_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.PM_Sql:
					csName_OnPM_Sql(sender, e);
					break;
			}
		}

		private void csName_OnPM_Sql(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)this.csName, (SalString)"c_name");
		//> >HDL<
		}

#endregion

#region //--> cnFirmRefID <--

		private void cnZusatz_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.PM_Sql:
					cnZusatz_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnZusatz_OnPM_Sql(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// The firm column contributes to generated SQL only for wParam 1. The copy insert
			// sends wParam 2 and adds i_firm_refid itself through isFirmSpalte.
			if (Sys.wParam == 1)		//< <SEQ=cnFirmRefID.kr_Sql>
			{
				Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)this.cnFirmRefID, (SalString)"i_firm_refid");		//< <CTR=878 ; lo=i_firm_refid><TAB><HST/>
			}
		//> >HDL<
		}

#endregion

#region //--> cbFirmRefID <--

		private void cbFirmRefID_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.SAM_Create:
					cbFirmRefID_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cbFirmRefID_OnSAM_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The Global checkbox is shown only when gbOhneFibu is 2, the same condition that adds
			// firm 0 rows to the filter.
			if (!(Var.Statics.gbOhneFibu == 2))
			{
				this.cbFirmRefID.HideWindow();
			}
		//> >HDL<
		}
#endregion

#region //--> csBeschreibung <--

		private void csBeschreibung_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.PM_Sql:
					csBeschreibung_OnPM_Sql(sender, e);
					break;
			}
		}

		private void csBeschreibung_OnPM_Sql(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)this.csBeschreibung, (SalString)"c_beschreibung");
		//> >HDL<
		}

#endregion

#region //--> csPrüfen <--

		private void csPrüfen_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.SAM_Create:
					csPrüfen_OnSAM_Create(sender, e);
					break;
				case WindowActions.SAM_AnyEdit:
					csPrüfen_OnSAM_AnyEdit(sender, e);
					break;
			}
		}

		private void csPrüfen_OnSAM_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The list order fixes the stored si_pruef values: "Ohne" 0, the BilanzAktiv string 1,
			// the BilanzPassiv string 2, "Bilanz" 3 and the GuV string 4.
			this.csPrüfen.AddListItem(Basis.Int.NLSTranslate(		//< <STR=BA564027CE06426920C9B15C51F57243DtlbsLFLzdjW0BHZtPQNg5yGJLDBfbN!kRpQ4RolI0etxwpra8ECXb5h7w4w5JRwgl!TtY5i4Gjlc9Gb6sOyCvCMCQ>
				"Ohne"
				//> >STR<
			));
			this.csPrüfen.AddListItem(Var.Statics.SAKO_Klasse_BilanzAktiv_Str);		//< <DFS=000AB63898BBC52C896CF2B6FE1F464A8aBtReewFuuP94MtnOyJ6wkbqlMbiLQWda6aVnnQ6btVkXd7fBB7c6rSoDgJXNXZdxtbqylZlqqpc9wbcAVZI!Fk>
			this.csPrüfen.AddListItem(Var.Statics.SAKO_Klasse_BilanzPassiv_Str);		//< <DFS=000AB63898BBC52C896CF2B6FE1F464A2JP6oGaoN3itrmHqJfmrtMb3PQoiW1vNWgkkX1t9VTvcD37ItiBvwMq42m7jYHbBbTEOgZLCXp0Vd8onSaTGLcK8>
			this.csPrüfen.AddListItem(Basis.Int.NLSTranslate(		//< <STR=53A1CE39AE74E3C776FC93BD72F858B1Z46o!R957bbPslG3t5MaE5SFARcSLXX!8!DQsplNGFJ0WQwh7DW2UtKLO1QWtUQF0ugApgO8aNXACRyDjvzlKEa>
				"Bilanz"
				//> >STR<
			));
			this.csPrüfen.AddListItem(Var.Statics.SAKO_Klasse_GuV_Str);		//< <DFS=000AB63898BBC52C896CF2B6FE1F464AczAxDp4xYgnatS6sNSRPM4bqmF1jxDXqwiBKkWoEfiyxPosX4t1C7Byavf2O1NZJM53Fj6JHOHglI3P9BpJK8m>
			//> >HDL<
		}

		//< <HDL=xmJvNOARDRhdnUpblWzAq9wiGHru6v4KWlJpD4i9TlJRST+mMfw7/x6JVQJTcB4WtrzS8Lkv1kPeNlLO8jKs9/lhccUWxqePqOj2vrZ8FFWLKTmcWoFxHMiBGodOabBq/uBX7eki/yrYdf8so3HvD5Wu>
		private void csPrüfen_OnSAM_AnyEdit(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Writes the chosen index back to the hidden column that is saved as si_pruef.
			this.cnPrüf.Number = this.csPrüfen.GetListSelectedIndex();
		//> >HDL<
		}
#endregion

#region //--> cnPrüf <--

		private void cnPrüf_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.PM_Sql:
					cnPrüf_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnPrüf_OnPM_Sql(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)this.cnPrüf, (SalString)"si_pruef");
		//> >HDL<
		}
#endregion
#endregion

#region //--> Button-Events <-- 

#region //--> pbKopieren <--

		private void pbKopieren_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.SAM_Click:
					pbKopieren_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbKopieren_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

			// Needs loaded rows and a row found by AnyRows with flag 2; otherwise the user is
			// asked to choose a layout first.
			if (this.dfnRowCount.Number && this.AnyRows((SalNumber)2, (SalNumber)0))
			{
				if (this.dfnRowCount.Number)		//< <AKT=C95B8B8BE4F6579528BF91D50E2B3DB4CE0Azyp1GGpXMmXo+ToqGBSgQdNivATn1eRMo3b3c3m4BEIwzl9FkRqmHr4T6z2qgqSv5+wmNXra7pnZiejimSITH6Nu8dGQ=>
				{
					// If pbEsc reports a cancel state, the copy is refused and the user is asked
					// to save the last change first.
					if (this.pbEsc.GetCancelState() == false)	//< <NF AE ZPRREM >
					{
						// Requires bit 16777216 in gnKoreRechte and the answer 6 to the question.
						// A declined question ends the click without a message.
						if ((Var.Statics.gnKoreRechte & 16777216) && Basis.Int.MessageAsk(		//< <DFS=C46E7EB9A4C8902F9101A88C2619FC73pT9i3M7MObWfLhEwoQ5cZDKZLqukZVx1iHqCUDf>		//< <AKT=C95B8B8BE4F6579528BF91D50E2B3DB4CE0Azyp1GGpXMmXo+ToqGBSgQdNivATn1eRMo3b3c3m4BEIwzljwp>
								Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(		//< <STR=C4EDB0B5309DC277AF287136C5898E6BYK9NZGBSuzG1Og1D!0KnTyoNhdnpYeisbUs0aHv1A3QsqPcJ3aorHvDdFd3ldzHWvGG4ELd8!X2VdJGRhjQgbAOHd2mjMDwPo7LHHL7JMovaRJP7M5StmoJ7Jt7FQ>
									"Möchten Sie den ausgewählten Aufbau '##1' kopieren?"
									//> >STR<
								), this.csName.Text), (SalNumber)260) == 6
							)
						{
							Sal.WaitCursor(true);
							// The source's number, name and firm are saved before the refresh
							// below, because the current row changes afterwards.
							this.nCopyID = this.cnNr.Number;
							this.sCopyName = this.csName.Text;
							this.nCopyFirma = this.cnFirmRefID.Number;

							this.pbEsc.SendMessage(WindowActions.PM_Refresh, (SalNumber)0, (SalNumber)0);		//< <SEQ=dfs.kr_Esc>

							// PM_Edit inserts and focuses a new row with the next number. Its name
							// is then set to "Kopie " plus the source name, cut to 30 characters.
							this.SendMessage(WindowActions.PM_Edit, (SalNumber)0, (SalNumber)0);
							this.csName.Text = (string)Sal.StrLeftX(Basis.Int.NLSTranslate(		//< <STR=BEEE82712C41798F3368394510AFB4BBJH2ZK3LwxQDNF6OSIe7guK66y73TchN48iCnLccpx2WoXNBVN0ilIpGceLjrxsKVcwpXmWiTIuDC9d+2oyLJ7NXxkUofjwPZOZ/tHj2dJbU>
									"Kopie "
									//> >STR<
							) + this.sCopyName, (SalNumber)30);
							// QueryFocusCell yields the new row's index, which row validation
							// receives as lParam.
							this.QueryFocusCell(ref this.inRow, ref this.ihWndCol);
							if (this.SendMessage(WindowActions.SAM_RowValidate, (SalNumber)0, this.inRow))
							{
								// SqlStart and PM_Sql with wParam 2 let each column handler add
								// its column through SqlBuild. The INSERT below reads the result
								// from gsSqlColumns and gsSqlIntoVars, with the firm column and
								// gsFirmRefID placed first.
								Basis.Int.SqlStart();
								SendMessageToChildren(WindowActions.PM_Sql, (SalNumber)2, (SalNumber)1);

								Var.Statics.gsSqlString = (SalString)(				//< <SQL=1CFE9DE661A32F5A202A3E2FF4EC6F82jAkp9dI86!CYKt9muNVvTCy79!DrnrOmBWEGdp6AD0nF39RqowQjqneRQoQ3NIXnfHgQyJi!H!g3uFSzE5C0imfvLiRLHYKz6C7CauJatMIaVx2lGIgrYF88mo5fZxzHyzWBCT>
									"INSERT INTO " + this.isTableName + "\r\n\t" +		//< <FLD=b33e56e312bfc13641045961874ed8db+V547sp1rg30KbbIPm78560GFVFVp7F9KzaKEiODvEZ1pKrMD5S0MBU7frIZXAwkCCb1bzaj62L8IT2BqBycsy6esevLtiNTqusn!KBZ9+c=TM44,00,5,M,7,1,1,,>
										"(" + isFirmSpalte + ", " + Var.Statics.gsSqlColumns + ")" + "\r\n" +				//< <FLD=77735bd476853cfd728929b3fdaaf3e4kwLJFwZfdl6RimSLeNxqJtMoEJ2H+j8xzpd5glB+Rxc8+C7+1a+xyNnm2SWTIBt083JqIn/GEBNmyZOASNSF16PZIFfcXyVygFFdzywL!aZuSNvbU9QVCl5HJOadlY=TM45,00,5,M,1,1,1,,>
										"VALUES (" + Var.Statics.gsFirmRefID + ", " + Var.Statics.gsSqlIntoVars + ")"	//< <FLD=f8f9458a28735450e13bcf03188317e1NgWg+AWZH9iUCOIsE1Ao5JNkdTOcGH+N6DNyXFm9dqq7rNTeh4TXI6NxTDDs8aTjmtNs78hMES+QaqV3IrTGsMJyIrH2F!WKjqZ7aThg=TM33,00,5,M,15,1,61,,>
								);

								Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString);
								// DoInserts runs the prepared insert; SQL errors are reported
								// through SqlCheckError on the table's handle.
								if (DoInserts(Var.Statics.ghSqlGlobal, false, hSqlNeu => Basis.Int.SqlCheckError(this.ihSqlTbl, (SalWindowHandle)this, this.isSelect, (SalNumber)2)))		//< <AKT=C1878A6E6EEE33260142E7F2C82E35B3tC0CF0hU9erE9SSxRWluhGbtDY9qWoTQpPqLVekFMyQTkVJ13CLf9bevHyAV!Mc2OMa4F2YFRi>
								{
									// Copies every fibu_aufbau line of the source layout under the
									// current firm and the new number. Example: with source firm 0
									// and number 10003, new number 10007 and current firm 5, each
									// line (0, 10003, …) is duplicated as (5, 10007, …).
									Var.Statics.gsSqlString = (SalString)(			//< <SQL=6032862724D0019B08ED27BE0F9D9E5AnIU0nD+XI35T317gJnRxRjwAT1WtILpjdIcugAWLDZQi8!+Z!2lI5kQ1VwWuaAnty5vmXpUoy9N6cqMLd1HEzCHtsgmg=>
										"INSERT INTO fibu_aufbau\r\n" +
										"\t(i_firmid, si_aufbauid, si_index, si_art, si_ebene,\r\n" +
										"\tc_konto, c_text, c_kennung, si_vz_umkehr)\r\n" +
										"SELECT " + Var.Statics.gsFirmRefID + ", " + cnNr.Number.ToString(0) + ", si_index, si_art, si_ebene,\r\n" +
										"\tc_konto, c_text, c_kennung, si_vz_umkehr\r\n" +
										"FROM fibu_aufbau\r\n" +
										"WHERE i_firmid = " + this.nCopyFirma.ToString(0) + "\r\n" +
										"AND si_aufbauid = " + this.nCopyID.ToString(0)
										//> >SQL<
									);

									WhenSqlErrorHandler cancel = hSqlDel => Basis.Int.SqlCheckError(Var.Statics.ghSqlGlobal, SalWindowHandle.Null, (SalString)"", (SalNumber)0);
									// Commit and reload happen only after both inserts succeed; a
									// failing line copy is rolled back and reported.
									if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString, cancel))
									{
										Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
										// PM_Populate first sets the sort order and disables the
										// copy-from button, then Populate reloads the rows.
										this.SendMessage(WindowActions.PM_Populate, (SalNumber)0, (SalNumber)0);		//< <AKT=5>
										this.Populate();
									}
									else
									{
										Basis.Int.GlobalSqlRollback(Var.Statics.ghSqlGlobal);
										Basis.Int.MessageStop(Basis.Int.NLSTranslate(
											"Der gewählte Aufbau kann nicht kopiert werden."
											//> >STR<
										));
									}
								}
								else
								{
									Basis.Int.MessageStop(Basis.Int.NLSTranslate(
										"Das Einfügen ist fehlgeschlagen."
										//> >STR<
									));
								}
							}
							// The wait cursor is reset on every path once confirmation was given,
							// including a rejected row validation.
							Sal.WaitCursor(false);
							return;
						}
					}
					else
					{
						Basis.Int.MessageInfo(Basis.Int.NLSTranslate(		//< <STR=5983D6C671784395690FF2BB79417999pt7B4voNj307Ts6Ixs9ZKQyA8pxVfOEiQZkkQAFXtlEeNQ6I0oNiAs7FGR1gbS6!EyXNusyK8yhROopdEOFk0R+glRZIM+uW8NYI7DU9VohuL>
							"Bitte speichern Sie zuerst ihre letzte Änderung."
							//> >STR<
						));
						return;
					}
				}
			//> >HDL<
			}
			else
			{
				Basis.Int.MessageCancel(Basis.Int.NLSTranslate(		//< <STR=E078BD304E032EEA640BB93F2E4A913FjYjX05mufQ0SfRuCk+V4BGAW0HFq3vYfBjiua3i8agJARf+YAiTZvvlnlHL100ardEt20MOcJ11c+kj3Av9IeCW4URAI5NP48sdPIcEMvCLqFwJfwu4P662QHz0lb6DVS>
					"Bitte wählen Sie zuerst einen Aufbau zur Bearbeitung aus."
					//> >STR<
				));
			}
		}
#endregion

#region //--> pbCopy <--

		private void pbCopy_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.SAM_Create:
					pbCopy_OnSAM_Create(sender, e);
					break;
				case WindowActions.SAM_Click:
					pbCopy_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbCopy_OnSAM_Create(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The copy-from button is set up only for users holding the rights of window id 1;
			// otherwise it is hidden.
			if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Recht((SalNumber)1))
			{
				pbCopy.Init(		//< <STR=385AB4641F9B5BAD62B17110198D72E1xooYbF9s3xQUWGIAGlD2JMD60OCItmNzbYHNoxd+qyOZ=TM349,007,13,L>
					Basis.Int.NLSTranslate("Aufbau übernehmen"), "");
				pbCopy.ImageId = Enums.PIC_ID.bmcAuftrag1;
				Sal.SendClassMessage(WindowActions.SAM_Create, Sys.wParam, Sys.lParam);
			}
			else
			{
				this.pbCopy.HideWindow();
			}
		}

		private void pbCopy_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
    
			Sal.WaitCursor(true);
			// Opens the transfer dialog modally and reloads the rows only when it returns true;
			// the wait cursor is reset after either outcome.
			if (Pelsaria.PelsaLin.General.dlgCif_AufbauÜbernahme.ModalDialog(this, (SalNumber)Enums.Hilfe_Cif.dlgCif_AufbauÜbernahme))
			{
				this.SendMessage(WindowActions.PM_Populate, (SalNumber)0, (SalNumber)0);		//< <AKT=5>
				Populate();
			}
			Sal.WaitCursor(false);
		//> >HDL<
		}
#endregion

#region //--> pbÄndern <--
		private void pbÄndern_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case WindowActions.SAM_Click:
					pbÄndern_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbÄndern_OnSAM_Click(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Acts like a row-header double click. That handler ignores these parameters and sends
			// the current row's firm id and number itself.
			SendMessage(WindowActions.SAM_RowHeaderDoubleClick, this.cnNr.Number, this.cnFirmRefID.Number);
		//> >HDL<
		}
#endregion

#endregion

#region //---> Sonstige Prozeduren <---

		//< <DFS=79AA6D1BC3BDCE8B68CF569F22C27AD2AESVurBecQ13i7k2tRjDyEECqV4Oy11DZPRCD/>

		//> @DFS>
//> @DFS<79AA6D1BC3BDCE8B68CF569F22C27AD2AESVurBecQ13i7k2tRjDyEECqV4Oy11DZPRCD
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tblVAuswertung));
			this.dfsAktion = new Pelsaria.PelsaLin.Basis.clsGlobalAktion();
			this.pbKopieren = new Pelsaria.PelsaLin.Basis.clsGlobalPBFlatKopieren();
			this.pbCopy = new Pelsaria.PelsaLin.Basis.clsGlobalPBFlat();
			this.cbFirmRefID = new Pelsaria.PelsaLin.Basis.clsColSpr();
			this.csBeschreibung = new Pelsaria.PelsaLin.Basis.clsColSpr();
			this.csPrüfen = new Pelsaria.PelsaLin.Basis.clsColSpr();
			this.cnPrüf = new Pelsaria.PelsaLin.Basis.clsColSpr();
			this.ToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSage)).BeginInit();
			this.SuspendLayout();
			// 
			// pbKonto
			// 
			this.pbKonto.TabIndex = 1;
			// 
			// pbName
			// 
			this.pbName.TabIndex = 2;
			// 
			// pbNeu
			// 
			this.pbNeu.TabIndex = 7;
			// 
			// pbÄndern
			// 
			this.pbÄndern.Enabled = true;
			this.pbÄndern.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbÄndern_WindowActions);
			// 
			// pbLöschen
			// 
			this.pbLöschen.TabIndex = 8;
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(147, 7);
			this.pbOk.TabIndex = 9;
			// 
			// cSeparator
			// 
			this.cSeparator.Location = new System.Drawing.Point(255, 10);
			// 
			// pbDrucken
			// 
			this.pbDrucken.TabIndex = 12;
			this.pbDrucken.Text = "&Drucken...";
			// 
			// cnNr
			// 
			this.cnNr.Enabled = false;
			this.cnNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNr_WindowActions);
			// 
			// cnUnterNr
			// 
			this.cnUnterNr.Enabled = false;
			this.cnUnterNr.Title = "Bezug";
			this.cnUnterNr.Visible = false;
			this.cnUnterNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnUnterNr_WindowActions);
			// 
			// csName
			// 
			this.csName.MaxLength = 24;
			this.csName.Width = 168;
			this.csName.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csName_WindowActions);
			// 
			// cnZusatz
			// 
			this.cnZusatz.Enabled = false;
			this.cnZusatz.Position = 8;
			this.cnZusatz.Title = "Global";
			this.cnZusatz.Visible = false;
			this.cnZusatz.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnZusatz_WindowActions);
			// 
			// _csManipulator
			// 
			this._csManipulator.Position = 5;
			// 
			// _cdtManipulation
			// 
			this._cdtManipulation.Position = 6;
			// 
			// ToolBar
			// 
			this.ToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
			this.ToolBar.Controls.Add(this.pbCopy);
			this.ToolBar.Controls.Add(this.pbKopieren);
			this.ToolBar.Controls.Add(this.dfsAktion);
			this.ToolBar.Size = new System.Drawing.Size(484, 85);
			this.ToolBar.Controls.SetChildIndex(this.cSeparator, 0);
			this.ToolBar.Controls.SetChildIndex(this.picSage, 0);
			this.ToolBar.Controls.SetChildIndex(this.picPelsaria, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbDrucken, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbF12, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbExtra, 0);
			this.ToolBar.Controls.SetChildIndex(this.lblMaskenName, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsAktion, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbKonto, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbName, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnSortierung, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsSortierung, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnRowCount, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbÜbernahme, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbNeu, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbLöschen, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbOk, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbEsc, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbKopieren, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbCopy, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbÄndern, 0);
			// 
			// StatusBar
			// 
			this.StatusBar.Size = new System.Drawing.Size(484, 22);
			// 
			// dfnRowCount
			// 
			this.dfnRowCount.Size = new System.Drawing.Size(153, 17);
			this.dfnRowCount.TabIndex = 5;
			// 
			// dfnSortierung
			// 
			this.dfnSortierung.TabIndex = 3;
			// 
			// dfsSortierung
			// 
			this.dfsSortierung.Size = new System.Drawing.Size(153, 17);
			this.dfsSortierung.TabIndex = 4;
			// 
			// pbÜbernahme
			// 
			this.pbÜbernahme.Location = new System.Drawing.Point(147, 4);
			this.pbÜbernahme.TabIndex = 6;
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(183, 7);
			this.pbEsc.TabIndex = 10;
			// 
			// pbF12
			// 
			this.pbF12.TabIndex = 13;
			// 
			// lblMaskenName
			// 
			this.lblMaskenName.Location = new System.Drawing.Point(351, 14);
			this.lblMaskenName.Size = new System.Drawing.Size(174, 19);
			this.lblMaskenName.Text = "Report-Zeilenaufbauten";
			// 
			// picPelsaria
			// 
			this.picPelsaria.Location = new System.Drawing.Point(634, 0);
			// 
			// picSage
			// 
			this.picSage.Location = new System.Drawing.Point(634, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dfsAktion.Location = new System.Drawing.Point(0, 45);
			this.dfsAktion.Name = "dfsAktion";
			this.dfsAktion.Size = new System.Drawing.Size(484, 40);
			this.dfsAktion.TabIndex = 0;
			this.dfsAktion.TabStop = false;
			// 
			// pbKopieren
			// 
			this.pbKopieren.Location = new System.Drawing.Point(111, 7);
			this.pbKopieren.Name = "pbKopieren";
			this.pbKopieren.TabIndex = 14;
			this.pbKopieren.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbKopieren_WindowActions);
			// 
			// pbCopy
			// 
			this.pbCopy.ImageName = "inbox_into.png";
			this.pbCopy.Location = new System.Drawing.Point(219, 7);
			this.pbCopy.Name = "pbCopy";
			this.pbCopy.TabIndex = 15;
			this.pbCopy.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbCopy_WindowActions);
			// 
			// cbFirmRefID
			// 
			this.cbFirmRefID.CellType = Pelsaria.PPJ.Runtime.Windows.CellType.CheckBox;
			this.cbFirmRefID.CheckBox.CheckedValue = "1";
			this.cbFirmRefID.CheckBox.UncheckedValue = "0";
			this.cbFirmRefID.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			this.cbFirmRefID.Enabled = false;
			this.cbFirmRefID.Name = "cbFirmRefID";
			this.cbFirmRefID.Position = 9;
			this.cbFirmRefID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.cbFirmRefID.Title = "Global";
			this.cbFirmRefID.TitleAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.cbFirmRefID.Width = 36;
			this.cbFirmRefID.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cbFirmRefID_WindowActions);
			// 
			// csBeschreibung
			// 
			this.csBeschreibung.MaxLength = 50;
			this.csBeschreibung.Name = "csBeschreibung";
			this.csBeschreibung.Position = 7;
			this.csBeschreibung.Title = "Beschreibung";
			this.csBeschreibung.Width = 234;
			this.csBeschreibung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csBeschreibung_WindowActions);
			// 
			// csPrüfen
			// 
			this.csPrüfen.CellType = Pelsaria.PPJ.Runtime.Windows.CellType.ComboBox;
			this.csPrüfen.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.csPrüfen.ComboBox.Sorted = false;
			this.csPrüfen.Name = "csPrüfen";
			this.csPrüfen.Position = 10;
			this.csPrüfen.Title = "Kontoprüfung";
			this.csPrüfen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csPrüfen_WindowActions);
			// 
			// cnPrüf
			// 
			this.cnPrüf.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			this.cnPrüf.Enabled = false;
			this.cnPrüf.Name = "cnPrüf";
			this.cnPrüf.Position = 11;
			this.cnPrüf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cnPrüf.Title = "Prüfflag";
			this.cnPrüf.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cnPrüf.Visible = false;
			this.cnPrüf.Width = 45;
			this.cnPrüf.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnPrüf_WindowActions);
			// 
			// tblVAuswertung
			// 
			this.ClientSize = new System.Drawing.Size(484, 382);
			this.Controls.Add(this.csBeschreibung);
			this.Controls.Add(this.cbFirmRefID);
			this.Controls.Add(this.csPrüfen);
			this.Controls.Add(this.cnPrüf);
			this.DoubleBuffered = true;
			this.Location = new System.Drawing.Point(193, 220);
			this.MinimumSize = new System.Drawing.Size(500, 420);
			this.Name = "tblVAuswertung";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Report-Zeilenaufbauten";
			base.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblVAuswertung_WindowActions);
			this.Controls.SetChildIndex(this.StatusBar, 0);
			this.Controls.SetChildIndex(this.cnPrüf, 0);
			this.Controls.SetChildIndex(this.csPrüfen, 0);
			this.Controls.SetChildIndex(this.ToolBar, 0);
			this.Controls.SetChildIndex(this.cbFirmRefID, 0);
			this.Controls.SetChildIndex(this.csBeschreibung, 0);
			this.Controls.SetChildIndex(this.cnZusatz, 0);
			this.Controls.SetChildIndex(this._cdtManipulation, 0);
			this.Controls.SetChildIndex(this._csManipulator, 0);
			this.Controls.SetChildIndex(this.csName, 0);
			this.Controls.SetChildIndex(this.cnUnterNr, 0);
			this.Controls.SetChildIndex(this.cnNr, 0);
			this.Controls.SetChildIndex(this.csRowID, 0);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSage)).EndInit();
			this.ResumeLayout(false);

		}

		private void InitializeComponentEx()
		{
			// Aliases the columns so both names refer to the same objects; the cnZusatz and
			// cnUnterNr handlers therefore act on cnFirmRefID and cnBezug.
			cnBezug     = cnUnterNr;
			cnFirmRefID = cnZusatz;

			this.cnBezug.Name     = "cnBezug";
			this.cnFirmRefID.Name = "cnFirmRefID";
		}

		/// <summary>
		/// Clears the App.Statics reference only if it still points to this instance, so a newer
		/// window stays registered.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			if (App.Statics.tblVAuswertung == this)
				App.Statics.tblVAuswertung = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// OffsetLocals holds the INTO targets that Offset's select fills on each fetch.
		/// </summary>
		private class SqlLocals
		{
			public class OffsetLocals
			{
				public SalNumber nFirmRefID = (SalNumber)0;
				public SalNumber nRefID = (SalNumber)0;
			}
			//> <LOC>
		}
		//> <DFS>

#endregion

	}

}
