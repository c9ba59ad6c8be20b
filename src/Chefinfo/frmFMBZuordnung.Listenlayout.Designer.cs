using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo {
    public partial class frmFMBZuordnung {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentEx() {
            ((System.ComponentModel.ISupportInitialize)(dfBereichInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lbMandanten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lbMBereiche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lbMandantenImBereich)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(iWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.frame1.SuspendLayout();
            this.SuspendLayout();
            // 
            // frame1
            // 
            this.frame1.Caption = "FMB AUSWAHL";
            this.frame1.Controls.Add(this.label1);
            this.frame1.Controls.Add(this.cmbBereich);
            this.frame1.Controls.Add(this.dfBereichInfo);
            this.frame1.Controls.Add(this.label2);
            this.frame1.Controls.Add(this.pbSelection);
            this.frame1.Controls.Add(this.pbClearSelection);
            this.frame1.Controls.Add(this.lbMandanten);
            this.frame1.Controls.Add(this.pbAdd);
            this.frame1.Controls.Add(this.label3);
            this.frame1.Controls.Add(this.lbMBereiche);
            this.frame1.Controls.Add(this.pbAddBereich);
            this.frame1.Controls.Add(this.label4);
            this.frame1.Controls.Add(this.lbMandantenImBereich);
            this.frame1.Controls.Add(this.pbRemove);
            this.frame1.Controls.Add(this.pbCheckIt);
            this.frame1.Controls.Add(this.pbSave);
            this.frame1.Controls.Add(this.pbEsc);
            this.frame1.EnableWindow = true;
            this.frame1.Hint = "";
            this.frame1.Location = new System.Drawing.Point(10, 10);
            this.frame1.Name = "frame1";
            this.frame1.Size = new System.Drawing.Size(997, 370);
            this.frame1.TabIndex = 0;
            this.frame1.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // label1
            // 
            this.label1.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.label1.EnableWindow = true;
            this.label1.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.label1.Hint = "";
            this.label1.Location = new System.Drawing.Point(10, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bereich:";
            this.label1.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // cmbBereich
            // 
            this.cmbBereich.EnableWindow = true;
            this.cmbBereich.Hint = "";
            this.cmbBereich.Location = new System.Drawing.Point(130, 30);
            this.cmbBereich.Name = "cmbBereich";
            this.cmbBereich.Size = new System.Drawing.Size(267, 17);
            this.cmbBereich.TabIndex = 1;
            this.cmbBereich.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.cmbBereich.OnValidate += cmbBereich_OnValidate;
            this.cmbBereich.OnSelChange += cmbBereich_OnSelChange;
            // 
            // dfBereichInfo
            // 
            this.dfBereichInfo.BackColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(-27, -8, -2);
            this.dfBereichInfo.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.dfBereichInfo.EditMask = "(254)a";
            this.dfBereichInfo.EnableWindow = false;
            this.dfBereichInfo.Hint = "";
            this.dfBereichInfo.LabelText = "Erläuterung:";
            this.dfBereichInfo.LabelWidth = -2;
            this.dfBereichInfo.Location = new System.Drawing.Point(421, 30);
            this.dfBereichInfo.Name = "dfBereichInfo";
            this.dfBereichInfo.ReadOnly = true;
            this.dfBereichInfo.Size = new System.Drawing.Size(425, 17);
            this.dfBereichInfo.TabIndex = 2;
            this.dfBereichInfo.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // label2
            // 
            this.label2.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.label2.EnableWindow = true;
            this.label2.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.label2.Hint = "";
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Verfübare Mandanten / Bereiche:";
            this.label2.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // pbSelection
            // 
            this.pbSelection.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbSelection.EnableWindow = true;
            this.pbSelection.Hint = "";
            this.pbSelection.Location = new System.Drawing.Point(65, 200);
            this.pbSelection.Name = "pbSelection";
            this.pbSelection.Picture = null;
            this.pbSelection.Size = new System.Drawing.Size(21, 21);
            this.pbSelection.TabIndex = 5;
            this.pbSelection.UseVisualStyleBackColor = true;
            this.pbSelection.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbSelection.Click += pbSelection_Click;
            // 
            // pbClearSelection
            // 
            this.pbClearSelection.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbClearSelection.EnableWindow = true;
            this.pbClearSelection.Hint = "";
            this.pbClearSelection.Location = new System.Drawing.Point(99, 200);
            this.pbClearSelection.Name = "pbClearSelection";
            this.pbClearSelection.Picture = null;
            this.pbClearSelection.Size = new System.Drawing.Size(21, 21);
            this.pbClearSelection.TabIndex = 6;
            this.pbClearSelection.UseVisualStyleBackColor = true;
            this.pbClearSelection.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbClearSelection.Click += pbClearSelection_Click;
            // 
            // lbMandanten
            // 
            this.lbMandanten.AllowColumnResize = false;
            this.lbMandanten.AllowMultipleSelection = true;
            this.lbMandanten.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.lbMandanten.EnableWindow = false;
            this.lbMandanten.Hint = "";
            this.lbMandanten.Location = new System.Drawing.Point(12, 83);
            this.lbMandanten.Name = "lbMandanten";
            this.lbMandanten.Size = new System.Drawing.Size(314, 115);
            this.lbMandanten.TabIndex = 4;
            this.lbMandanten.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // pbAdd
            // 
            this.pbAdd.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbAdd.EnableWindow = true;
            this.pbAdd.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.pbAdd.Hint = "";
            this.pbAdd.Location = new System.Drawing.Point(142, 203);
            this.pbAdd.Name = "pbAdd";
            this.pbAdd.Size = new System.Drawing.Size(141, 16);
            this.pbAdd.TabIndex = 7;
            this.pbAdd.Text = "F7";
            this.pbAdd.UseVisualStyleBackColor = true;
            this.pbAdd.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbAdd.Click += pbAdd_Click;
            // 
            // label3
            // 
            this.label3.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.label3.EnableWindow = true;
            this.label3.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.label3.Hint = "";
            this.label3.Location = new System.Drawing.Point(374, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(183, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "Bereiche im Global-Mandant:";
            this.label3.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // lbMBereiche
            // 
            this.lbMBereiche.AllowColumnResize = false;
            this.lbMBereiche.AllowMultipleSelection = false;
            this.lbMBereiche.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.lbMBereiche.EnableWindow = false;
            this.lbMBereiche.Hint = "";
            this.lbMBereiche.Location = new System.Drawing.Point(564, 83);
            this.lbMBereiche.Name = "lbMBereiche";
            this.lbMBereiche.Size = new System.Drawing.Size(281, 115);
            this.lbMBereiche.TabIndex = 9;
            this.lbMBereiche.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // pbAddBereich
            // 
            this.pbAddBereich.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbAddBereich.EnableWindow = true;
            this.pbAddBereich.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.pbAddBereich.Hint = "";
            this.pbAddBereich.Location = new System.Drawing.Point(589, 203);
            this.pbAddBereich.Name = "pbAddBereich";
            this.pbAddBereich.Size = new System.Drawing.Size(231, 16);
            this.pbAddBereich.TabIndex = 10;
            this.pbAddBereich.Text = "F7 (Bereichsstruktur hinzufügen)";
            this.pbAddBereich.UseVisualStyleBackColor = true;
            this.pbAddBereich.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbAddBereich.Click += pbAddBereich_Click;
            // 
            // label4
            // 
            this.label4.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.label4.EnableWindow = true;
            this.label4.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.label4.Hint = "";
            this.label4.Location = new System.Drawing.Point(10, 230);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(492, 17);
            this.label4.TabIndex = 11;
            this.label4.Text = "Mandanten im ausgewähltem Bereich: (Doppelklick legt fest, welche individuellen P" +
    "arameter bearbeitet werden)";
            this.label4.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            // 
            // lbMandantenImBereich
            // 
            this.lbMandantenImBereich.AllowColumnResize = false;
            this.lbMandantenImBereich.AllowMultipleSelection = true;
            this.lbMandantenImBereich.ConstantHeight = 150;
            this.lbMandantenImBereich.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.lbMandantenImBereich.DoubleClickTrigger = Pelsaria.PPJ.Runtime.Vis.VisualQuickNavTrigger.TriggerWhenSelected;
            this.lbMandantenImBereich.EnableWindow = false;
            this.lbMandantenImBereich.Hint = "";
            this.lbMandantenImBereich.Location = new System.Drawing.Point(12, 253);
            this.lbMandantenImBereich.Name = "lbMandantenImBereich";
            this.lbMandantenImBereich.Size = new System.Drawing.Size(613, 100);
            this.lbMandantenImBereich.TabIndex = 12;
            this.lbMandantenImBereich.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.lbMandantenImBereich.OncListBoxItemChange += lbMandantenImBereich_OncListBoxItemChange;
            // 
            // pbRemove
            // 
            this.pbRemove.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbRemove.EnableWindow = true;
            this.pbRemove.ForeColor = new Pelsaria.PPJ.Runtime.Vis.VisualColor(0, 0, 0);
            this.pbRemove.Hint = "";
            this.pbRemove.Location = new System.Drawing.Point(787, 203);
            this.pbRemove.Name = "pbRemove";
            this.pbRemove.Size = new System.Drawing.Size(158, 16);
            this.pbRemove.TabIndex = 13;
            this.pbRemove.Text = "F9 (löschen)";
            this.pbRemove.UseVisualStyleBackColor = true;
            this.pbRemove.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbRemove.Click += pbRemove_Click;
            // 
            // pbCheckIt
            // 
            this.pbCheckIt.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbCheckIt.EnableWindow = false;
            this.pbCheckIt.Hint = "";
            this.pbCheckIt.Location = new System.Drawing.Point(521, 351);
            this.pbCheckIt.Name = "pbCheckIt";
            this.pbCheckIt.Size = new System.Drawing.Size(110, 16);
            this.pbCheckIt.TabIndex = 14;
            this.pbCheckIt.Text = "Prüfen";
            this.pbCheckIt.UseVisualStyleBackColor = true;
            this.pbCheckIt.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbCheckIt.Click += pbCheckIt_Click;
            // 
            // pbSave
            // 
            this.pbSave.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbSave.EnableWindow = true;
            this.pbSave.Hint = "";
            this.pbSave.Location = new System.Drawing.Point(644, 351);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(156, 16);
            this.pbSave.SpeichernScope = Pelsaria.PelsaLin.Basis.clsGlobalPbSpeichern.ePbSpeichernScope.Analyse;
            this.pbSave.TabIndex = 15;
            this.pbSave.UseVisualStyleBackColor = true;
            this.pbSave.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbSave.OnHit += pbSave_OnHit;
            // 
            // pbEsc
            // 
            this.pbEsc.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.pbEsc.EnableWindow = true;
            this.pbEsc.Hint = "";
            this.pbEsc.Location = new System.Drawing.Point(827, 351);
            this.pbEsc.Name = "pbEsc";
            this.pbEsc.Size = new System.Drawing.Size(158, 16);
            this.pbEsc.TabIndex = 16;
            this.pbEsc.UseVisualStyleBackColor = true;
            this.pbEsc.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbEsc.OnHit += pbEsc_OnHit;
            // 
            // tblMandanten_ausgewählt
            // 
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnMandant);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnFirmenname);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnTyp);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnIC_Debitor);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnIC_Kreditor);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.dtEintrittsdatum);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.dtAustrittsdatum);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnFremdmandant);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnTamNoHGB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnTamNoEB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnIdtNoGlaubiger);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnIdtNoSchuldner);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnNummerAbschlußEB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGAANo1);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGAANo2);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGAAEB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGAA1);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGAA2);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnAPCTag);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnAPCTeil);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnIP_Eintraege);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnBAFNo);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnBAFEB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnBAF);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnTamGlaNo);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSANoAK);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSANoE);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSAEB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSAAK);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSANo);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSA);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSASAPNo);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSASAPEB);
            this.tblMandanten_ausgewählt.Columns.Add(this.tblMandanten_ausgewählt.cnGSESAP);
            this.tblMandanten_ausgewählt.Name = "tblMandanten_ausgewählt";
            this.tblMandanten_ausgewählt.Table = null;
            this.tblMandanten_ausgewählt.TableType = Pelsaria.PPJ.Runtime.Windows.SqlTableType.Independent;
            this.tblMandanten_ausgewählt.OnPopulateRow += tblMandanten_ausgewählt_OnPopulateRow;
            this.tblMandanten_ausgewählt.OnPopulateCell += tblMandanten_ausgewählt_OnPopulateCell;
            // 
            // tblMandanten_verfügbar
            // 
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnMandant);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnFirmenname);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnTyp);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnIC_Debitor);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnIC_Kreditor);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.dtEintrittsdatum);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.dtAustrittsdatum);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnFremdmandant);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnTamNoHGB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnTamNoEB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnIdtNoGlaubiger);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnIdtNoSchuldner);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnNummerAbschlußEB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGAANo1);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGAANo2);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGAAEB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGAA1);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGAA2);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnAPCTag);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnAPCTeil);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnIP_Eintraege);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnBAFNo);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnBAFEB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnBAF);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnTamGlaNo);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSANoAK);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSANoE);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSAEB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSAAK);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSANo);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSA);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSASAPNo);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSASAPEB);
            this.tblMandanten_verfügbar.Columns.Add(this.tblMandanten_verfügbar.cnGSESAP);
            this.tblMandanten_verfügbar.Name = "tblMandanten_verfügbar";
            this.tblMandanten_verfügbar.Table = null;
            this.tblMandanten_verfügbar.TableType = Pelsaria.PPJ.Runtime.Windows.SqlTableType.Independent;
            this.tblMandanten_verfügbar.OnPopulateRow += tblMandanten_verfügbar_OnPopulateRow;
            this.tblMandanten_verfügbar.OnPopulateCell += tblMandanten_verfügbar_OnPopulateCell;
            // 
            // tblBereiche_verfügbar
            // 
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnMandant);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnFirmenname);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnTyp);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnIC_Debitor);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnIC_Kreditor);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.dtEintrittsdatum);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.dtAustrittsdatum);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnFremdmandant);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnTamNoHGB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnTamNoEB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnIdtNoGlaubiger);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnIdtNoSchuldner);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnNummerAbschlußEB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGAANo1);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGAANo2);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGAAEB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGAA1);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGAA2);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnAPCTag);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnAPCTeil);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnIP_Eintraege);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnBAFNo);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnBAFEB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnBAF);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnTamGlaNo);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSANoAK);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSANoE);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSAEB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSAAK);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSANo);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSA);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSASAPNo);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSASAPEB);
            this.tblBereiche_verfügbar.Columns.Add(this.tblBereiche_verfügbar.cnGSESAP);
            this.tblBereiche_verfügbar.Name = "tblBereiche_verfügbar";
            this.tblBereiche_verfügbar.Table = null;
            this.tblBereiche_verfügbar.TableType = Pelsaria.PPJ.Runtime.Windows.SqlTableType.Independent;
            this.tblBereiche_verfügbar.OnPopulateRow += tblBereiche_verfügbar_OnPopulateRow;
            this.tblBereiche_verfügbar.OnPopulateCell += tblBereiche_verfügbar_OnPopulateCell;
            // 
            // pbF8
            // 
            this.pbF8.Hint = "";
            this.pbF8.Location = new System.Drawing.Point(603, 203);
            this.pbF8.Name = "pbF8";
            this.pbF8.Size = new System.Drawing.Size(10, 10);
            this.pbF8.TabIndex = 17;
            this.pbF8.Text = "F8";
            this.pbF8.UseVisualStyleBackColor = true;
            this.pbF8.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbF8.Click += pbF8_Click;
            // 
            // pbF9
            // 
            this.pbF9.Hint = "";
            this.pbF9.Location = new System.Drawing.Point(774, 203);
            this.pbF9.Name = "pbF9";
            this.pbF9.Size = new System.Drawing.Size(10, 10);
            this.pbF9.TabIndex = 18;
            this.pbF9.Text = "F9";
            this.pbF9.UseVisualStyleBackColor = true;
            this.pbF9.VisualAppearance = Pelsaria.PPJ.Runtime.Vis.VisualAppearance.Flat;
            this.pbF9.Click += pbF9_Click;
            // 
            // frmFMBZuordnung
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.DesignResolution = new Pelsaria.PPJ.Runtime.Vis.VisualResolution(864, 768);
            this.EnableWindow = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hint = "";
            this.Icon = null;
            this.IsMdiContainer = false;
            this.Location = new System.Drawing.Point(5, 45);
            this.Name = "frmFMBZuordnung";
            this.OuterSize = new System.Drawing.Size(1018, 410);
            this.Text = "Festlegung Mandantenbereiche";
            this.WindowSizableFixedOuter = true;
            this.Windows.Add(frame1);
            this.Windows.Add(label1);
            this.Windows.Add(cmbBereich);
            this.Windows.Add(dfBereichInfo);
            this.Windows.Add(label2);
            this.Windows.Add(pbSelection);
            this.Windows.Add(pbClearSelection);
            this.Windows.Add(lbMandanten);
            this.Windows.Add(pbAdd);
            this.Windows.Add(label3);
            this.Windows.Add(lbMBereiche);
            this.Windows.Add(pbAddBereich);
            this.Windows.Add(label4);
            this.Windows.Add(lbMandantenImBereich);
            this.Windows.Add(pbRemove);
            this.Windows.Add(pbCheckIt);
            this.Windows.Add(pbSave);
            this.Windows.Add(pbEsc);
            this.Windows.Add(pbF8);
            this.Windows.Add(pbF9);
            ((System.ComponentModel.ISupportInitialize)(tblMandanten_ausgewählt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tblMandanten_verfügbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tblBereiche_verfügbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dfBereichInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lbMandanten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lbMBereiche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lbMandantenImBereich)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(iWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.frame1.ResumeLayout(false);
            this.ResumeLayout(false);

            this.OnInit += initWindow;
            this.OnClose += closeWindow;

            // maps Windows Events to this class
            this.Windows.InitEvents(this);
            // maps Statics to this class, if class is partial
            Statics.FrmFMBZuordnungBindStatics(this);
            this.OnPostOpen += Me_OnPostOpen;
            this.OnActivate += Me_OnActivate;
            this.OnDeactivate += Me_OnDeactivate;
            this.OnContextMenuPopup += Me_OnContextMenuPopup;
            this.OnContextMenuCommand += Me_OnContextMenuCommand;
        }


        #endregion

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
    } // frmFMBZuordnung
} // end of namespace Pelsaria.PelsaLin.Chefinfo
