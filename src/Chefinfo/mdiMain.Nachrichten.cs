namespace Pelsaria.PelsaLin.Chefinfo
{
	using System;
	using System.Windows.Forms;

	using global::C1.Win.C1Ribbon;

	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Texts;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.PelsaLin.Basis;
	using Pelsaria.PelsaLin.Basis.Text;
	using Pelsaria.PelsaLin.General;
	using Pelsaria.PelsaLin.General.Text;
	using Pelsaria.PelsaLin.General.Var;

	#region ComponentArt - Proj.File = ChefInfo.vpj | Typ = Clas | Name/Action -> mdiMain 
	/// ------------------------------------------------------------------------------------
	/// <summary>
	/// mdiMain = CLASS OF clsMDIHera
	/// </summary>
	/// ------------------------------------------------------------------------------------
	#endregion
	public partial class mdiMain : Pelsaria.PelsaLin.General.clsMDIHera
	{
		/*/**
			Handler for the 'OnPM_RSNotify' event of the 'mdiMain' object.

			@param sender (object) :
				Object reference that signalled the action.
			@param e (WindowActionsEventArgs) :
				Additional event information.
		 */
		private void mdiMain_OnPM_RSNotify(object sender, WindowActionsEventArgs e)			
		{
			// The message is marked handled before the lParam check, so a call with lParam 0 or
			// less is consumed without any action and never reaches the default forwarding.
			e.Handled = true;
			// Most branches read lParam as a string handle, so only positive values are processed
			// at all.
			if (Sys.lParam > 0)
			{
				switch ((int)Sys.wParam)
				{
				case 316: 
					//Chefinfofenster öffnen/fokusieren
					General.Var.Statics.CiFenster.Main((SalNumber)16).SendMessage(Sys.SAM_Click, 0, 0); 
					break;
				case 413: 
				case 415: 
				case 417: 
					//Fenster 16 Kontenart, 17 Kontenblatt oder 15 Chefinfo Drilldown
					Sal.WaitCursor(true);
					// The number and the description both come from the same string; the number is
					// the whole string converted, not a token of it.
					Konto.nKonto = SalString.FromHandle(Sys.lParam).ToNumber();
					Konto.sBezeichnung = SalString.FromHandle(Sys.lParam);
					// Only a found account opens a dialog, and only for the types KO, DE and KE.
					// Any other type opens nothing, and the wait cursor is still reset below.
					if((SalBoolean)Konto.BestimmeKonto(0))
						switch(Konto.sKontoArt.ToString())
						{
							case "KO":
								dlgSachkonto.CreateWindow(this, SalString.FromHandle(Sys.lParam).ToNumber(), 4);
								break;
							case "DE":
								dlgFiKont_Debitor.CreateWindow(this, Konto.nKonto, 4);
								break;
							case "KE":
								dlgFiKont_Kreditor.CreateWindow(this, Konto.nKonto, 4);
								break;
						} // Switch
					Sal.WaitCursor(false);
					break;
				case 457: 
					//Anzeige Kontoblatt/Chefinfo Drilldown aktualisieren
					Steuerart.SendMessage(Sys.SAM_Click, 0, 0);
					break;
				case 424: 
					if (Basis.Var.Statics.GlobalMandant.IsKonsolidierer())
					{
						// Token layout: [0] account, [1] drilldown mandant, and from [2] on
						// keyword sections ("ZeitAus", "Spalten") followed by their values. Tokens
						// that match no keyword are passed over.
						nToken = SalString.FromHandle(Sys.lParam).Tokenize("", ";", saToken);
						Konto.nKonto = saToken[0].ToNumber();
						dfZeitAnzKontoblatt.ZeitAus.nDrilldownMandant = saToken[1].ToNumber();
						for (int x = 2; x < nToken; x++)
						{
							switch (saToken[x].ToString())
							{
							// A ZeitAus section is the keyword plus exactly seven value tokens,
							// which are read without checking against nToken, so the sender must
							// supply all seven. Example: keyword at x=2 gives values at 3..9, and
							// the loop continues at 10.
							case "ZeitAus": 
								x++;
								General.Var.Statics.gFiDrillDownZeitAus.nAbsPeriodeVon = saToken[x].ToNumber();
								x++;
								General.Var.Statics.gFiDrillDownZeitAus.nKaJahrVon = saToken[x].ToNumber();
								x++;
								// An empty AbsPeriodeBis token means an open end. Both branches
								// advance x by two so the remaining fields stay at fixed offsets;
								// the token after the empty one is skipped unread.
								if (saToken[x] != "")
								{
									General.Var.Statics.gFiDrillDownZeitAus.nAbsPeriodeBis = saToken[x].ToNumber();
									x++;
									General.Var.Statics.gFiDrillDownZeitAus.nKaJahrBis = saToken[x].ToNumber();
									x++;
								} // If -------------------------------------------------------
								else
								{
									General.Var.Statics.gFiDrillDownZeitAus.nAbsPeriodeBis = SalNumber.Null;
									General.Var.Statics.gFiDrillDownZeitAus.nKaJahrBis = SalNumber.Null;
									x++;
									x++;
								} // Else
								General.Var.Statics.gFiDrillDownZeitAus.dtVon = saToken[x].ToDate();
								x++;
								General.Var.Statics.gFiDrillDownZeitAus.nGeJahrVon = saToken[x].ToNumber();
								x++;
								General.Var.Statics.gFiDrillDownZeitAus.nZeitArt = saToken[x].ToNumber();
								// x now stands on ZeitArt; the loop increment moves past the
								// section.
								break;
							case "Spalten": 
								// A positive mandant from token [1] is used as a 1-based offset
								// into the Spalten list and is replaced by the value found there.
								// Example: token [1] = 2 and "Spalten" at x = 10 reads token [12].
								// The list entries are not skipped; the loop passes over them
								// because they match neither keyword.
								if (dfZeitAnzKontoblatt.ZeitAus.nDrilldownMandant > 0)
								{
									dfZeitAnzKontoblatt.ZeitAus.nDrilldownMandant = saToken[(int)(x + dfZeitAnzKontoblatt.ZeitAus.nDrilldownMandant)].ToNumber();
								} // If ---------------------------------------------------
								break;
							} // Switch
						} // For ------------------------------------------------------------------------
					} // If ------------------------------------------------------------------------------
					else
					{
						// Without consolidation the whole lParam string is the account number.
						Konto.nKonto = SalString.FromHandle(Sys.lParam).ToNumber();
					} // Else
					// The action code must be set before the click, because SendMessage runs the
					// receiver at once and it reads this global.
					General.Var.Statics.gnFiDrillDownAktion = 424;
					dfZeitAnzKontoblatt.SendMessage(Sys.SAM_Click, 424, Konto.nKonto);
					break;
				case 627:
					// Slot 2 of CiFenster is the window registered in dfCiAufbau_OnSAM_Create. An
					// open window is reused; otherwise a new one is created with the ChefInfo firm
					// and Aufbau.
					if (General.Var.Statics.CiFenster.Open(2))
					{
						General.Var.Statics.CiFenster.Show(2, 0, Sal.WindowHandleToNumber(this));
						// The output is only rebuilt when firm or Aufbau differ. The values are
						// copied before the click so the output uses them.
						if (App.Statics.frmFChefInfo.inAufbauFirma != App.Statics.frmFAufbau.inFirma || App.Statics.frmFChefInfo.dfnAufbau.Number != App.Statics.frmFAufbau.inAufbau)
						{
							App.Statics.frmFAufbau.inFirma = App.Statics.frmFChefInfo.inAufbauFirma;
							App.Statics.frmFAufbau.inAufbau = App.Statics.frmFChefInfo.dfnAufbau.Number;
							//Ausgabe
							App.Statics.frmFAufbau.dfnAuswertung.SendMessage(Sys.SAM_Click, 0, 0);
						} // If ------------------------------------------------------------------------------
					} // If ------------------------------------------------------------------------------
					else
					{
						Sal.WaitCursor(true);
						frmFAufbau.CreateWindow(this, App.Statics.frmFChefInfo.inAufbauFirma, App.Statics.frmFChefInfo.dfnAufbau.Number);
					} // Else
					break;
				case 638: 
					nToken = SalString.FromHandle(Sys.lParam).Tokenize("", ";", saToken);
					// Token [0] must be a number; an empty or non-numeric first token ends this
					// case with a message.
					if (saToken[0] == "" || !saToken[0].IsValidNumber())
					{
						Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Der Drilldown auf diese Zeile ist nicht möglich! " + Environment.NewLine + "Möglicherweise handelt es sich um eine Summenzeile oder die Zeile enthält eine Formel."));
						break;
					} // if
					// The drilldown only runs for two or three tokens and when the period can be
					// derived from the column in token [1]; otherwise nothing happens and no
					// message is shown.
					if ((nToken == 2 || nToken == 3) && App.Statics.frmFChefInfo.InitDrilldownPeriodeFromSpalte(saToken[1].ToNumber()))
					{
						//ZeitAus
						dfAnzKtoblatt.SendMessage(PM.Edit, 301, saToken[0].ToNumber());
					} // If ------------------------------------------------------------------------------
					break;
				case 460: 
					// lParam 460 tells the receiver which command triggered the click.
					dfFiUStVAMandB.SendMessage(Sys.SAM_Click, 0, 460);
					break;
				case 321:	// Vorzeitige Programmbeendigung
					// With a read-only licence the command is dropped; otherwise it goes to
					// mdiMain_OnPM_Populate case 321 with the same lParam.
					if (!Basis.Var.Statics.gbNurLeselizenz)
						SendMessage(PM.Populate, 321, Sys.lParam);
					break;
				case 465:	//pro Buchführungsjahr
					// The right only gates the journal click; the Populate message below is sent
					// in any case.
					if (General.Var.Statics.gFibuListWindow.Recht(Sys.wParam))
					{
						dfFiBuJo.SendMessage(Sys.SAM_Click, 0, Sys.lParam);
					} // If ------------------------------------------------------------------------------
					SendMessage(PM.Populate, Sys.wParam, Sys.lParam);
					break;
				// Reached only when lParam is positive; wParam and lParam are passed on unchanged.
				default: //Alle anderen Nachrichten für den CompilerModulhandle weiterschicken...
					Sal.SendClassMessage(17889, Sys.wParam, Sys.lParam);
					break;
				} // switch ------------------------------------------------------------------------------
			} // if
		}
		/*-------------------------- mdiMain_OnPM_RSNotify --------------------------*/


	    /*/**
	    Handler for the 'OnPM_F5' event of the 'mdiMain' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void mdiMain_OnPM_F5(object sender, WindowActionsEventArgs e)			
	    {
	        // F5 keeps a single Kontenart table: the handle is kept in ghWnd_KoArt, an existing
	        // one is shown and a new one is created otherwise.
	        e.Handled = true;
	        if (General.Var.Statics.ghWnd_KoArt)
	        {
	            Basis.Int.ZeigeFenster(General.Var.Statics.ghWnd_KoArt, SalWindowHandle.Null);
	            // A where override left by a report selection is cleared and the table refilled,
	            // so the shown window lists all entries again.
	            if (General.App.Statics.tblKArten.sParWhereKennung != SalString.Null)
	            {
	                //  wenn Tabelle für Selektion (Report) überschrieben worden ist!-> wieder löschen
	                General.App.Statics.tblKArten.sParWhereKennung = SalString.Null;
	                General.App.Statics.tblKArten.pbFüllen.SendMessage(Sys.SAM_Click, 0, 0);
	            } // if
	        } // if
	        else
	        {
	            Sal.WaitCursor(true);
	            // The handle is stored so the next F5 reuses this window instead of creating
	            // another.
	            General.Var.Statics.ghWnd_KoArt = tblKArten.CreateWindow(this, SalWindowHandle.Null, SalString.Null);
	        } // else
	    }
	    /*-------------------------- mdiMain_OnPM_F5 --------------------------*/
	    /*/**
	    Handler for the 'OnPM_F6' event of the 'mdiMain' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void mdiMain_OnPM_F6(object sender, WindowActionsEventArgs e)			
	    {
	        // Same pattern as F5 for the Kostenstellen table and ghWnd_KSt.
	        e.Handled = true;
	        if (General.Var.Statics.ghWnd_KSt)
	        {
	            Basis.Int.ZeigeFenster(General.Var.Statics.ghWnd_KSt, SalWindowHandle.Null); 
	            if (General.App.Statics.tblKStellen.sParWhereKennung != SalString.Null)
	            {
	                //  wenn Tabelle für Selektion (Report) überschrieben worden ist!-> wieder löschen
	                General.App.Statics.tblKStellen.sParWhereKennung = SalString.Null;
	                General.App.Statics.tblKStellen.pbFüllen.SendMessage(Sys.SAM_Click, 0, 0);
	            } // if
	        } // if
	        else
	        {
	            Sal.WaitCursor(true);
	            General.Var.Statics.ghWnd_KSt = tblKStellen.CreateWindow(this, SalWindowHandle.Null, SalString.Null);
	        } // else
	    }
	    /*-------------------------- mdiMain_OnPM_F6 --------------------------*/
	    /*/**
	    Handler for the 'OnPM_F7' event of the 'mdiMain' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void mdiMain_OnPM_F7(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        // The whole command is skipped when the action in wParam is not permitted.
	        if (AktionIstZulässig(Sys.wParam))
	        {
	            // FiFenster slot 12 marks the Sachkonto table as open; an open table is brought
	            // forward instead of creating a second one.
	            if (General.Var.Statics.FiFenster.Open(12))
	                Basis.Int.ZeigeFenster(General.App.Statics.tblFiKont_Sachkonto, SalWindowHandle.Null);
	            else
	            {
	                Sal.WaitCursor(true);
	                //  Sachkonto
	                tblFiKont_Sachkonto.CreateWindow(this, SalWindowHandle.Null, "");
	            } // else
	        } // If ------------------------------------------------------------------------------
	    }
	    /*-------------------------- mdiMain_OnPM_F7 --------------------------*/
	    /*/**
	    Handler for the 'OnPM_F10' event of the 'mdiMain' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void mdiMain_OnPM_F10(object sender, WindowActionsEventArgs e)			
	    {
	        // lParam selects the selection window: 3 variable period, 5 date period, 4 period, 2
	        // tax, any other value the Zeitraum window. wParam is the handle of the calling
	        // window.
	        e.Handled = true;
	        //  als  für Berichtsaufbereitung geöffnet !!
	        if (Sys.lParam == 3)
	        {
	            // An existing instance is destroyed first, so only one variable-period window
	            // exists at a time.
	            if (General.Var.Statics.gbFi_VariabelPerZeige)
	            {
	                General.App.Statics.wndVariabelPer.DestroyWindow();
	            } // if
	            // For PRODUKT_Typ 5 the window is created without an owner; otherwise the MDI
	            // window owns it. The same rule applies to every branch below.
	            if (Basis.Var.Statics.PRODUKT_Typ == 5)
	            {
	            wndVariabelPer.CreateWindow(Sys.hWndNULL, Sys.wParam.ToWindowHandle());
	            }
	            else
	            {
	            wndVariabelPer.CreateWindow(this, Sys.wParam.ToWindowHandle());
	            } // else
	        } // if
	        else if (Sys.lParam == 5)
	        {
	            // Same single-instance rule for the date-period window.
	            if (General.Var.Statics.gbFi_PerDatumZeige)
	            {
	                General.App.Statics.wndADatDatumPer.DestroyWindow();
	            } // if
	            if (Basis.Var.Statics.PRODUKT_Typ == 5)
	            {
	            wndADatDatumPer.CreateWindow(Sys.hWndNULL, Sys.wParam.ToWindowHandle());
	            }
	            else
	            {
	            wndADatDatumPer.CreateWindow(this, Sys.wParam.ToWindowHandle());
	            } // else
	        } // if
	        else if (Sys.lParam == 4)
	        {
	            // Same single-instance rule for the period window.
	            if (General.Var.Statics.gbFi_PerPeriodeZeige)
	            {
	                General.App.Statics.wndPerPeriode.DestroyWindow();
	            } // if
	            if (Basis.Var.Statics.PRODUKT_Typ == 5)
	            {
	            wndPerPeriode.CreateWindow(Sys.hWndNULL, Sys.wParam.ToWindowHandle());
	            }
	            else
	            {
	            wndPerPeriode.CreateWindow(this, Sys.wParam.ToWindowHandle());
	            } // else
	        } // if
	        else if (Sys.lParam == 2)
	        {
	            // Same single-instance rule for the tax window.
	            if (General.Var.Statics.gbFi_SteuerZeige)
	            {
	                General.App.Statics.wndSteuer.DestroyWindow();
	            } // if
	            if (Basis.Var.Statics.PRODUKT_Typ == 5)
	            {
	            wndSteuer.CreateWindow(Sys.hWndNULL, Sys.wParam.ToWindowHandle());
	            }
	            else
	            {
	            wndSteuer.CreateWindow(this, Sys.wParam.ToWindowHandle());
	            } // else
	        } // if
	        else
	        {
	            //	default: Zeitraumauswahl anzeigen
	            if (General.Var.Statics.gbFi_ZeitraumZeige)
	            {
	                //  zuvor geöffnetes Fenster zerstören
	                General.App.Statics.wndZeitraum.DestroyWindow();
	            } // if
	            // Same ownership rule as above.
	            if (Basis.Var.Statics.PRODUKT_Typ == 5)
	            {
	            wndZeitraum.CreateWindow(Sys.hWndNULL, Sys.wParam.ToWindowHandle());
	            }
	            else
	            {
	            wndZeitraum.CreateWindow(this, Sys.wParam.ToWindowHandle());
	            } // else
	        } // Else
	    }
	    /*-------------------------- mdiMain_OnPM_F10 --------------------------*/
	    /*/**
	    Handler for the 'OnPM_F11' event of the 'mdiMain' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void mdiMain_OnPM_F11(object sender, WindowActionsEventArgs e)			
	    {
	        // Same pattern as F5 for the Kostenträger table and ghWnd_KoTr, without the where
	        // reset.
	        e.Handled = true;
	        if (General.Var.Statics.ghWnd_KoTr)
	            Basis.Int.ZeigeFenster(General.Var.Statics.ghWnd_KoTr, SalWindowHandle.Null);
	        else
	        {
	            Sal.WaitCursor(true);
	            General.Var.Statics.ghWnd_KoTr = tblKTräger.CreateWindow(this, SalWindowHandle.Null);
	        } // else
	    }
	    /*-------------------------- mdiMain_OnPM_F11 --------------------------*/
	    /*/**
	    Handler for the 'OnPM_AnKrCif' event of the 'mdiMain' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void mdiMain_OnPM_AnKrCif(object sender, WindowActionsEventArgs e)			
	    {
	        // wParam is compared with ==, so a combined value such as 12 matches none of the
	        // branches. e.Return is set only for 1 and 8.
	        e.Handled = true;
	        if (Sys.wParam == 1)
	        {
	            // The return value reports whether GlobaleWerteSetzen succeeded.
	            if (Int.GlobaleWerteSetzen())
	                e.Return = SalBoolean.True;
	            else
	                e.Return = SalBoolean.False;
	        } // If ------------------------------------------------------------------------------
	        else if (Sys.wParam == 2)
	        {
	            //  RepKreis, RepName, RepParam, RepGrpCol, RepGrpVar, RepOrder
	            Int.ReportGetOrder(General.Var.Statics.g_ReportGetOrder.i_nRepGruppe, General.Var.Statics.g_ReportGetOrder.i_sRepName, General.Var.Statics.g_ReportGetOrder.i_nParam, ref General.Var.Statics.g_ReportGetOrder.i_sRepGrpCol, ref General.Var.Statics.g_ReportGetOrder.i_sRepGrpVar, ref General.Var.Statics.g_ReportGetOrder.i_sRepOrder);
	        } // ElseIf ------------------------------------------------------------------------------
	        if (Sys.wParam == 4)
	        {
	            //  RepKreis, (not used), (not used), RepGrpCol, RepGrpVar, RepOrder
	            // RepKreis, Index
	            // 	Report 351
	            General.Var.Statics.g_sReportSortText = Int.ReportGetSortText(Sys.lParam);
	        } // If ------------------------------------------------------------------------------
	        if (Sys.wParam == 8)
	        {
	            //Selektion
	            if (General.Var.Statics.gbReport_ZeigeSelektion)
	            {
	                // lParam is the handle of the caller. A dialog already open is only brought
	                // forward, with a warning when it belongs to another caller, and False tells
	                // that a dialog is already in use.
	                w_hPbRS = Sys.lParam.ToWindowHandle();
	                if (App.Statics.frmReportSelektion.hPar_WndAufrufer != w_hPbRS)
	                    Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Der Auswahldialog wurde bereits für einen anderen Report aufgerufen."));
	                App.Statics.frmReportSelektion.ShowWindow();
	                e.Return = SalBoolean.False;
	            } // If ------------------------------------------------------------------------------
	            else
	            {
	                // True means no selection dialog is shown and the caller may open one.
	                e.Return = SalBoolean.True;
	            } // Else
	        } // If ------------------------------------------------------------------------------
	        else if (Sys.wParam == 16)
	        {
	            // PARAMETERFELD 8, wert 'TRUE' -> druckausgabe, sonst DEFAULt: Vorschau
	            if (Sys.lParam)
	            {
	                SalString _tempSql;
	                // The SQL is taken from the where builder once, before the dialog is created;
	                // the dialog gets this string, not the builder.
	                _tempSql = General.Var.Statics.g_ReportSelektion.i_sRepWhereBuilder.GetSql(1);
	                frmReportSelektion.CreateWindow(Sys.hWndMDI, Sys.lParam.ToWindowHandle(), General.Var.Statics.g_ReportSelektion.i_nRepKreis, General.Var.Statics.g_ReportSelektion.i_sRepWährung, _tempSql, General.Var.Statics.g_ReportSelektion.i_sRepPeriode, General.Var.Statics.g_ReportSelektion.i_sRepAuswahl, General.Var.Statics.g_ReportSelektion.i_sRepWhereZusatz, General.Var.Statics.g_ReportSelektion.i_nRepAusgabe, General.Var.Statics.g_ReportSelektion.i_sRepFileSelect, General.Var.Statics.g_ReportSelektion.i_sRepSchlagworte);
	            } // if
	        } // ElseIf ------------------------------------------------------------------------------
	        if (Sys.wParam == 32)
	        {
	            //  aufgerufen für Planzahlenerfassung: PlanSelectStrX
	            App.Statics.tblPlanzahl.i_sPlanzahlSelect = App.Statics.tblPlanzahl.GetPlanSelectStrX(App.Statics.tblPlanzahl.inPos < 12);
	        } // If ------------------
	        if (Sys.wParam == 64)
	        {
	            //  Planungsschablone einlesen
	            tblVPlanSchablone.CreateWindow(Sys.lParam.ToWindowHandle(), Sys.lParam.ToWindowHandle());
	        }
	    }
	    /*-------------------------- mdiMain_OnPM_AnKrCif --------------------------*/
	    /*/**
	    Handler for the 'dfCiAufbau.OnWindowActions' event of the 'dfCiAufbau' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiAufbau_WindowActions(object sender, WindowActionsEventArgs e)			
	    {
	        // Only create and click are handled here; all other actions are left unhandled.
	        switch (e.ActionType)
	        {
	        case Sys.SAM_Create:
	            dfCiAufbau_OnSAM_Create(sender, e);
	            break;
	        case Sys.SAM_Click:
	            dfCiAufbau_OnSAM_Click(sender, e);
	            break;
	        } // switch
	    }
	    /*/**
	    Handler for the 'OnSAM_Create' event of the 'dfCiAufbau' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiAufbau_OnSAM_Create(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        // Registers the control as CiFenster slot 2; the same number is used with Open and
	        // Show in the click handler and in the RSNotify case 627.
	        General.Var.Statics.CiFenster.Init(2, dfCiAufbau);
	    }
	    /*/**
	    Handler for the 'OnSAM_Click' event of the 'dfCiAufbau' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiAufbau_OnSAM_Click(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        if (General.Var.Statics.CiFenster.Open(2))
	        {
	            // The MDI handle is passed as a number to Show.
	            General.Var.Statics.CiFenster.Show(2, 0, Sal.WindowHandleToNumber(this));
	            // A nonzero lParam asks the open window to execute; wParam and lParam are
	            // forwarded with message 16687.
	            if (Sys.lParam)
	            {
	                //  Modus : ausführen => Aufbau starten!
	                App.Statics.frmFAufbau.SendMessage(16687, Sys.wParam, Sys.lParam);
	            } // if
	        } // if
	        else
	        {
	            //  Aufbau-Dlg aufrufen für die Spalten- Darstellung
	            if (dlgAufbauAuswahl.ModalDialog(this, 2, ref Basis.Var.Statics.gnSqlFetch, ref nHilfe))
	            {
	                // Only created when the dialog is confirmed; gnSqlFetch and nHilfe are filled
	                // by the dialog through ref. The execute flag in lParam is not passed on here.
	                frmFAufbau.CreateWindow(this, Basis.Var.Statics.gnSqlFetch, nHilfe);
	            } // if
	        } // else
	    }
	    /*/**
	    Handler for the 'dfCiDarstSpalte.OnWindowActions' event of the 'dfCiDarstSpalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiDarstSpalte_WindowActions(object sender, WindowActionsEventArgs e)			
	    {
	        switch (e.ActionType)
	        {
	        case Sys.SAM_Create:
	            dfCiDarstSpalte_OnSAM_Create(sender, e);
	            break;
	        case Sys.SAM_Click:
	            dfCiDarstSpalte_OnSAM_Click(sender, e);
	            break;
	        } // switch
	    }
	    /*/**
	    Handler for the 'OnSAM_Create' event of the 'dfCiDarstSpalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiDarstSpalte_OnSAM_Create(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        // Registers the control as CiFenster slot 5, the number used by the click handler.
	        General.Var.Statics.CiFenster.Init(5, dfCiDarstSpalte);
	    }
	    /*/**
	    Handler for the 'OnSAM_Click' event of the 'dfCiDarstSpalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiDarstSpalte_OnSAM_Click(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        if (General.Var.Statics.CiFenster.Open(5))
	        {
	            General.Var.Statics.CiFenster.Show(5, 0, Sal.WindowHandleToNumber(this));
	            if (Sys.lParam)
	            {
	                //  Modus : ausführen => Darstellung starten!
	                App.Statics.tblFDarSpalte.SendMessage(16687, Sys.wParam, Sys.lParam);
	            } // if
	        } // if
	        else
	        {
	            //  Darstellung-Dlg aufrufen für die Spalten- Darstellung
	            if (dlgAufbauAuswahl.ModalDialog(this, 5, ref Basis.Var.Statics.gnSqlFetch, ref nHilfe))
	            {
	                // Created only after confirmation; only nHilfe from the dialog is passed.
	                tblFDarSpalte.CreateWindow(this, nHilfe);
	            } // if
	        } // else
	    }
	    /*/**
	    Handler for the 'dfCiEinzelspalte.OnWindowActions' event of the 'dfCiEinzelspalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiEinzelspalte_WindowActions(object sender, WindowActionsEventArgs e)			
	    {
	        switch (e.ActionType)
	        {
	        case Sys.SAM_Create:
	            dfCiEinzelspalte_OnSAM_Create(sender, e);
	            break;
	        case Sys.SAM_Click:
	            dfCiEinzelspalte_OnSAM_Click(sender, e);
	            break;
	        } // switch
	    }
	    /*/**
	    Handler for the 'OnSAM_Create' event of the 'dfCiEinzelspalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiEinzelspalte_OnSAM_Create(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        // Registers the control as CiFenster slot 6.
	        General.Var.Statics.CiFenster.Init(6, dfCiEinzelspalte);
	    }
	    /*/**
	    Handler for the 'OnSAM_Click' event of the 'dfCiEinzelspalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiEinzelspalte_OnSAM_Click(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        if (General.Var.Statics.CiFenster.Open(6))
	        {
	            General.Var.Statics.CiFenster.Show(6, 0, Sal.WindowHandleToNumber(this));
	            // A nonzero lParam makes the open window execute through message 16687.
	            if (Sys.lParam)
	            {
	                //  Modus : ausführen => Darstellung starten!
	                General.App.Statics.tblVEinzelspalte.SendMessage(16687, Sys.wParam, Sys.lParam);
	            } // if
	        } // if
	        else
	        {
	            //  Darstellung-Dlg aufrufen für die Spalten- Darstellung
	            tblVEinzelspalte.CreateWindow(this, Sys.lParam.ToWindowHandle());
	        } // else
	    }
	    /*/**
	    Handler for the 'dfCiNullSpalte.OnWindowActions' event of the 'dfCiNullSpalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiNullSpalte_WindowActions(object sender, WindowActionsEventArgs e)			
	    {
	        switch (e.ActionType)
	        {
	        case Sys.SAM_Create:
	            dfCiNullSpalte_OnSAM_Create(sender, e);
	            break;
	        case Sys.SAM_Click:
	            dfCiNullSpalte_OnSAM_Click(sender, e);
	            break;
	        } // switch
	    }
	    /*/**
	    Handler for the 'OnSAM_Create' event of the 'dfCiNullSpalte' object.

	    @param sender (object) :
	        Object reference that signalled the action.
	    @param e (WindowActionsEventArgs) :
	        Additional event information.
	 */
	    private void dfCiNullSpalte_OnSAM_Create(object sender, WindowActionsEventArgs e)			
	    {
	        e.Handled = true;
	        // Registers the control as CiFenster slot 7.
	        General.Var.Statics.CiFenster.Init(7, dfCiNullSpalte);
	    }
	}
}
