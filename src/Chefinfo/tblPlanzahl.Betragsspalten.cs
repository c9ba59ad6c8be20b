/*$nl_netstart$*/
using System.Windows.Forms;

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Api;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Structs;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class tblPlanzahl
	{
/*$nl_netstop$*/
		/* BEGIN EXTENSION OnPM_RS */
		private void tblPlanzahl_OnPM_RS( object sender, WindowActionsEventArgs e )
		{
#region __MSL__OnPM_RS
			/****************************
				OnPM_RS
			****************************/
			e.Handled = true;
			// The flag is cast to SalBoolean before testing, so any nonzero value takes the
			// planning branch. The two branches differ in the window-name index passed first (10
			// or 11) and in which pieces go into the second and third header parts.
			if ( (SalBoolean)bPar_Planzahlen ) /* Planungszahlen ? */
			{
				// The second part joins the scenario text and its description with a space. The
				// third part is the translated label, the year formatted with zero decimals (12.0
				// prints as "12"), and ", " plus the Buchkreis text only while that combo is
				// visible. When it is hidden, StringIFF yields SalString.Null and nothing is
				// appended.
				RSFibu.SetHeader( General.Var.Statics.CiFenster.Name( 10, 0 ), cmbsSzenario.Text + " " + cmbsSzenario.isBeschreibung, Basis.Int.NLSTranslate( "Geschäftsjahr" ) + ": " + dfnJahr.Number.ToString( 0 ) + Basis.Int.StringIFF( cmbBuchkreis.IsVisible(), ", " + cmbBuchkreis.Text, SalString.Null ) );
			}
			else
			{
				// In this branch the Buchkreis text takes the second slot on its own, with no
				// leading comma, or SalString.Null when the combo is hidden. The year label moves
				// to the third slot, and no scenario data is used.
				RSFibu.SetHeader( General.Var.Statics.CiFenster.Name( 11, 0 ), Basis.Int.StringIFF( cmbBuchkreis.IsVisible(), cmbBuchkreis.Text, SalString.Null ), Basis.Int.NLSTranslate( "Geschäftsjahr" ) + ": " + dfnJahr.Number.ToString( 0 ) );
			}
			// The report file is set only for MRT output. It is set after SetHeader and before the
			// title is read for the hint below.
			if ( alsMRT )
			{
				// The second argument is passed as an empty string.
				RSFibu.SetReport( "ci_plan.mrt", "" );
			}
			// RSFibu.sTitel is read only after SetHeader and SetReport have run.
			General.Var.Statics.FiHinweis.Oben( RSFibu.sTitel );
			// The lower hint line shows a translated progress text while the data step below runs.
			General.Var.Statics.FiHinweis.Unten( Basis.Int.NLSTranslate( "Daten ermitteln..." ) );
			// The order matters: DefMRT runs before the message is sent and MRTAusgabe only after
			// the hint ends. SetMRT in the fetch handler stores lines, so the MRT definition must
			// exist before any fetch and be output after it.
			if ( alsMRT ) { DefMRT(); }
			// The hint opened above is closed only after this call returns, so it stays visible
			// for the whole call.
			SendMessage( 8206, 0, 0 );
			// The hint is closed before MRTAusgabe, so MRT output is not covered by the progress
			// text.
			General.Var.Statics.FiHinweis.Ende();
			// This runs last and only for MRT output, after every line has been stored by SetMRT.
			if ( alsMRT ) { MRTAusgabe(); }
#endregion __MSL__OnPM_RS
		} /* END EXTENSION OnPM_RS */


		/* BEGIN EXTENSION OnSAM_ReportFetchNext */
		private void tblPlanzahl_OnSAM_ReportFetchNext( object sender, WindowActionsEventArgs e )
		{
#region __MSL__OnSAM_ReportFetchNext
			/********************************
				OnSAM_ReportFetchNext
			*********************************/
			e.Handled = true;

			// Starting at -1 makes the search begin before the first row. FindNextRow writes the
			// found row back into nRow by ref on each pass.
			nRow = -1;
			// All matching rows are walked within this single call. The loop ends when FindNextRow
			// returns false, so an empty table gives no pass and no SetMRT call.
			while ( FindNextRow( ref nRow, 0, 0 ) )
			{
				// Setting the context row makes the cnEig and cnEur reads below return this row's
				// values, not the focused row's.
				SetContextRow( nRow );
				/* Buchungswärung ist Euro --> Planzahl in Euro */
				if ( rbEigen.Checked || ( rbBeides.Checked && (SalNumber)dfnJahr.Number < Basis.Int.GlobalErmJahr( Basis.Var.Statics.gdtFirmaInEuro ) ) )
				{ /* --> Zahlen in Eigenwährung */
					// This branch runs when rbEigen is checked, or when rbBeides is checked and
					// the year is below GlobalErmJahr(gdtFirmaInEuro). For example, if that
					// returns 10, year 9 lands here and year 10 goes to the Eur branch. naMonat is
					// filled at indexes 1 to 12 only; index 0 is never written here.
					naMonat[1] = cnEig1.Number;
					naMonat[2] = cnEig2.Number;
					naMonat[3] = cnEig3.Number;
					naMonat[4] = cnEig4.Number;
					naMonat[5] = cnEig5.Number;
					naMonat[6] = cnEig6.Number;
					naMonat[7] = cnEig7.Number;
					naMonat[8] = cnEig8.Number;
					naMonat[9] = cnEig9.Number;
					naMonat[10] = cnEig10.Number;
					naMonat[11] = cnEig11.Number;
					naMonat[12] = cnEig12.Number;
				}
				else
				{
					// This branch is reached when rbEigen is unchecked and either rbBeides is
					// unchecked or the year is not below the threshold year. Month n always maps
					// to cnEurn, the same index scheme as the branch above.
					naMonat[1] = cnEur1.Number; /* Planzahlen in Euro */
					naMonat[2] = cnEur2.Number;
					naMonat[3] = cnEur3.Number;
					naMonat[4] = cnEur4.Number;
					naMonat[5] = cnEur5.Number;
					naMonat[6] = cnEur6.Number;
					naMonat[7] = cnEur7.Number;
					naMonat[8] = cnEur8.Number;
					naMonat[9] = cnEur9.Number;
					naMonat[10] = cnEur10.Number;
					naMonat[11] = cnEur11.Number;
					naMonat[12] = cnEur12.Number;
				} /* --> Planungszahlen */
				/* MRT-Line speichern */
				if ( alsMRT ) { SetMRT(); }
			}
			// e.Return is set to true after the loop whatever the row count, including when no row
			// was found.
			e.Return = true;
#endregion __MSL__OnSAM_ReportFetchNext
		} /* END EXTENSION OnSAM_ReportFetchNext */


		/* BEGIN EXTENSION OnSAM_ContextMenu */
		private void tblPlanzahl_OnSAM_ContextMenu( object sender, WindowActionsEventArgs e )
		{
#region __MSL__OnSAM_ContextMenu
			/****************************
				OnSAM_ContextMenu
			****************************/
			e.Handled = true;
			// The three tests short-circuit. The row count must be nonzero, QueryFocusCell must
			// succeed and fill inRow and ihWndCol, and only then are that column's flags tested
			// against 2. If any test fails, the handler ends with e.Handled true and e.Return
			// untouched.
			if ( dfnRowCount.Number && QueryFocusCell( ref inRow, ref ihWndCol )
				&& ihWndCol.GetColumnFlags( 2 ) )
			{
				// The zero test selects the menu: zero gives "menuCifBetragEx", and any other
				// value gives "menuCifBetrag". The inverted check in OnPM_RS uses the same flag.
				if ( bPar_Planzahlen == 0 )
				{
					// Sys.wParam and Sys.lParam from the current message are passed straight
					// through, together with the constant 16384.
					TrackPopupMenu( "menuCifBetragEx", 16384, Sys.wParam, Sys.lParam );
				}
				else
				{
					TrackPopupMenu( "menuCifBetrag", 16384, Sys.wParam, Sys.lParam );
				}
				// e.Return is set to 0 only on the path where a menu was shown, and the handler
				// returns at once.
				e.Return = 0;
				return;
			}
#endregion __MSL__OnSAM_ContextMenu
		} /* END EXTENSION OnSAM_ContextMenu */


		/// <summary>
		/// This routes only SAM_Create, PM_Validate and PMFi_ChangeValue for the sum column. Any
		/// other action type falls out of the switch, and no handler sets e.Handled.
		/// </summary>
		private void cnSumme_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case Sys.SAM_Create:
					cnSumme_OnSAM_Create( sender, e );
					return;
				case PM_Validate:
					cnSumme_OnPM_Validate( sender, e );
					return;
				case PMFi_ChangeValue:
					cnSumme_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnSumme.OnSAM_Create */
		private void cnSumme_OnSAM_Create( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnSumme_OnSAM_Create
			/***************************
				OnSAM_Create
			***************************/
			e.Handled = true;
			// The column takes the global decimal format when it is created, so the sum uses the
			// same number format as the rest of the program.
			cnSumme.SetFormat( Basis.Var.Statics.gsDecimalFormat );
			// This is called once, at creation, with 1 as its argument.
			cnSumme.SetWährungFix( 1 );

#endregion __MSL__cnSumme_OnSAM_Create
		} /* END EXTENSION cnSumme.OnSAM_Create */


		/* BEGIN EXTENSION cnSumme.OnPM_Validate */
		private void cnSumme_OnPM_Validate( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnSumme_OnPM_Validate
			/****************************
				OnPM_Validate
			****************************/
			e.Handled = true;
			// The sum covers only the twelve cnEig columns of the current context row. For
			// example, 100 in each month gives 1200. The Eur months are summed separately in
			// cnEurSumme, so changing one group never alters the other sum.
			cnSumme.Number = cnEig1.Number + cnEig2.Number + cnEig3.Number + cnEig4.Number + cnEig5.Number + cnEig6.Number + cnEig7.Number + cnEig8.Number + cnEig9.Number + cnEig10.Number + cnEig11.Number + cnEig12.Number;
#endregion __MSL__cnSumme_OnPM_Validate
		} /* END EXTENSION cnSumme.OnPM_Validate */


		/* BEGIN EXTENSION cnSumme.OnPMFi_ChangeValue */
		private void cnSumme_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnSumme_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// SpalteAkt takes a group and a column index. Group 0 serves cnSumme and the cnEig
			// columns, and group 1 serves cnEurSumme and the cnEur columns. Index 0 stands for the
			// sum column, and 1 to 12 for the month with that number.
			SpalteAkt( 0, 0 );
#endregion __MSL__cnSumme_OnPMFi_ChangeValue
		} /* END EXTENSION cnSumme.OnPMFi_ChangeValue */


		/// <summary>
		/// This dispatcher mirrors the one for cnSumme and handles the same three action types for
		/// the Eur sum column.
		/// </summary>
		private void cnEurSumme_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case Sys.SAM_Create:
					cnEurSumme_OnSAM_Create( sender, e );
					return;
				case PM_Validate:
					cnEurSumme_OnPM_Validate( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEurSumme_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEurSumme.OnSAM_Create */
		private void cnEurSumme_OnSAM_Create( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEurSumme_OnSAM_Create
			/***************************
				OnSAM_Create
			***************************/
			e.Handled = true;
			// The Eur sum is formatted with the same global decimal format as cnSumme.
			cnEurSumme.SetFormat( Basis.Var.Statics.gsDecimalFormat );
			// The same argument of 1 is passed as for cnSumme.
			cnEurSumme.SetWährungFix( 1 );
#endregion __MSL__cnEurSumme_OnSAM_Create
		} /* END EXTENSION cnEurSumme.OnSAM_Create */


		/* BEGIN EXTENSION cnEurSumme.OnPM_Validate */
		private void cnEurSumme_OnPM_Validate( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEurSumme_OnPM_Validate
			/****************************
				OnPM_Validate
			****************************/
			e.Handled = true;
			// This adds cnEur1 through cnEur12 of the current context row. For example, months of
			// 50 and eleven zeros give 50.
			cnEurSumme.Number = cnEur1.Number + cnEur2.Number + cnEur3.Number + cnEur4.Number + cnEur5.Number + cnEur6.Number + cnEur7.Number + cnEur8.Number + cnEur9.Number + cnEur10.Number + cnEur11.Number + cnEur12.Number;
#endregion __MSL__cnEurSumme_OnPM_Validate
		} /* END EXTENSION cnEurSumme.OnPM_Validate */


		/* BEGIN EXTENSION cnEurSumme.OnPMFi_ChangeValue */
		private void cnEurSumme_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEurSumme_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 1 with index 0 addresses the Eur sum column in SpalteAkt.
			SpalteAkt( 1, 0 );
#endregion __MSL__cnEurSumme_OnPMFi_ChangeValue
		} /* END EXTENSION cnEurSumme.OnPMFi_ChangeValue */


		/// <summary>
		/// The month columns route only PM_Sql and PMFi_ChangeValue. There is no SAM_Create case,
		/// so they get no SetFormat call here, unlike the sum columns.
		/// </summary>
		private void cnEig1_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig1_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig1_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig1.OnPM_Sql */
		private void cnEig1_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig1_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// SqlBuild receives the message's wParam, this column and the field name "dec_plan_1".
			// The trailing number of the field name matches the month index of the column.
			Basis.Int.SqlBuild( Sys.wParam, cnEig1, "dec_plan_1" );
