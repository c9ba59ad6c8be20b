/*
 * Configures the account-based variant of the structure window. It hands the base class the table,
 * key column and company filter it works on, and answers the base class's PM.Hallo requests with
 * account work. WindowActions routes the create, create-complete, destroy and PM.Hallo messages to
 * handlers. The create and destroy handlers forward the message to the base class and call
 * CiFenster with id 2. PM.Hallo entries are text with the account number left-justified in a
 * 10-character column, followed by the name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Basis.Var;
using Pelsaria.PelsaLin.General;
using Pelsaria.PelsaLin.General.Var;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
    public class frmFAufbau : Pelsaria.PelsaLin.General.clsCif_frmAufbau
	{

#region SAM/DAM: Eigenschaften (Properties)

		/// <summary>
		/// Bind targets of the case-1 query: each fetch writes the account number and name here
		/// before the row becomes list text.
		/// </summary>
		public SalNumber nEinzelNr = 0;
		public SalString sName = "";
		/// <summary>
		/// Ids from the caller, copied into the base-class fields inFirma and inAufbau when the
		/// window is created.
		/// </summary>
		public SalNumber nPar_Firma;
		public SalNumber nPar_Aufbau;

#endregion

		private System.ComponentModel.IContainer components;

		public frmFAufbau(SalNumber nPar_Firma,SalNumber nPar_Aufbau)
		{
			// Registered first, so App.Statics.frmFAufbau refers to this window from construction
			// on; Dispose clears it again.
			App.Statics.frmFAufbau = this;
			this.nPar_Firma = nPar_Firma;
			this.nPar_Aufbau = nPar_Aufbau;
			InitializeComponent();
		}/* frmFAufbau() */






