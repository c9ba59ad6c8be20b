/*
 * Table window for column layouts in cif_darstellung, filtered to company 0 or the current
 * company. The constructor registers the instance in App.Statics. UMSG.Create fills the inherited
 * selection settings and then forwards to the class handler. CreateComplete picks the first layout
 * from the parameter, or else from the saved profile, or else clicks pbF12. Destroy saves the
 * current layout ID to the same profile key. PM.Hallo loads the column name list, and RowValidate
 * fills empty cells of a row from cif_einzelspalte.
 */
using System;
using System.IO;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;

using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public class tblFDarSpalte : clsCif_tblSpalten
	{
		/// <summary>
		/// nHilfe1 to nHilfe3 are the three numbers read from and written to the profile. Only
		/// nHilfe1 carries the selected layout ID.
		/// </summary>
		public SalNumber nPar_Auswahl, nHilfe1 = 0, nHilfe2 = 0, nHilfe3 = 0;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Receives the six columns fetched in RowValidate, in elements 1 to 6.
		/// </summary>
		public SalArray<SalString> saWert = new SalArray<SalString>();
		/// <summary>
		/// Bound by the INTO clause in PM.Hallo case 1, so each FetchNext overwrites it with the
		/// next name.
		/// </summary>
		public SalString sEinzelSpalte = "";
		
		public tblFDarSpalte( SalNumber nPar_Auswahl )
		{
			// Dispose clears this reference only while it still points at this instance.
			App.Statics.tblFDarSpalte = this;
			
			this.nPar_Auswahl = nPar_Auswahl;
			InitializeComponent();
		}

		public static tblFDarSpalte CreateWindow( Control owner, SalNumber nPar_Auswahl )
		{
			tblFDarSpalte newForm = new tblFDarSpalte( nPar_Auswahl );
			newForm.Show( owner );
			return newForm;
		}

		
		[System.Diagnostics.DebuggerStepThrough()]
		public static tblFDarSpalte FromHandle( SalWindowHandle handle )
		{
			return (tblFDarSpalte) SalWindow.FromHandle( handle, typeof(tblFDarSpalte) );
		}

		private void tblFDarSpalte_WindowActions( System.Object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case UMSG.Create:
					tblFDarSpalte_OnUMSG_Create( sender, e );
					break;
				case SAM.CreateComplete:
					tblFDarSpalte_OnSAM_CreateComplete( sender, e );
					break;
				case UMSG.Destroy:
					tblFDarSpalte_OnUMSG_Destroy( sender, e );
					break;
				case PM.Hallo:
					tblFDarSpalte_OnPM_Hallo( sender, e );
					break;
				case SAM.RowValidate:
					tblFDarSpalte_OnSAM_RowValidate( sender, e );
					break;
			}
		}

		private void tblFDarSpalte_OnUMSG_Create( System.Object sender, WindowActionsEventArgs e )
		{
			e.Handled = true;
			
			// These fields configure the inherited selection lookup. For example, gsFirmRefID "7"
			// gives the filter "( i_firm_refid = 0 OR i_firm_refid = 7 )".
			inAuswahl = nPar_Auswahl;
			isAuswahlTabelle = "cif_darstellung";
			isAuswahlID = "i_darstell_refid";
			isAuswahlFirma = "( i_firm_refid = 0 OR i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " )";
			isAuswahlFirmID = "i_firm_refid";
			isAuswahlSelect = ", c_beschreibung, si_art";
			// The INTO targets pair with the extra select columns by position: c_beschreibung goes
			// to dfsBeschreibung and si_art goes to inMaxSpalten.
			isAuswahlInto = ", :dfsBeschreibung, :inMaxSpalten";
			
			isIniSection = "Chefinfo";
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad( 1037 );
			inHilfeNr = (int)Basis.Enums.Hilfe_Cif.Spalten;
			
			// Forwarded only after the fields above are set, so the class handler sees them.
			Sal.SendClassMessage( UMSG.Create, Sys.wParam, Sys.lParam );
			General.Var.Statics.CiFenster.Create( 5, this, Sys.hWndMDI );
		}

		private void tblFDarSpalte_OnSAM_CreateComplete( System.Object sender, WindowActionsEventArgs e )
		{
			SalString sIniSection;
			
			e.Handled = true;
			
			// A nonzero parameter selects that layout directly. Zero falls back to the layout
			// saved at the last close.
			if ( nPar_Auswahl )
			{
				dfnAuswahl.Number = nPar_Auswahl;
				dfnAuswahl.SendMessage( SAM.Click, 0, 0 );
			}
			else
			{
				// The section is the name of CiFenster slot 5, plus "1_", plus the company ID.
				// Destroy writes to the same key.
				sIniSection = General.Var.Statics.CiFenster.Name( 5 ) + "1_" + Basis.Var.Statics.gsFirmRefID;
				if ( Basis.Int.ProfileRead3Numbers( "Chefinfo", sIniSection, ref nHilfe1, ref nHilfe2, ref nHilfe3 ) )
				{
					dfnAuswahl.Number = nHilfe1;
					dfnAuswahl.SendMessage( SAM.Click, 0, 0 );
				}
				else
					pbF12.SendMessage( SAM.Click, 0, 0 );
			}
			Sal.SendClassMessage( SAM.CreateComplete, Sys.wParam, Sys.lParam );
			
			// The check runs after the class CreateComplete. If bit 1 of gbOhneFibu is set and
			// there are more than 5 layouts, the window beeps with the message and closes itself.
			if ( (Basis.Var.Statics.gbOhneFibu & 1) && cmbsAuswahl.GetListItemsCount() > 5 )
			{
				General.Int.FiBeep( Basis.Int.NLSTranslate( "Es sind mit der von Ihnen lizenzierten Version nur maximal 5 Spaltenaufbauten erlaubt." ) );
				DestroyWindow();
			}
		}

		private void tblFDarSpalte_OnUMSG_Destroy( System.Object sender, WindowActionsEventArgs e )
		{
			SalString sIniSection;
			
			e.Handled = true;
			
			// The class Destroy runs first, and then the layout ID in dfnAuswahl is stored.
			Sal.SendClassMessage( UMSG.Destroy, Sys.wParam, Sys.lParam );
			
			nHilfe1 = dfnAuswahl.Number;
			nHilfe2 = 0;
			nHilfe3 = 0;
			
			sIniSection = General.Var.Statics.CiFenster.Name( 5 ) + "1_" + Basis.Var.Statics.gsFirmRefID;
			Basis.Int.ProfileWrite3Numbers( "Chefinfo", sIniSection, nHilfe1, nHilfe2, nHilfe3 );
			
			// Releases slot 5, which was registered in UMSG.Create.
			General.Var.Statics.CiFenster.Destroy( 5 );
		}

		private void tblFDarSpalte_OnPM_Hallo( System.Object sender, WindowActionsEventArgs e )
		{
			SalBoolean bDummy;
			e.Handled = true;
			
			// Case 1 fills the csSpalte choice list. Case 2 gives inMaxSpalten a default.
			switch ( (int) Sys.wParam )
			{
				case 1:
					// When global option 68 is nonzero, two fixed entries are added. Otherwise
					// CifFunktionsSpalten fills the list. Either way, the names from
					// cif_einzelspalte are appended afterwards.
					if ( Basis.Var.Statics.GlobalOption.GetNumber( 68 ) )
					{
						csSpalte.AddListItem( Basis.Var.Statics.CIF_DarstSpalte_Leer_Str );
						csSpalte.AddListItem( Basis.Var.Statics.CIF_DarstSpalte_Anzeige_Str );
					}
					else
						General.Int.CifFunktionsSpalten( 239, 0, csSpalte );
					
					Basis.Var.Statics.gsSqlString = "SELECT c_name\r\n"
					                        + "FROM cif_einzelspalte\r\n"
					                        + "WHERE i_firm_refid = 0 OR i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
					                        + "INTO :sEinzelSpalte\r\n"
					                        + "ORDER BY c_name";
					
					// SQL errors go to SqlCheckError. If the call returns false, no rows are
					// fetched.
					bDummy = Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute( Basis.Var.Statics.gsSqlString, hSql =>
						Basis.Int.SqlCheckError( Basis.Var.Statics.ghSqlGlobal, SalWindowHandle.Null, "", 0 ) );
					if ( bDummy )
					{
						while ( Basis.Var.Statics.ghSqlGlobal.FetchNext( ref Basis.Var.Statics.gnSqlFetch ) )
						{
							if ( csSpalte.AddListItem( sEinzelSpalte ) < 0 )
								nHilfe = 0;
						}
					}
					break;
				case 2:
					// A value of zero or null becomes 30.
					if ( !inMaxSpalten )
						inMaxSpalten = 30;
					break;
			}
		}

		private void tblFDarSpalte_OnSAM_RowValidate( System.Object sender, WindowActionsEventArgs e )
		{
			e.Handled = true;
			
			// Column IDs 0 and 99 skip the lookup and go straight to the class validation.
			if ( cnSpalteID.Number != 0 && cnSpalteID.Number != 99 )
			{
				Basis.Var.Statics.gsSqlString = "SELECT c_darspalte, c_ueberschrift_1, c_ueberschrift_2, c_ueberschrift_3, c_format, si_vorjahr\r\n"
				                        + "FROM cif_einzelspalte\r\n"
				                        + "WHERE (i_firm_refid = 0 OR i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + ")\r\n"
				                        + "AND c_name = '" + Basis.Int.SqlFormatString( csSpalte.Text ) + "'\r\n"
				                        + "INTO :saWert[1], :saWert[2], :saWert[3], :saWert[4], :saWert[5], :saWert[6]";
				
				// If the query fails or no name matches, control falls through to the class
				// RowValidate.
				if ( Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute( Basis.Var.Statics.gsSqlString ) && Basis.Var.Statics.ghSqlGlobal.FetchNext( ref Basis.Var.Statics.gnSqlFetch ) )
				{
					// Validates the fetched c_darspalte in saWert[1]. On failure, focus returns to
					// the column cell and the row is rejected.
					if ( !General.Int.CifSpaltePrüfeSpalte( ref i_bVorjahresSpalten, ref saWert.GetArray( 1 )[1], ref nHilfe, naSpaltenElement, 1, false ) )
					{
						this.SetFocusCell( Sys.lParam, this.csSpalte );
						e.Return = Basis.Int.MessageCancel( Basis.Int.NLSTranslate( "Bitte geben Sie eine zulässige Spalte an." ) );
						return;
					}
					
					// Only empty cells take the stored defaults, so text the user typed is kept.
					if ( !( csÜberschrift1.Text != "" ) )
						csÜberschrift1.Text = saWert[2];
					if ( !( csÜberschrift2.Text != "" ) )
						csÜberschrift2.Text = saWert[3];
					if ( !( csÜberschrift3.Text != "" ) )
						csÜberschrift3.Text = saWert[4];
					if ( !( csFormat.Text != "" ) )
						csFormat.Text = saWert[5];
					
					// The previous-year value is applied only when previous-year columns are
					// enabled and si_vorjahr is greater than 0. Otherwise the cell is set to null.
					if ( i_bVorjahresSpalten && saWert[6].ToNumber() > 0 )
						cnVorjahr.Number = saWert[6].ToNumber();
					else
						cnVorjahr.Number = SalNumber.Null;
					
					// A successful lookup returns 1 without calling the class RowValidate.
					e.Return = 1;
					return;
				}
			}
			
			e.Return = Sal.SendClassMessage( SAM.RowValidate, Sys.wParam, Sys.lParam );
		}

		private void pbOk_WindowActions( System.Object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case SAM.Create:
					pbOk_OnSAM_Create( sender, e );
					break;
			}
		}

		private void pbOk_OnSAM_Create( System.Object sender, WindowActionsEventArgs e )
		{
			e.Handled = true;
			
			// The OK button is hidden when the user lacks the right for CiFenster slot 5.
			if ( !General.Var.Statics.CiFenster.Recht( 5 ) )
				pbOk.HideWindow();
			
			Sal.SendClassMessage( SAM.Create, Sys.wParam, Sys.lParam );
		}

		/// <summary>
		/// Sets layout and tab order, and attaches the WindowActions handlers for the form and for
		/// pbOk.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( tblFDarSpalte ) );
			this.ToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.picPelsaria).BeginInit();
			((System.ComponentModel.ISupportInitialize) this.picSage).BeginInit();
			this.SuspendLayout();
			// 
			// dfsBeschreibung
			// 
			this.dfsBeschreibung.Visible = false;
			// 
			// pbExport
			// 
			this.pbExport.TabIndex = 16;
			// 
			// pbImport
			// 
			this.pbImport.TabIndex = 17;
			// 
			// pbDrucken
			// 
			this.pbDrucken.TabIndex = 13;
			// 
			// pbEinlesen
			// 
			this.pbEinlesen.TabIndex = 4;
			// 
			// pbInsertNewRow
			// 
			this.pbInsertNewRow.TabIndex = 14;
			// 
			// pbDeleteBlankRow
			// 
			this.pbDeleteBlankRow.TabIndex = 15;
			// 
			// pbPosUp
			// 
			this.pbPosUp.TabIndex = 18;
			// 
			// pbPosDown
			// 
			this.pbPosDown.TabIndex = 19;
			// 
			// pbOk
			// 
			this.pbOk.TabIndex = 5;
			pbOk.WindowActions += new WindowActionsEventHandler( pbOk_WindowActions );
			// 
			// ToolBar
			// 
			this.ToolBar.Size = new System.Drawing.Size( 884, 45 );
			// 
			// StatusBar
			// 
			this.StatusBar.Size = new System.Drawing.Size( 884, 22 );
			// 
			// dfnRowCount
			// 
			this.dfnRowCount.TabIndex = 9;
			// 
			// dfnSortierung
			// 
			this.dfnSortierung.TabIndex = 7;
			// 
			// dfsSortierung
			// 
			this.dfsSortierung.TabIndex = 8;
			// 
			// pbÜbernahme
			// 
			this.pbÜbernahme.TabIndex = 10;
			// 
			// pbEsc
			// 
			this.pbEsc.TabIndex = 11;
			// 
			// pbF12
			// 
			this.pbF12.TabIndex = 12;
			// 
			// lblMaskenName
			// 
			this.lblMaskenName.Location = new System.Drawing.Point( 663, 14 );
			// 
			// picPelsaria
			// 
			this.picPelsaria.Location = new System.Drawing.Point( 734, 0 );
			// 
			// picSage
			// 
			this.picSage.Location = new System.Drawing.Point( 734, 0 );
			// 
			// tblFDarSpalte
			// 
			this.ClientSize = new System.Drawing.Size( 884, 382 );
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size( 900, 420 );
			this.Name = "tblFDarSpalte";
			WindowActions += new WindowActionsEventHandler( tblFDarSpalte_WindowActions );
			this.ToolBar.ResumeLayout( false );
			this.ToolBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize) this.picPelsaria).EndInit();
			((System.ComponentModel.ISupportInitialize) this.picSage).EndInit();
			this.ResumeLayout( false );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
					components.Dispose();
			}

			// As in the constructor, the App.Statics reference is cleared only if it still refers
			// to this window.
			if ( App.Statics.tblFDarSpalte == this )
				App.Statics.tblFDarSpalte = null;

			base.Dispose( disposing );
		}
	}
}