#endregion __MSL__cnEig1_OnPM_Sql
		} /* END EXTENSION cnEig1.OnPM_Sql */


		/* BEGIN EXTENSION cnEig1.OnPMFi_ChangeValue */
		private void cnEig1_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig1_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 1 addresses the first Eig month. Each cnEign below passes index n
			// in the same way.
			SpalteAkt( 0, 1 );
#endregion __MSL__cnEig1_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig1.OnPMFi_ChangeValue */


		/// <summary>
		/// This has the same two-case routing as cnEig1; other action types are ignored.
		/// </summary>
		private void cnEig2_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig2_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig2_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig2.OnPM_Sql */
		private void cnEig2_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig2_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_2" pairs with cnEig2, keeping the name suffix equal to the month
			// index.
			Basis.Int.SqlBuild( Sys.wParam, cnEig2, "dec_plan_2" );
#endregion __MSL__cnEig2_OnPM_Sql
		} /* END EXTENSION cnEig2.OnPM_Sql */


		/* BEGIN EXTENSION cnEig2.OnPMFi_ChangeValue */
		private void cnEig2_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig2_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 2.
			SpalteAkt( 0, 2 );
#endregion __MSL__cnEig2_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig2.OnPMFi_ChangeValue */


		private void cnEig3_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig3_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig3_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig3.OnPM_Sql */
		private void cnEig3_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig3_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_3" pairs with cnEig3.
			Basis.Int.SqlBuild( Sys.wParam, cnEig3, "dec_plan_3" );