#region Ereignisroutinen (Basis, DAM/SAM-Triggermeldungen)


		public static frmFAufbau CreateWindow(System.Windows.Forms.Control owner,SalNumber nPar_Firma,SalNumber nPar_Aufbau)
		{
			frmFAufbau frmFAufbau = new frmFAufbau(nPar_Firma,nPar_Aufbau);
			frmFAufbau.Show(owner);
			return frmFAufbau;
		}
		[System.Diagnostics.DebuggerStepThrough]
		public static frmFAufbau FromHandle(SalWindowHandle handle)
		{
			return (frmFAufbau)Pelsaria.PPJ.Runtime.Windows.SalWindow.FromHandle(handle,typeof(frmFAufbau));
		}
		private void frmFAufbau_WindowActions(object sender,Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch(e.ActionType)
			{
				case UMSG.Create:
				{
					this.frmFAufbau_OnUMSG_Create(sender,e);
					break;
				}
				case Sys.SAM_CreateComplete:
				{
					this.frmFAufbau_OnSAM_CreateComplete(sender,e);
					break;
				}
				case UMSG.Destroy:
				{
					this.frmFAufbau_OnUMSG_Destroy(sender,e);
					break;
				}
				case PM.Hallo:
				{
					this.frmFAufbau_OnPM_Hallo(sender,e);
					break;
				}
			}
		}
		private void frmFAufbau_OnUMSG_Create(object sender,Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
				e.Handled = true;

				inFirma = nPar_Firma;
				inAufbau = nPar_Aufbau;
				isAuswertungTabelle = "cif_auswertung";
				isAuswertungRefID = "i_auswert_refid";

				//# Bei einer Ohnefibu-Lizenz muss der Aufbau auch firmenübergreifende Auswertungen enthalten dürfen.
				//!# (Konzern-Auswertungen)
				if(Basis.Var.Statics.gbOhneFibu == 2)
				{
					// The filter is SQL condition text; with gsFirmRefID 7 it reads (i_firm_refid
					// = 0 OR i_firm_refid = 7), so company-0 rows match too.
					isAuswertungFirma = "(i_firm_refid = 0 OR i_firm_refid = "+Basis.Var.Statics.gsFirmRefID+")";
				} /* if */
				else
				{
					isAuswertungFirma = "i_firm_refid = "+Basis.Var.Statics.gsFirmRefID;
				} /* if */
				ibMitBezug = 1;

				isNameKonto = Basis.Int.NLSTranslate("Konto");
				isNameKonten = Basis.Int.NLSTranslate("Konten");

				this.isIniSection = "Chefinfo";
				isHilfedatei = Pelsaria.PelsaLin.Basis.fcGlobal_NetHelp.GetHilfePfad(1037);
				inHilfeNr = (SalNumber) Pelsaria.PelsaLin.Basis.Enums.Hilfe_Cif.Aufbau;

				//Setze die Fenstergroesse und Position auf bekannte Werte
				Sal.SendClassMessage(UMSG.Create,Sys.wParam,Sys.lParam);
				// The base-class create runs first, then the window is registered with CiFenster
				// under id 2 with the MDI frame, and it stays hidden until create-complete.
				General.Var.Statics.CiFenster.Create(2,this,Sys.hWndMDI);

				//Fenster ist noch verborgen

				HideWindow();
		}
		private void frmFAufbau_OnSAM_CreateComplete(object sender,Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
				e.Handled = true;
				Sal.SendClassMessage(Sys.SAM_CreateComplete,Sys.wParam,Sys.lParam);
				//jetzt kann es angezeigt werden
				ShowWindow();

				// When bit 1 of gbOhneFibu is set and cmbsAuswertung has more than 5 entries, the
				// window warns and closes itself right after being shown.
				if((Basis.Var.Statics.gbOhneFibu & 1) != 0
					&& cmbsAuswertung.GetListItemsCount() > 5)
				{
					General.Int.FiBeep(Basis.Int.NLSTranslate("Es sind mit der von Ihnen lizenzierten Version nur maximal 5 Aufbauten erlaubt."));
					DestroyWindow();
				} /* if */
		}
		private void frmFAufbau_OnUMSG_Destroy(object sender,Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
				e.Handled = true;
				// Releases id 2 in CiFenster before the base class handles the destroy.
				General.Var.Statics.CiFenster.Destroy(2);
				Sal.SendClassMessage(UMSG.Destroy,Sys.wParam,Sys.lParam);
		}
		private void frmFAufbau_OnPM_Hallo(object sender,Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
				e.Handled = true;
				
				// wParam selects the operation, lParam is the handle of the list or field to fill
				// or read, and e.Return reports success.
				switch((int)Sys.wParam)
				{
					case 1:
					{
						//Standardaufbau

						Basis.Var.Statics.gsSqlString = "SELECT i_konto, c_name\r\n" + 
"INTO :nEinzelNr, :sName\r\n" + 
"FROM fibu_konto"+Basis.Int.SqlTableHint()+"\r\n" + 
"WHERE i_firm_refid = "+Basis.Var.Statics.gsFirmRefID+"\r\n" + 
"AND c_kontoart = 'KO'\r\n" + 
"AND si_klasse >= 0 \r\n" + 
"ORDER BY i_konto";/*EndSQL*/
						// Fills the lParam list with every 'KO' account of the current company
						// whose class is 0 or higher. If the statement fails, the else branch sets
						// e.Return to false.
						if(Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString,(Pelsaria.PPJ.Runtime.Sql.WhenSqlErrorHandler)((Pelsaria.PPJ.Runtime.Sql.SalSqlHandle hSql)=>
 				{ 
				return (SalBoolean)false; }
)))
						{
							while(Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch) == true)
							{
							// gnSqlFetch is reused to hold the count returned by ToString, which
							// sets the padding. For example, 4400 gives 4 characters and 6 spaces,
							// so the name starts after the 10th character.
							Basis.Var.Statics.gnSqlFetch = nEinzelNr.ToString(0,ref sText);
				
							//# Konto allein verwenden
							sText = sText + ((SalString)" ").Repeat((int)(10 - Basis.Var.Statics.gnSqlFetch)) + sName;
							Sys.lParam.ToWindowHandle().AddListItem(sText);

							}/* while */

						}
						else
						{
							e.Return = false;
							return;
						}

						e.Return = true;
						return;
					}
					case 2:
					{
						// Splits an entry back into its fields. For example, '4400      Bank'
						// yields 4400 from the first 9 characters and 'Bank' from everything after
						// the first 10.
						sText = Sys.lParam.ToWindowHandle().GetText(100);

						//# Konto allein verwenden
						dfsKonto.Text = (string)sText.Left(9).ToNumber().ToString(0);
						dfsText.Text = (string)sText.Right(sText.Length - 10);
							
						e.Return = true;
						return;

					}
					case 3:
					{
						//# Konto allein verwenden
						sText = dfsKonto.Text + ((SalString)" ").Repeat(10 - dfsKonto.Text.Length) + dfsText.Text;

						// Writes the entry in the same 10-column layout, so '4400' and 'Bank'
						// become '4400' plus 6 spaces plus 'Bank'.
						Sys.lParam.ToWindowHandle().SetText(sText);
							
						e.Return = true;
						return;
					}
					case 4:
					{
						// Fills the list with the four check categories; their order is what case
						// 5 maps from the selected index.
						Sys.lParam.ToWindowHandle().ClearList();
						Sys.lParam.ToWindowHandle().AddListItem(Basis.Int.NLSTranslate("fehlende Bilanz-Aktiv-Konten"));
						Sys.lParam.ToWindowHandle().AddListItem(Basis.Int.NLSTranslate("fehlende Bilanz-Passiv-Konten"));
						Sys.lParam.ToWindowHandle().AddListItem(Basis.Int.NLSTranslate("fehlende GuV-Konten"));
						Sys.lParam.ToWindowHandle().AddListItem(Basis.Int.NLSTranslate("fehlende Konten ohne Zuordnung"));
		
						Sys.lParam.ToWindowHandle().SetListSelectedIndex(0);
						
						e.Return = true;
						
						return;
	
					}
					case 5:
					{
						//Pruefung, welche alten Abschlusskonten noch ungenutzt sind
						switch((short)Sys.lParam.ToWindowHandle().GetListSelectedIndex())
						{
							// Maps the selected index to an si_klasse value: 0 to 1, 1 to 2, 2 to
							// 4, and 3 to 0, following the labels added in case 4.
							case 0:
							{
								nKontoArt = 1;
								break;
							}
							case 1:
							{
								nKontoArt = 2;
								break;
							}
							case 2:
							{
								nKontoArt = 4;
								break;
							}
							case 3:
							{
								nKontoArt = 0;
								break;
							}
						}
						lbAufbau.picStdLeaf = 4;

						Basis.Var.Statics.gsSqlString = "SELECT i_konto, c_name\r\n" + 

"FROM fibu_konto"+Basis.Int.SqlTableHint()+"\r\n" + 
"WHERE i_firm_refid = "+Basis.Var.Statics.gsFirmRefID+"\r\n" + 
"AND c_kontoart = 'KO'\r\n" + 
"AND si_klasse = "+Basis.Int.SqlConvertToInteger(":nKontoArt")+"\r\n" + 
"ORDER BY i_konto \r\n" + 
"INTO :nKonto, :sText";/*EndSQL*/
						// Uses the window's own hSql handle. If the statement fails, the handler
						// returns without setting e.Return.
						if(this.hSql.PrepareAndExecute(Basis.Var.Statics.gsSqlString) == true)
						{

						   while(this.hSql.FetchNext(ref Basis.Var.Statics.gnSqlFetch) == true)
						   {
								// Only rows fetched with status 0 are checked, and each account
								// name is shown in FiHinweis.
								if(Basis.Var.Statics.gnSqlFetch == 0)
								{
									General.Var.Statics.FiHinweis.Text(sText);
									nCurrent = 0;
									bFound = 0;
									// Linear search of saKonten from 0 to nMax. With i_bIsNumeric,
									// the zero-padded form is tried first (12 as '0012'); the
									// plain form '12' matches in either mode.
									while(nCurrent<nMax)
									{
										if(i_bIsNumeric && saKonten[(int)nCurrent]==nKonto.ToString("#0000"))
										{
											bFound = 1;
											break;
										}
										else if(saKonten[(int)nCurrent]==nKonto.ToString(0))
										{
											bFound = 1;
											break;
										}
										nCurrent += 1;
									} /* while */
									// Accounts not found are appended to saNeuKonten and
									// saNeuKontenBez at index nNeuMax, which keeps counting across
									// rows.
									if(bFound == 0)
									{
										saNeuKonten[(int)nNeuMax] = nKonto.ToString(0);
										saNeuKontenBez[(int)nNeuMax] = sText;
										nNeuMax += 1;
									} /* if */
								} /* if */
							}/* while */

							e.Return = true;
							return;
						} /* if */
						return;
					}	
				} /* switch */
			
		}
		private void InitializeComponent()
		{
            this.frame1.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // frame1
            // 
            this.frame1.TabIndex = 1;
            // 
            // dfsKonto
            // 
            this.dfsKonto.TabIndex = 0;
            // 
            // StatusBar
            // 
            this.StatusBar.Visible = false;
            // 
            // frmFAufbau
            // 
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Location = new System.Drawing.Point(319, 113);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmFAufbau";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.frmFAufbau_WindowActions);
            this.frame1.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);

		}/* InitializeComponent() */

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			// Clears the static reference only if it still points to this instance, so a newer
			// window registered there is left in place.
			if(App.Statics.frmFAufbau == this)
			{
				App.Statics.frmFAufbau = null;
			}
			base.Dispose(disposing);
		}/* Dispose */

#endregion

	} /* frmFAufbau */
} /* Pelsaria.PelsaLin.Chefinfo */
