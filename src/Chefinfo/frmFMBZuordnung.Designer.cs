using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Timer;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using static Pelsaria.PelsaLin.Basis.Globals;
using static Pelsaria.PelsaLin.Basis.Int;
using static Pelsaria.PelsaLin.Basis.Types;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class frmFMBZuordnung : clsGlobalForm
	{
		#region Events
		
		private void pbF9_Hallo(System.Object sender, WindowActionsEventArgs e)
			{
			//LOKALE VARIABLEN
			SalNumber row;
			bool notExist;
			
			//LOGIK
			e.Handled = true;
			pbF9.GetParent().BringWindowToTop();
			
			notExist = true;
			foreach (fcFiCif_KopfMandant oMandant_obj in Mandanten_ausgewählt)
			{
				if (oMandant_obj.n_IC_Debitor==Sys.lParam)
				{
					notExist = false;
					break;
				}
			}
			if (notExist)
			{
				tblMandanten_ausgewählt.cnIC_Debitor.Number = Sys.lParam;
				row = (SalNumber)(((List<fcFiCif_KopfMandant>)Mandanten_ausgewählt).IndexOf(Mandanten_ausgewählt.Find(x=>((fcGlobal_Mandant)x).nMandant == (SalNumber)tblMandanten_ausgewählt.cnMandant.Number)));
				Mandanten_ausgewählt[row].n_IC_Debitor = Sys.lParam;
			}
			else
			{
				MessageCancel(NLSTranslate("Das IC-Personenkonto ist bereits einem anderen Mandanten zugeordnet."));
			}
			
			return;
		}
		#endregion
		#region Windows Forms-Designer-Unterstützung
		
		//KOMPONENTEN
		//Die für den Windows Forms-Designer erforderliche Methode
		//Diese müssen Sie nicht ändern. Verwenden Sie alternativ den Code-Editor des Dialog-Designers.
		//Kommentare sind ggf. unerwarteter Weise verschwunden.
		private void InitializeComponent()
			{
			Type tblMandanten_verfügbar_Type = typeof(tblMandanten_TableWindow);
			Type tblMandanten_ausgewählt_Type = typeof(tblMandanten_TableWindow);
			Type tblBereiche_verfügbar_Type = typeof(tblMandanten_TableWindow);

			//HINWEIS: Der folgende Prozeduraufruf ist für den Windows Forms-Designer erforderlich.
			//Änderungen können zu Fehlfunktionen führen, wenn Sie ihn mit dem Code-Editor ändern.
			frame1 = new Pelsaria.PelsaLin.Basis.clsGlobalFrame();
			pbRemove = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			pbClearSelection = new Pelsaria.PelsaLin.Basis.clsGlobalPBFlat();
			pbSelection = new Pelsaria.PelsaLin.Basis.clsGlobalPBFlat();
			label3 = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
			label2 = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
			dfBereichInfo = new Pelsaria.PelsaLin.Basis.clsGlobalAnzString();
			label1 = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
			label4 = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
			cmbBereich = new Pelsaria.PPJ.Runtime.Windows.SalComboBox();
			pbAddBereich = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			pbAdd = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			pbCheckIt = new Pelsaria.PelsaLin.Basis.clsGlobalPushbutton();
			pbSave = new Pelsaria.PelsaLin.Basis.clsGlobalPbSpeichern();
			pbEsc = new Pelsaria.PelsaLin.Basis.clsGlobalPbFrmEsc();
			tblMandanten_ausgewählt = (tblMandanten_TableWindow)CreateTableWindow(tblMandanten_verfügbar_Type);
			tblMandanten_verfügbar = (tblMandanten_TableWindow)CreateTableWindow(tblMandanten_ausgewählt_Type);
			tblBereiche_verfügbar = (tblMandanten_TableWindow)CreateTableWindow(tblBereiche_verfügbar_Type);
			pbF8 = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			pbF9 = new Pelsaria.PPJ.Runtime.Windows.SalPushbutton();
			ToolBar.SuspendLayout();
			ClientArea.SuspendLayout();
			frame1.SuspendLayout();
			SuspendLayout();
			
			//Steuerelement- 'Parent' - Referenzen auflösen
			pbEsc.Parent = ClientArea;
			pbSave.Parent = ClientArea;
			pbCheckIt.Parent = ClientArea;
			frame1.Parent = ClientArea;
			tblMandanten_verfügbar.Parent = frame1;
			tblMandanten_ausgewählt.Parent = frame1;
			tblBereiche_verfügbar.Parent = frame1;
			pbRemove.Parent = frame1;
			pbClearSelection.Parent = frame1;
			pbSelection.Parent = frame1;
			label3.Parent = frame1;
			label2.Parent = frame1;
			dfBereichInfo.Parent = frame1;
			label1.Parent = frame1;
			label4.Parent = frame1;
			cmbBereich.Parent = frame1;
			pbAddBereich.Parent = frame1;
			pbAdd.Parent = frame1;
			pbF8.Parent = frame1;
			pbF9.Parent = frame1;
			
			this.ToolBar.Size = new System.Drawing.Size(1460, 45);
			this.ToolBar.Visible = false;
			this.ClientArea.Size = new System.Drawing.Size(1460, 660);
			this.pbEsc.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pbEsc.Location = new System.Drawing.Point(1292, 630);
			this.pbEsc.Name = "pbEsc";
			this.pbEsc.TabIndex = 3;
			
			this.pbEsc.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbEsc_WindowActions);
			this.pbSave.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pbSave.Location = new System.Drawing.Point(1206, 630);
			this.pbSave.Name = "pbSave";
			this.pbSave.TabIndex = 2;
			
			this.pbSave.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbSave_WindowActions);
			this.pbCheckIt.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pbCheckIt.Location = new System.Drawing.Point(1120, 630);
			this.pbCheckIt.Name = "pbCheckIt";
			this.pbCheckIt.TabIndex = 1;
			this.pbCheckIt.Text = "&Prüfen";
			
			this.pbCheckIt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbCheckIt_WindowActions);
			// 
			// frame1
			// 
			this.frame1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.frame1.Name = "frame1";
			this.frame1.Size = new System.Drawing.Size(1450, 625);
			this.frame1.TabIndex = 0;
			this.frame1.Controls.SetChildIndex(pbAdd, 0);
			this.frame1.Controls.SetChildIndex(pbAddBereich, 0);
			this.frame1.Controls.SetChildIndex(cmbBereich, 0);
			this.frame1.Controls.SetChildIndex(label4, 0);
			this.frame1.Controls.SetChildIndex(label1, 0);
			this.frame1.Controls.SetChildIndex(dfBereichInfo, 0);
			this.frame1.Controls.SetChildIndex(label2, 0);
			this.frame1.Controls.SetChildIndex(label3, 0);
			this.frame1.Controls.SetChildIndex(pbSelection, 0);
			this.frame1.Controls.SetChildIndex(pbClearSelection, 0);
			this.frame1.Controls.SetChildIndex(pbRemove, 0);
			this.frame1.Controls.SetChildIndex(tblMandanten_ausgewählt, 0);
			this.frame1.Controls.SetChildIndex(tblMandanten_verfügbar, 0);
			this.frame1.Controls.SetChildIndex(tblBereiche_verfügbar, 0);
			this.tblMandanten_verfügbar.Name = "tblMandanten_ausgewählt";
			this.tblMandanten_verfügbar.Size = new System.Drawing.Size(500, 300);
			this.tblMandanten_verfügbar.Location = new System.Drawing.Point(9, 83);
			this.tblMandanten_verfügbar.TabIndex = 6;
			this.tblMandanten_verfügbar.dtAustrittsdatum.Visible = false;
			this.tblMandanten_verfügbar.dtEintrittsdatum.Visible = false;
			this.tblMandanten_verfügbar.cnIC_Kreditor.Visible = false;
			this.tblMandanten_verfügbar.cnIC_Debitor.Visible = false;
			
			this.tblMandanten_verfügbar.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblMandanten_verfügbar_WindowActions);
			this.tblBereiche_verfügbar.Name = "tblBereiche_verfügbar";
			this.tblBereiche_verfügbar.Size = new System.Drawing.Size(500, 200);
			this.tblBereiche_verfügbar.Location = new System.Drawing.Point(9, 420);
			this.tblBereiche_verfügbar.TabIndex = 9;
			this.tblBereiche_verfügbar.dtAustrittsdatum.Visible = false;
			this.tblBereiche_verfügbar.dtEintrittsdatum.Visible = false;
			this.tblBereiche_verfügbar.csKontenrahmen.Visible = false;
			this.tblBereiche_verfügbar.csTyp.Visible = false;
			this.tblBereiche_verfügbar.cnIC_Kreditor.Visible = false;
			this.tblBereiche_verfügbar.cnIC_Debitor.Visible = false;
			this.tblBereiche_verfügbar.cnMandant.Title = "Bereich";
			this.tblBereiche_verfügbar.csFirmenname.Title = "Beschreibung";
			
			this.tblBereiche_verfügbar.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblBereiche_verfügbar_WindowActions);
			this.tblMandanten_ausgewählt.Name = "tblMandanten_ausgewählt";
			this.tblMandanten_ausgewählt.Size = new System.Drawing.Size(800, 400);
			this.tblMandanten_ausgewählt.Location = new System.Drawing.Point(600, 83);
			this.tblMandanten_ausgewählt.TabIndex = 12;
			this.tblMandanten_ausgewählt.Name = "tblMandanten_ausgewählt";
			
			this.tblMandanten_ausgewählt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblMandanten_ausgewählt_WindowActions);
			// 
			// pbF8
			// 
			this.pbF8.AcceleratorKey = System.Windows.Forms.Keys.F8;
			this.pbF8.Location = new System.Drawing.Point(529, 230);
			this.pbF8.Name = "pbF8";
			this.pbF8.Size = new System.Drawing.Size(4, 25);
			this.pbF8.Visible = false;
			
			this.pbF8.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbF8_WindowActions);
			// 
			// pbF9
			// 
			this.pbF9.AcceleratorKey = System.Windows.Forms.Keys.F9;
			this.pbF9.Location = new System.Drawing.Point(529, 230);
			this.pbF9.Name = "pbF9";
			this.pbF9.Size = new System.Drawing.Size(4, 25);
			this.pbF9.Visible = false;
			
			this.pbF9.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbF9_WindowActions);
			// 
			// pbRemove
			// 
			this.pbRemove.Location = new System.Drawing.Point(529, 200);
			this.pbRemove.Name = "pbRemove";
			this.pbRemove.Size = new System.Drawing.Size(48, 25);
			this.pbRemove.TabIndex = 15;
			this.pbRemove.Text = "<<";
			
			this.pbRemove.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbRemove_WindowActions);
			// 
			// pbClearSelection
			// 
			this.pbClearSelection.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbClearSelection.ImageName = "table.png";
			this.pbClearSelection.Location = new System.Drawing.Point(285, 56);
			this.pbClearSelection.Name = "pbClearSelection";
			this.pbClearSelection.Size = new System.Drawing.Size(24, 22);
			this.pbClearSelection.TabIndex = 5;
			
			this.pbClearSelection.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbClearSelection_WindowActions);
			// 
			// pbSelection
			// 
			this.pbSelection.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbSelection.ImageName = "table_selection_all.png";
			this.pbSelection.Location = new System.Drawing.Point(261, 56);
			this.pbSelection.Name = "pbSelection";
			this.pbSelection.Size = new System.Drawing.Size(24, 22);
			this.pbSelection.TabIndex = 4;
			
			this.pbSelection.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbSelection_WindowActions);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 400);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(210, 14);
			this.label3.TabIndex = 8;
			this.label3.Text = "Verfügbare Mandantenbereiche:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "Verfügbare Mandanten:";
			// 
			// dfBereichInfo
			// 
			this.dfBereichInfo.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.dfBereichInfo.Location = new System.Drawing.Point(339, 17);
			this.dfBereichInfo.Name = "dfBereichInfo";
			this.dfBereichInfo.Size = new System.Drawing.Size(433, 21);
			this.dfBereichInfo.TabIndex = 2;
			
			this.dfBereichInfo.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfBereichInfo_WindowActions);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(102, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Mandanten&bereich:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(600, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(228, 14);
			this.label4.TabIndex = 11;
			this.label4.Text = "Dem Bereich zugeordnete Mandanten:";
			// 
			// cmbBereich
			// 
			this.cmbBereich.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.cmbBereich.DropDownHeight = 178;
			this.cmbBereich.IntegralHeight = false;
			this.cmbBereich.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBereich.Location = new System.Drawing.Point(114, 12);
			this.cmbBereich.Name = "cmbBereich";
			this.cmbBereich.Size = new System.Drawing.Size(195, 22);
			this.cmbBereich.TabIndex = 1;
			
			this.cmbBereich.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbBereich_WindowActions);
			// 
			// pbAddBereich
			// 
			this.pbAddBereich.Location = new System.Drawing.Point(529, 440);
			this.pbAddBereich.Name = "pbAddBereich";
			this.pbAddBereich.Size = new System.Drawing.Size(48, 24);
			this.pbAddBereich.TabIndex = 10;
			this.pbAddBereich.Text = ">>";
			
			this.pbAddBereich.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbAddBereich_WindowActions);
			// 
			// pbAdd
			// 
			this.pbAdd.Location = new System.Drawing.Point(529, 115);
			this.pbAdd.Name = "pbAdd";
			this.pbAdd.Size = new System.Drawing.Size(48, 25);
			this.pbAdd.TabIndex = 7;
			this.pbAdd.Text = ">>";
			
			this.pbAdd.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbAdd_WindowActions);
			// 
			// frmFMBZuordnung
			// 
			this.ClientSize = new System.Drawing.Size(1500, 750);
			this.Location = new System.Drawing.Point(49, 33);
			this.MinimumSize = new System.Drawing.Size(1400, 630);
			this.Name = "frmFMBZuordnung";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Zentralmandant bearbeiten";
			
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.frmFMBZuordnung_WindowActions);
			this.ToolBar.ResumeLayout(false);
			this.ClientArea.ResumeLayout(false);
			this.frame1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		//Die für den Windows Forms-Designer erforderliche Methode
		//Diese müssen Sie nicht ändern. Verwenden Sie alternativ den Code-Editor des Dialog-Designers.
		//Kommentare sind ggf. unerwarteter Weise verschwunden.
		private void InitializeComponentEx()
			{
			}
		
		#region Dispose
		
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (App.Statics.frmFMBZuordnung == this)
			{
				App.Statics.frmFMBZuordnung = null;
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion
		
		#region SQL-Anweisungen
		
		private partial class SqlLocals
		{
			public class Hole_IC_Konto
			{
				public SalNumber nKonto;
			}
			public class GetBereichIDStrXLocals
			{
				public SalNumber nBereichID = 0;
				public SalString sParName = "";
			}
			public class GetBezeichnungLocals
			{
				public SalString sName2 = "";
				public SalNumber nParFirma = 0;
				public SalNumber bParBereich = 0;
				public SalString sRParName = "";
			}
			public class SaveLocals
			{
				public SalNumber nCnt = 0;
				public SalNumber nFirma = 0;
				public SalNumber bBereich = 0;
				public SalDateTime dtStart = SalDateTime.Null;
				public clsGlobalNumberBoolList MandImBereich = new clsGlobalNumberBoolList();
			}
			public class CheckMandBereichSteuerLocals
			{
				public SalNumber nFirmNo = 0;
				public SalDateTime dFirmaInEuro = SalDateTime.Null;
				public SalNumber bAbweichGJ = 0;
				public SalNumber nMasterRefID = 0;
				public SalNumber nMasterArt = 0;
				public SalNumber nMasterEG = 0;
				public SalNumber nMasterProz = 0;
				public SalNumber nMasterKto1 = 0;
				public SalNumber nMasterKto2 = 0;
				public SalNumber nMasterKto3 = 0;
				public SalNumber nMasterKto4 = 0;
				public SalNumber nMasterKto5 = 0;
				public SalNumber nMasterPos = 0;
				public SalDateTime dtMasterBegin = SalDateTime.Null;
				public SalNumber nChildRefID = 0;
				public SalNumber nChildArt = 0;
				public SalNumber nChildEG = 0;
				public SalNumber nChildProz = 0;
				public SalNumber nChildKto1 = 0;
				public SalNumber nChildKto2 = 0;
				public SalNumber nChildKto3 = 0;
				public SalNumber nChildKto4 = 0;
				public SalNumber nChildKto5 = 0;
				public SalNumber nChildPos = 0;
				public SalDateTime dtChildBegin = SalDateTime.Null;
				public SalString sName = "";
				public SalNumber nParBereich = 0;
				public SalSqlHandle hSqlMaster = SalSqlHandle.Null;
				public SalSqlHandle hSqlChild = SalSqlHandle.Null;
				public fcGlobal_Mandant Mand = new fcGlobal_Mandant();
			}
		}
		#endregion
	}
}