#endregion __MSL__cnEig3_OnPM_Sql
		} /* END EXTENSION cnEig3.OnPM_Sql */


		/* BEGIN EXTENSION cnEig3.OnPMFi_ChangeValue */
		private void cnEig3_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig3_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 3.
			SpalteAkt( 0, 3 );
#endregion __MSL__cnEig3_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig3.OnPMFi_ChangeValue */


		private void cnEig4_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig4_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig4_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig4.OnPM_Sql */
		private void cnEig4_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig4_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_4" pairs with cnEig4.
			Basis.Int.SqlBuild( Sys.wParam, cnEig4, "dec_plan_4" );
#endregion __MSL__cnEig4_OnPM_Sql
		} /* END EXTENSION cnEig4.OnPM_Sql */


		/* BEGIN EXTENSION cnEig4.OnPMFi_ChangeValue */
		private void cnEig4_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig4_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 4.
			SpalteAkt( 0, 4 );
#endregion __MSL__cnEig4_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig4.OnPMFi_ChangeValue */


		private void cnEig5_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig5_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig5_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig5.OnPM_Sql */
		private void cnEig5_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig5_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_5" pairs with cnEig5.
			Basis.Int.SqlBuild( Sys.wParam, cnEig5, "dec_plan_5" );
