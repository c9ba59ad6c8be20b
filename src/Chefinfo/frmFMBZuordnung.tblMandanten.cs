/*
 * Table of clients inside the assignment form: each row shows one client's fixed data and lets the
 * user edit the entry and exit dates and the intercompany debtor and creditor accounts. Every edit
 * handler finds the matching element of the form's Mandanten_ausgewählt list by comparing its
 * nMandant with the row's cnMandant. It then either writes the cell into that element or restores
 * the cell from it. Date edits also stamp the user and time and set bgeändert, while the account
 * handlers derive bgeändert from the row flags.
 */
using System;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using Pelsaria.PPJ.Runtime;
using C1.Win.C1Ribbon;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
namespace Pelsaria.PelsaLin.Chefinfo 
{
	///<summary>
	///Interne Mandantenbereich Zuordnung
	///</summary>
	public partial class frmFMBZuordnung : Pelsaria.PelsaLin.Basis.clsGlobalForm 
	{
		public partial class tblMandanten_TableWindow : clsGlobalChildTbl 
		{

			public SalArray<SalString> l_asKennung = new SalArray<SalString>( );

			public tblMandanten_TableWindow()
			{
				InitializeComponent();
			}

			private frmFMBZuordnung _frmFMBZuordnung;
			/// <summary>
			/// Looked up once with FindForm and cached; while the table is not yet on a form the
			/// lookup yields null and is retried on the next access.
			/// </summary>
			private frmFMBZuordnung frmFMBZuordnung
			{
			    get
			    {
			        if ((_frmFMBZuordnung == null))
			        {
			            _frmFMBZuordnung = (frmFMBZuordnung)this.FindForm();
			        }
			        return _frmFMBZuordnung;
			    }
			}

            ///<summary>
            ///Holt zu einem Fensterhandle die wiedergegebene Tabelle.
            ///</summary>
            ///<param name="handle">Das Fensterhandle des Tabellenfensters.</param>
            ///<returns>Die auf dem Fenster dargestellte Tabelle.</returns>
            public static tblMandanten_TableWindow FromHandle(SalWindowHandle handle) 
			{ 
				// Resolves the handle through the runtime's window lookup, asking for this table
				// type.
				return (tblMandanten_TableWindow)SalWindow.FromHandle(handle,typeof(tblMandanten_TableWindow)); 
			} 