#endregion __MSL__cnEig5_OnPM_Sql
		} /* END EXTENSION cnEig5.OnPM_Sql */


		/* BEGIN EXTENSION cnEig5.OnPMFi_ChangeValue */
		private void cnEig5_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig5_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 5.
			SpalteAkt( 0, 5 );
#endregion __MSL__cnEig5_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig5.OnPMFi_ChangeValue */


		private void cnEig6_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig6_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig6_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig6.OnPM_Sql */
		private void cnEig6_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig6_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_6" pairs with cnEig6.
			Basis.Int.SqlBuild( Sys.wParam, cnEig6, "dec_plan_6" );
#endregion __MSL__cnEig6_OnPM_Sql
		} /* END EXTENSION cnEig6.OnPM_Sql */


		/* BEGIN EXTENSION cnEig6.OnPMFi_ChangeValue */
		private void cnEig6_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig6_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 6.
			SpalteAkt( 0, 6 );
#endregion __MSL__cnEig6_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig6.OnPMFi_ChangeValue */


		private void cnEig7_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig7_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig7_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig7.OnPM_Sql */
		private void cnEig7_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig7_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_7" pairs with cnEig7.
			Basis.Int.SqlBuild( Sys.wParam, cnEig7, "dec_plan_7" );
#endregion __MSL__cnEig7_OnPM_Sql
		} /* END EXTENSION cnEig7.OnPM_Sql */


		/* BEGIN EXTENSION cnEig7.OnPMFi_ChangeValue */
		private void cnEig7_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig7_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 7.
			SpalteAkt( 0, 7 );
#endregion __MSL__cnEig7_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig7.OnPMFi_ChangeValue */


		private void cnEig8_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig8_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig8_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig8.OnPM_Sql */
		private void cnEig8_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig8_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_8" pairs with cnEig8.
			Basis.Int.SqlBuild( Sys.wParam, cnEig8, "dec_plan_8" );
#endregion __MSL__cnEig8_OnPM_Sql
		} /* END EXTENSION cnEig8.OnPM_Sql */


		/* BEGIN EXTENSION cnEig8.OnPMFi_ChangeValue */
		private void cnEig8_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig8_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 8.
			SpalteAkt( 0, 8 );
#endregion __MSL__cnEig8_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig8.OnPMFi_ChangeValue */


		private void cnEig9_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig9_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig9_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig9.OnPM_Sql */
		private void cnEig9_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig9_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_9" pairs with cnEig9.
			Basis.Int.SqlBuild( Sys.wParam, cnEig9, "dec_plan_9" );
#endregion __MSL__cnEig9_OnPM_Sql
		} /* END EXTENSION cnEig9.OnPM_Sql */


		/* BEGIN EXTENSION cnEig9.OnPMFi_ChangeValue */
		private void cnEig9_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig9_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 9.
			SpalteAkt( 0, 9 );
#endregion __MSL__cnEig9_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig9.OnPMFi_ChangeValue */


		private void cnEig10_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig10_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig10_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig10.OnPM_Sql */
		private void cnEig10_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig10_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_10" pairs with cnEig10. Two-digit months keep the plain number
			// suffix without padding.
			Basis.Int.SqlBuild( Sys.wParam, cnEig10, "dec_plan_10" );
#endregion __MSL__cnEig10_OnPM_Sql
		} /* END EXTENSION cnEig10.OnPM_Sql */


		/* BEGIN EXTENSION cnEig10.OnPMFi_ChangeValue */
		private void cnEig10_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig10_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 10.
			SpalteAkt( 0, 10 );
#endregion __MSL__cnEig10_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig10.OnPMFi_ChangeValue */


		private void cnEig11_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig11_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig11_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig11.OnPM_Sql */
		private void cnEig11_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig11_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_11" pairs with cnEig11.
			Basis.Int.SqlBuild( Sys.wParam, cnEig11, "dec_plan_11" );
#endregion __MSL__cnEig11_OnPM_Sql
		} /* END EXTENSION cnEig11.OnPM_Sql */


		/* BEGIN EXTENSION cnEig11.OnPMFi_ChangeValue */
		private void cnEig11_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig11_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 11.
			SpalteAkt( 0, 11 );
#endregion __MSL__cnEig11_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig11.OnPMFi_ChangeValue */


		private void cnEig12_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEig12_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEig12_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEig12.OnPM_Sql */
		private void cnEig12_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig12_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "dec_plan_12" pairs with cnEig12, the last month read into naMonat[12] in
			// the Eig branch of the fetch handler.
			Basis.Int.SqlBuild( Sys.wParam, cnEig12, "dec_plan_12" );
#endregion __MSL__cnEig12_OnPM_Sql
		} /* END EXTENSION cnEig12.OnPM_Sql */


		/* BEGIN EXTENSION cnEig12.OnPMFi_ChangeValue */
		private void cnEig12_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEig12_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 0 with index 12, the highest month index passed to SpalteAkt.
			SpalteAkt( 0, 12 );
#endregion __MSL__cnEig12_OnPMFi_ChangeValue
		} /* END EXTENSION cnEig12.OnPMFi_ChangeValue */


		/// <summary>
		/// The Eur month columns use the same two-case routing as the Eig months.
		/// </summary>
		private void cnEur1_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEur1_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEur1_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEur1.OnPM_Sql */
		private void cnEur1_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur1_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The Eur columns use the "eur_plan_" field prefix with the same month suffix. cnEur1
			// pairs with "eur_plan_1".
			Basis.Int.SqlBuild( Sys.wParam, cnEur1, "eur_plan_1" );