			private void InitializeComponent() 
			{
				this.cnMandant = new Pelsaria.PelsaLin.General.clsGlobalColumn();
				this.csFirmenname = new Pelsaria.PelsaLin.General.clsGlobalColumn();
				this.csTyp = new Pelsaria.PelsaLin.General.clsGlobalColumn();
				this.csKontenrahmen = new Pelsaria.PelsaLin.General.clsGlobalColumn();
				this.dtEintrittsdatum = new Pelsaria.PelsaLin.Basis.clsColSpr();
				this.dtAustrittsdatum = new Pelsaria.PelsaLin.Basis.clsColSpr();
				this.cnIC_Debitor = new Pelsaria.PelsaLin.General.clsGlobalColumn();
				this.cnIC_Kreditor = new Pelsaria.PelsaLin.General.clsGlobalColumn();
				this.SuspendLayout();
				// 
				// cnMandant
				// 
				this.cnMandant.Name = "cnMandant";
				this.cnMandant.Title = "Mandant";
				this.cnMandant.Position = 1;
				this.cnMandant.Enabled = false;
				// 
				// csFirmenname
				// 
				this.csFirmenname.Name = "csFirmenname";
				this.csFirmenname.Title = "Name";
				this.csFirmenname.Position = 2;
				this.csFirmenname.Enabled = false;
				// 
				// csTyp
				// 
				this.csTyp.Name = "csTyp";
				this.csTyp.Title = "Typ";
				this.csTyp.Position = 3;
				this.csTyp.Width = 200;
				this.csTyp.Enabled = false;
				// 
				// csKontenrahmen
				// 
				this.csKontenrahmen.Name = "csKontenrahmen";
				this.csKontenrahmen.Title = "Kontenrahmen";
				this.csKontenrahmen.Position = 4;
				this.csKontenrahmen.Enabled = false;
				// 
				// dtEintrittsdatum
				// 
				this.dtEintrittsdatum.Name = "dtEintrittsdatum";
				this.dtEintrittsdatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
				this.dtEintrittsdatum.Enabled = true;
				this.dtEintrittsdatum.Format = "dd.MM.yyyy";
				this.dtEintrittsdatum.Position = 5;
				this.dtEintrittsdatum.SelectionStart = 0;
				this.dtEintrittsdatum.Title = "Eintrittsdatum";
				this.dtEintrittsdatum.Width = 90;
				this.dtEintrittsdatum.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dtEintrittsdatum_WindowActions);
				// 
				// dtAustrittsdatum
				// 
				this.dtAustrittsdatum.Name = "dtAustrittsdatum";
				this.dtAustrittsdatum.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.DateTime;
				this.dtAustrittsdatum.Enabled = true;
				this.dtAustrittsdatum.Format = "dd.MM.yyyy";
				this.dtAustrittsdatum.Position = 6;
				this.dtAustrittsdatum.SelectionStart = 0;
				this.dtAustrittsdatum.Title = "Austrittsdatum";
				this.dtAustrittsdatum.Width = 60;
				this.dtAustrittsdatum.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dtAustrittsdatum_WindowActions);
				// 
				// cnIC_Debitor
				// 
				this.cnIC_Debitor.Name = "cnIC_Debitor";
				this.cnIC_Debitor.Title = "IC-Debitor (F9)";
				this.cnIC_Debitor.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnIC_Debitor_WindowActions);
				this.cnIC_Debitor.Position = 7;
				// 
				// cnIC_Kreditor
				// 
				this.cnIC_Kreditor.Name = "cnIC_Kreditor";
				this.cnIC_Kreditor.Title = "IC-Kreditor (F8)";
				this.cnIC_Kreditor.Position = 8;
				this.cnIC_Kreditor.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnIC_Kreditor_WindowActions);
				// 
				// tblMandanten_TableWindow
				// 
				this.Controls.Add(this.cnMandant);
				this.Controls.Add(this.csFirmenname);
				this.Controls.Add(this.csTyp);
				this.Controls.Add(this.csKontenrahmen);
				this.Controls.Add(this.dtEintrittsdatum);
				this.Controls.Add(this.dtAustrittsdatum);
				this.Controls.Add(this.cnIC_Debitor);
				this.Controls.Add(this.cnIC_Kreditor);
				this.ResumeLayout(false);
			}

			#region Datenspaltenattribute
			public Pelsaria.PelsaLin.General.clsGlobalColumn cnMandant;
			public Pelsaria.PelsaLin.General.clsGlobalColumn csFirmenname;
			public Pelsaria.PelsaLin.General.clsGlobalColumn csTyp;
			public Pelsaria.PelsaLin.General.clsGlobalColumn csKontenrahmen;

			// colspr: dtEintrittsdatum 
			
			public Pelsaria.PelsaLin.Basis.clsColSpr dtEintrittsdatum;


			// colspr: dtAustrittsdatum 
			
			public Pelsaria.PelsaLin.Basis.clsColSpr dtAustrittsdatum;

			public Pelsaria.PelsaLin.General.clsGlobalColumn cnIC_Kreditor;
			public Pelsaria.PelsaLin.General.clsGlobalColumn cnIC_Debitor;

			#endregion Datenspaltenattribute
			///<summary>
			///Kleinste InterpretationsEinheit Eintrittsdatum
			///</summary>
			#region  dtEintrittsdatum 
			private void dtEintrittsdatum_WindowActions(object sender, WindowActionsEventArgs e)
			{
			  // Only this one action number is handled; every other action passes through
			  // unhandled.
			  if (e.ActionType == 8204) 
			    this.dtEintrittsdatum_SAM_Validate(sender, e);
			}


			private void dtEintrittsdatum_SAM_Validate(object sender, WindowActionsEventArgs e)
			{
			     SalNumber nIndex = 0;
			     e.Handled = true;
			     // Position of the row's client in the form's list, matched by client number;
			     // every later step indexes the list with it.
			     nIndex = (SalNumber)frmFMBZuordnung.Mandanten_ausgewählt.IndexOf(frmFMBZuordnung.Mandanten_ausgewählt.Find(x => x.nMandant == this.cnMandant.Number));
			 // An entry date may only be cleared while no exit date is set; otherwise a message is
			 // shown, the stored entry date goes back into the cell and nothing in the list
			 // changes.
			 if (!this.dtAustrittsdatum.DateTime.IsNull) {
			     if (this.dtEintrittsdatum.DateTime.IsNull) {
			         e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate(@"Es ist bereits ein Austrittsdatum eingegeben. Das Eintrittsdatum kann nicht gelöscht werden."));
			         this.dtEintrittsdatum.DateTime = frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtEintritt;
			         return ;
			     }
			 }

			 // An accepted date is stored together with the editing user and the current time, and
			 // the element is flagged in bgeändert.
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtEintritt = this.dtEintrittsdatum.DateTime;
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].sManipulator = Basis.Var.Statics.gsFibuBenutzer;
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtManipulation = SalDateTime.Current;
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].bgeändert = true;
			}
			#endregion
			///<summary>
			///Kleinste InterpretationsEinheit Austrittsdatum
			///</summary>
			#region  dtAustrittsdatum 
			private void dtAustrittsdatum_WindowActions(object sender, WindowActionsEventArgs e)
			{
			  if (e.ActionType == 8204) 
			    this.dtAustrittsdatum_SAM_Validate(sender, e);
			}


			private void dtAustrittsdatum_SAM_Validate(object sender, WindowActionsEventArgs e)
			{
			     SalNumber nIndex = 0;

			     e.Handled = true;
			     nIndex = (SalNumber)frmFMBZuordnung.Mandanten_ausgewählt.IndexOf(frmFMBZuordnung.Mandanten_ausgewählt.Find(x => x.nMandant == this.cnMandant.Number));

			 // The test uses the exit date stored in the list, not the one just typed: if the
			 // stored date is already past and the user answers no, the cell gets the stored date
			 // back and the list stays as it was.
			 if (frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtAustritt<SalDateTime.Current && Basis.Int.MessageAsk(Basis.Int.NLSTranslate(@"Das Austrittsdatum liegt in der Vergangenheit. Möchten Sie es trotzdem ändern?"),(SalNumber)260)==Sys.IDNO) {
			     this.dtAustrittsdatum.DateTime = frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtAustritt;
			     return ;
			 }

			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtAustritt = this.dtAustrittsdatum.DateTime;
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].sManipulator = Basis.Var.Statics.gsFibuBenutzer;
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].dtManipulation = SalDateTime.Current;
			 frmFMBZuordnung.Mandanten_ausgewählt[nIndex].bgeändert = true;
			}
			#endregion



			///<summary>
			///Kleinste InterpretationsEinheit IC-Kreditor
			///</summary>
			#region  cnIC_Kreditor 

			private void cnIC_Kreditor_WindowActions(object sender, WindowActionsEventArgs e)
			{
			  if (e.ActionType == 4104) 
			    this.cnIC_Kreditor_OnSAM_KillFocus(sender, e);
			}

			private void cnIC_Kreditor_OnSAM_KillFocus(object sender, WindowActionsEventArgs e)
			{
			     SalNumber nIndex = 0;
			     e.Handled = true;
			     nIndex = (SalNumber)frmFMBZuordnung.Mandanten_ausgewählt.IndexOf(frmFMBZuordnung.Mandanten_ausgewählt.Find(x => x.nMandant == this.cnMandant.Number));
			 // Only a positive number that differs from the stored creditor is checked; zero, a
			 // negative number or the unchanged value leave the stored account alone.
			 if (nIndex >= 0 && frmFMBZuordnung.Mandanten_ausgewählt[nIndex].n_IC_Kreditor != this.cnIC_Kreditor.Number && this.cnIC_Kreditor.Number>0) {
			     // A number that IC_Konto_exists accepts is taken over; any other is replaced in
			     // the cell by the stored account.
			     if (frmFMBZuordnung.IC_Konto_exists(this.cnIC_Kreditor.Number)) {
			         frmFMBZuordnung.Mandanten_ausgewählt[nIndex].n_IC_Kreditor = this.cnIC_Kreditor.Number;
			     }
			     else {
			         this.cnIC_Kreditor.Number = frmFMBZuordnung.Mandanten_ausgewählt[nIndex].n_IC_Kreditor;
			     }
			 }

			 // bgeändert mirrors flag 4 of the current context row, so here it can also fall back
			 // to false, unlike in the date handlers.
			 if (nIndex >= 0) frmFMBZuordnung.Mandanten_ausgewählt[nIndex].bgeändert = GetRowFlags(GetContextRow(), (SalNumber)4);
			}



			#endregion


			///<summary>
			///Kleinste InterpretationsEinheit IC-Debitor
			///</summary>
			#region  cnIC_Debitor 

			private void cnIC_Debitor_WindowActions(object sender, WindowActionsEventArgs e)
			{
			  if (e.ActionType == 4104) 
			    this.cnIC_Debitor_OnSAM_KillFocus(sender, e);
			}

			private void cnIC_Debitor_OnSAM_KillFocus(object sender, WindowActionsEventArgs e)
			{
			     SalNumber nIndex = 0;
			     e.Handled = true;
			     nIndex = (SalNumber)frmFMBZuordnung.Mandanten_ausgewählt.IndexOf(frmFMBZuordnung.Mandanten_ausgewählt.Find(x => x.nMandant == this.cnMandant.Number));
			 // Same checks as for the creditor, made against n_IC_Debitor.
			 if (nIndex >= 0 && frmFMBZuordnung.Mandanten_ausgewählt[nIndex].n_IC_Debitor != this.cnIC_Debitor.Number && this.cnIC_Debitor.Number>0) {
			     if (frmFMBZuordnung.IC_Konto_exists(this.cnIC_Debitor.Number)) {
			         frmFMBZuordnung.Mandanten_ausgewählt[nIndex].n_IC_Debitor = this.cnIC_Debitor.Number;
			     }
			     else {
			         this.cnIC_Debitor.Number = frmFMBZuordnung.Mandanten_ausgewählt[nIndex].n_IC_Debitor;
			     }
			 }

			 if (nIndex >= 0) frmFMBZuordnung.Mandanten_ausgewählt[nIndex].bgeändert = GetRowFlags(GetContextRow(), (SalNumber)4);
			}



			#endregion
		}


		///<summary>
		///Klasse zur Merkung der in der Struktur angeklickten Zeilen
		///</summary>
		/// <remarks>
	 	/// Mit dieser Klasse wird die selektierte Zeile gespeichert.
		/// </remarks>
		public class Selektierte_Zeile 
		{
			/// <summary>
			/// Both start as Null, meaning no row has been remembered yet.
			/// </summary>
			public SalNumber selektierte_Zeile = SalNumber.Null;
			public SalNumber index = SalNumber.Null;
		}

		///<summary>
		///Mandantendaten
		///</summary>
		public class Mandanten
		{
		}



	}

}