#endregion __MSL__cnEur1_OnPM_Sql
		} /* END EXTENSION cnEur1.OnPM_Sql */


		/* BEGIN EXTENSION cnEur1.OnPMFi_ChangeValue */
		private void cnEur1_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur1_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 1 with index 1 addresses the first Eur month. Each cnEurn passes index n.
			SpalteAkt( 1, 1 );
#endregion __MSL__cnEur1_OnPMFi_ChangeValue
		} /* END EXTENSION cnEur1.OnPMFi_ChangeValue */


		private void cnEur2_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEur2_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEur2_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEur2.OnPM_Sql */
		private void cnEur2_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur2_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "eur_plan_2" pairs with cnEur2.
			Basis.Int.SqlBuild( Sys.wParam, cnEur2, "eur_plan_2" );
#endregion __MSL__cnEur2_OnPM_Sql
		} /* END EXTENSION cnEur2.OnPM_Sql */


		/* BEGIN EXTENSION cnEur2.OnPMFi_ChangeValue */
		private void cnEur2_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur2_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 1 with index 2.
			SpalteAkt( 1, 2 );
#endregion __MSL__cnEur2_OnPMFi_ChangeValue
		} /* END EXTENSION cnEur2.OnPMFi_ChangeValue */


		private void cnEur3_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEur3_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEur3_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEur3.OnPM_Sql */
		private void cnEur3_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur3_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "eur_plan_3" pairs with cnEur3.
			Basis.Int.SqlBuild( Sys.wParam, cnEur3, "eur_plan_3" );
#endregion __MSL__cnEur3_OnPM_Sql
		} /* END EXTENSION cnEur3.OnPM_Sql */


		/* BEGIN EXTENSION cnEur3.OnPMFi_ChangeValue */
		private void cnEur3_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur3_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 1 with index 3.
			SpalteAkt( 1, 3 );
#endregion __MSL__cnEur3_OnPMFi_ChangeValue
		} /* END EXTENSION cnEur3.OnPMFi_ChangeValue */


		private void cnEur4_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEur4_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEur4_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}

		/* BEGIN EXTENSION cnEur4.OnPM_Sql */
		private void cnEur4_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur4_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "eur_plan_4" pairs with cnEur4.
			Basis.Int.SqlBuild( Sys.wParam, cnEur4, "eur_plan_4" );
#endregion __MSL__cnEur4_OnPM_Sql
		} /* END EXTENSION cnEur4.OnPM_Sql */


		/* BEGIN EXTENSION cnEur4.OnPMFi_ChangeValue */
		private void cnEur4_OnPMFi_ChangeValue( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur4_OnPMFi_ChangeValue
			/********************************
				OnPMFi_ChangeValue
			********************************/
			e.Handled = true;
			// Group 1 with index 4.
			SpalteAkt( 1, 4 );
#endregion __MSL__cnEur4_OnPMFi_ChangeValue
		} /* END EXTENSION cnEur4.OnPMFi_ChangeValue */


		/// <summary>
		/// This has the same two-case routing as the other Eur months.
		/// </summary>
		private void cnEur5_WindowActions( object sender, WindowActionsEventArgs e )
		{
			switch ( e.ActionType )
			{
				case PM_Sql:
					cnEur5_OnPM_Sql( sender, e );
					return;
				case PMFi_ChangeValue:
					cnEur5_OnPMFi_ChangeValue( sender, e );
					return;
			}
		}


		/* BEGIN EXTENSION cnEur5.OnPM_Sql */
		private void cnEur5_OnPM_Sql( object sender, WindowActionsEventArgs e )
		{
#region __MSL__cnEur5_OnPM_Sql
			/********************
				OnPM_Sql
			********************/
			e.Handled = true;
			// The field "eur_plan_5" pairs with cnEur5, following the same month-suffix rule.
			Basis.Int.SqlBuild( Sys.wParam, cnEur5, "eur_plan_5" );
#endregion __MSL__cnEur5_OnPM_Sql
		} /* END EXTENSION cnEur5.OnPM_Sql */

/*$nl_netstart$*/
	}
}
/*$nl_netstop$*/
