/*
 * Builds the toolbar filters and two sets of twelve month columns, and wires up their handlers.
 */
using System;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using HWND = System.IntPtr;

namespace Pelsaria.PelsaLin.Chefinfo
{
public partial class tblPlanzahl : clsCif_tblContextBetrag
{
	/// <summary>
	/// Layout stays suspended until every control is placed.
	/// </summary>
	private void InitializeComponent()
	{
		groupBox1 = new clsGlobalGroup();
		pbF12 = new clsNormalizeWindow();
		cmbBuchkreis = new cbcGlobal_Buchungskreis();
		cmbKontokennung = new clsGlobalCombo();
		cmbKontoklasse = new clsGlobalCombo();
		cmbsSzenario = new clsCif_cmbAuswahl();
		dfnJahr = new clsFi_dfsKalenderjahr();
		label5 = new clsGlobalLabel();
		label4 = new clsGlobalLabel();
		label3 = new clsGlobalLabel();
		label2 = new clsGlobalLabel();
		label1 = new clsGlobalLabel();
		groupBox2 = new clsGlobalGroup();
		pbAuffüllen = new clsGlobalPBFlat();
		dfnProzent = new SalDataField();
		cmbsKopierSzenario = new clsCif_cmbAuswahl();
		cmbsAuffüllArt = new clsGlobalCombo();
		label8 = new clsGlobalLabel();
		label7 = new clsGlobalLabel();
		label6 = new clsGlobalLabel();
		dfnAuffüllArt = new SalDataField();
		groupBox3 = new clsGlobalGroup();
		cbPeriodeKurz = new clsGlobalCheck();
		rbBeides = new clsGlobalRadio();
		rbEuro = new clsGlobalRadio();
		rbEigen = new clsGlobalRadio();
		pbEinlesen = new clsGlobalPushbutton();
		pbOk = new clsGlobalPbSpeichern();
		pbDrucken = new clsGlobalPbDrucken();
		pbArchiv = new clsDMSPbGlobalArchivdruck();
		pbEsc = new clsGlobalPbFrmEsc();
		cbCalcSum = new SalCheckBox();
		pbSumme = new SalPushbutton();
		cnKontoNr = new clsColSpr();
		csText = new clsColSpr();
		cnSumme = new clsGlobalSpalteGeldbetrag();
		cnEurSumme = new clsGlobalSpalteGeldbetrag();
		cnEig1 = new clsCif_cnPlanzahl();
		cnEig2 = new clsCif_cnPlanzahl();
		cnEig3 = new clsCif_cnPlanzahl();
		cnEig4 = new clsCif_cnPlanzahl();
		cnEig5 = new clsCif_cnPlanzahl();
		cnEig6 = new clsCif_cnPlanzahl();
		cnEig7 = new clsCif_cnPlanzahl();
		cnEig8 = new clsCif_cnPlanzahl();
		cnEig9 = new clsCif_cnPlanzahl();
		cnEig10 = new clsCif_cnPlanzahl();
		cnEig11 = new clsCif_cnPlanzahl();
		cnEig12 = new clsCif_cnPlanzahl();
		cnEur1 = new clsCif_cnPlanzahl();
		cnEur2 = new clsCif_cnPlanzahl();
		cnEur3 = new clsCif_cnPlanzahl();
		cnEur4 = new clsCif_cnPlanzahl();
		cnEur5 = new clsCif_cnPlanzahl();
		cnEur6 = new clsCif_cnPlanzahl();
		cnEur7 = new clsCif_cnPlanzahl();
		cnEur8 = new clsCif_cnPlanzahl();
		cnEur9 = new clsCif_cnPlanzahl();
		cnEur10 = new clsCif_cnPlanzahl();
		cnEur11 = new clsCif_cnPlanzahl();
		cnEur12 = new clsCif_cnPlanzahl();
		ToolBar.SuspendLayout();
		groupBox1.SuspendLayout();
		groupBox2.SuspendLayout();
		groupBox3.SuspendLayout();
		SuspendLayout();
		//
		// ToolBar
		//
		ToolBar.Controls.Add(pbSumme);
		ToolBar.Controls.Add(cbCalcSum);
		ToolBar.Controls.Add(pbEsc);
		ToolBar.Controls.Add(pbArchiv);
		ToolBar.Controls.Add(pbDrucken);
		ToolBar.Controls.Add(pbOk);
		ToolBar.Controls.Add(pbEinlesen);
		ToolBar.Controls.Add(dfnAuffüllArt);
		ToolBar.Controls.Add(groupBox3);
		ToolBar.Controls.Add(groupBox2);
		ToolBar.Controls.Add(groupBox1);
		ToolBar.Size = new System.Drawing.Size(789, 151);
		//
		// dfnRowCount
		//
		dfnRowCount.Location = new System.Drawing.Point(191, 19);
		dfnRowCount.TabIndex = 2;
		//
		// groupBox1
		//
		groupBox1.Controls.Add(pbF12);
		groupBox1.Controls.Add(cmbBuchkreis);
		groupBox1.Controls.Add(cmbKontokennung);
		groupBox1.Controls.Add(cmbKontoklasse);
		groupBox1.Controls.Add(cmbsSzenario);
		groupBox1.Controls.Add(dfnRowCount);
		groupBox1.Controls.Add(dfnJahr);
		groupBox1.Controls.Add(label5);
		groupBox1.Controls.Add(label4);
		groupBox1.Controls.Add(label3);
		groupBox1.Controls.Add(label2);
		groupBox1.Controls.Add(label1);
		groupBox1.Location = new System.Drawing.Point(4, 6);
		groupBox1.Name = "groupBox1";
		groupBox1.Size = new System.Drawing.Size(317, 145);
		groupBox1.TabIndex = 0;
		groupBox1.TabStop = false;
		groupBox1.Text = "Auswahl";
		groupBox1.Controls.SetChildIndex(label1, 0);
		groupBox1.Controls.SetChildIndex(label2, 0);
		groupBox1.Controls.SetChildIndex(label3, 0);
		groupBox1.Controls.SetChildIndex(label4, 0);
		groupBox1.Controls.SetChildIndex(label5, 0);
		groupBox1.Controls.SetChildIndex(dfnJahr, 0);
		groupBox1.Controls.SetChildIndex(dfnRowCount, 0);
		groupBox1.Controls.SetChildIndex(cmbsSzenario, 0);
		groupBox1.Controls.SetChildIndex(cmbKontoklasse, 0);
		groupBox1.Controls.SetChildIndex(cmbKontokennung, 0);
		groupBox1.Controls.SetChildIndex(cmbBuchkreis, 0);
		groupBox1.Controls.SetChildIndex(pbF12, 0);
		//
		// pbF12
		//
		pbF12.Location = new System.Drawing.Point(23, 21);
		pbF12.Name = "pbF12";
		pbF12.Size = new System.Drawing.Size(72, 25);
		pbF12.TabIndex = 11;
		pbF12.TabStop = false;
		pbF12.WindowActions +=new WindowActionsEventHandler(pbF12_WindowActions);
		//
		// cmbBuchkreis
		//
		cmbBuchkreis.Location = new System.Drawing.Point(90, 117);
		cmbBuchkreis.Name = "cmbBuchkreis";
		cmbBuchkreis.Size = new System.Drawing.Size(216, 22);
		cmbBuchkreis.TabIndex = 10;
		cmbBuchkreis.TabStop = false;
		cmbBuchkreis.WindowActions +=new WindowActionsEventHandler(cmbBuchkreis_WindowActions);
		//
		// cmbKontokennung
		//
		cmbKontokennung.Location = new System.Drawing.Point(90, 92);
		cmbKontokennung.Name = "cmbKontokennung";
		cmbKontokennung.Size = new System.Drawing.Size(216, 22);
		cmbKontokennung.Sorted = true;
		cmbKontokennung.TabIndex = 8;
		cmbKontokennung.TabStop = false;
		cmbKontokennung.WindowActions +=new WindowActionsEventHandler(cmbKontokennung_WindowActions);
		//
		// cmbKontoklasse
		//
		cmbKontoklasse.Location = new System.Drawing.Point(90, 67);
		cmbKontoklasse.Name = "cmbKontoklasse";
		cmbKontoklasse.Size = new System.Drawing.Size(216, 22);
		cmbKontoklasse.TabIndex = 6;
		cmbKontoklasse.TabStop = false;
		cmbKontoklasse.WindowActions +=new WindowActionsEventHandler(cmbKontoklasse_WindowActions);
		//
		// cmbsSzenario
		//
		cmbsSzenario.Location = new System.Drawing.Point(90, 42);
		cmbsSzenario.Name = "cmbsSzenario";
		cmbsSzenario.Size = new System.Drawing.Size(216, 22);
		cmbsSzenario.TabIndex = 4;
		cmbsSzenario.TabStop = false;
		cmbsSzenario.WindowActions +=new WindowActionsEventHandler(cmbsSzenario_WindowActions);
		//
		// dfnJahr
		//
		dfnJahr.Location = new System.Drawing.Point(89, 14);
		dfnJahr.Name = "dfnJahr";
		dfnJahr.Size = new System.Drawing.Size(90, 22);
		dfnJahr.TabIndex = 1;
		dfnJahr.TabStop = false;
		dfnJahr.WindowActions +=new WindowActionsEventHandler(dfnJahr_WindowActions);
		//
		// label5
		//
		label5.Location = new System.Drawing.Point(9, 121);
		label5.Name = "label5";
		label5.Size = new System.Drawing.Size(81, 17);
		label5.TabIndex = 9;
		label5.Text = "Buchungs&kreis:";
		//
		// label4
		//
		label4.Location = new System.Drawing.Point(9, 96);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(81, 17);
		label4.TabIndex = 7;
		label4.Text = "Ke&nnung:";
		//
		// label3
		//
		label3.Location = new System.Drawing.Point(9, 70);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(81, 17);
		label3.TabIndex = 5;
		label3.Text = "Konto&art:";
		//
		// label2
		//
		label2.Location = new System.Drawing.Point(9, 45);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(81, 17);
		label2.TabIndex = 3;
		label2.Text = "S&zenario:";
		//
		// label1
		//
		label1.Location = new System.Drawing.Point(9, 20);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(81, 17);
		label1.TabIndex = 0;
		label1.Text = "Geschäfts&jahr:";
		//
		// groupBox2
		//
		groupBox2.Controls.Add(pbAuffüllen);
		groupBox2.Controls.Add(dfnProzent);
		groupBox2.Controls.Add(cmbsKopierSzenario);
		groupBox2.Controls.Add(cmbsAuffüllArt);
		groupBox2.Controls.Add(label8);
		groupBox2.Controls.Add(label7);
		groupBox2.Controls.Add(label6);
		groupBox2.Location = new System.Drawing.Point(323, 6);
		groupBox2.Name = "groupBox2";
		groupBox2.Size = new System.Drawing.Size(317, 116);
		groupBox2.TabIndex = 1;
		groupBox2.TabStop = false;
		groupBox2.Text = "auffüllen";
		//
		// pbAuffüllen
		//
		pbAuffüllen.ImageName = "window_checkbox_checked.png";
		pbAuffüllen.Location = new System.Drawing.Point(282, 67);
		pbAuffüllen.Name = "pbAuffüllen";
		pbAuffüllen.Size = new System.Drawing.Size(24, 22);
		pbAuffüllen.TabIndex = 6;
		pbAuffüllen.WindowActions +=new WindowActionsEventHandler(pbAuffüllen_WindowActions);
		//
		// dfnProzent
		//
		dfnProzent.DataType = DataType.Number;
		dfnProzent.Location = new System.Drawing.Point(90, 67);
		dfnProzent.Name = "dfnProzent";
		dfnProzent.Size = new System.Drawing.Size(90, 22);
		dfnProzent.TabIndex = 5;
		dfnProzent.TabStop = false;
		dfnProzent.WindowActions +=new WindowActionsEventHandler(dfnProzent_WindowActions);
		//
		// cmbsKopierSzenario
		//
		cmbsKopierSzenario.DropDownHeight = 360;
		cmbsKopierSzenario.Location = new System.Drawing.Point(90, 42);
		cmbsKopierSzenario.Name = "cmbsKopierSzenario";
		cmbsKopierSzenario.Size = new System.Drawing.Size(216, 22);
		cmbsKopierSzenario.TabIndex = 3;
		cmbsKopierSzenario.TabStop = false;
		cmbsKopierSzenario.WindowActions +=new WindowActionsEventHandler(cmbsKopierSzenario_WindowActions);
		//
		// cmbsAuffüllArt
		//
		cmbsAuffüllArt.DropDownHeight = 360;
		cmbsAuffüllArt.Location = new System.Drawing.Point(90, 17);
		cmbsAuffüllArt.Name = "cmbsAuffüllArt";
		cmbsAuffüllArt.Size = new System.Drawing.Size(216, 22);
		cmbsAuffüllArt.TabIndex = 1;
		cmbsAuffüllArt.TabStop = false;
		cmbsAuffüllArt.WindowActions +=new WindowActionsEventHandler(cmbsAuffüllArt_WindowActions);
		//
		// label8
		//
		label8.Location = new System.Drawing.Point(9, 70);
		label8.Name = "label8";
		label8.Size = new System.Drawing.Size(81, 17);
		label8.TabIndex = 4;
		label8.Text = "&Prozent:";
		//
		// label7
		//
		label7.Location = new System.Drawing.Point(9, 45);
		label7.Name = "label7";
		label7.Size = new System.Drawing.Size(81, 17);
		label7.TabIndex = 2;
		label7.Text = "Szenar&io:";
		//
		// label6
		//
		label6.Location = new System.Drawing.Point(9, 20);
		label6.Name = "label6";
		label6.Size = new System.Drawing.Size(81, 17);
		label6.TabIndex = 0;
		label6.Text = "Ar&t:";
		//
		// dfnAuffüllArt
		//
		dfnAuffüllArt.DataType = DataType.Number;
		dfnAuffüllArt.Name = "dfnAuffüllArt";
		dfnAuffüllArt.Size = new System.Drawing.Size(50, 21);
		dfnAuffüllArt.TabIndex = 2;
		dfnAuffüllArt.TabStop = false;
		dfnAuffüllArt.Visible = false;
		//
		// groupBox3
		//
		groupBox3.Controls.Add(cbPeriodeKurz);
		groupBox3.Controls.Add(rbBeides);
		groupBox3.Controls.Add(rbEuro);
		groupBox3.Controls.Add(rbEigen);
		groupBox3.Location = new System.Drawing.Point(642, 6);
		groupBox3.Name = "groupBox3";
		groupBox3.Size = new System.Drawing.Size(139, 116);
		groupBox3.TabIndex = 3;
		groupBox3.TabStop = false;
		groupBox3.Text = "Anzeige";
		//
		// cbPeriodeKurz
		//
		cbPeriodeKurz.BackColor = System.Drawing.Color.Transparent;
		cbPeriodeKurz.Location = new System.Drawing.Point(11, 92);
		cbPeriodeKurz.Name = "cbPeriodeKurz";
		cbPeriodeKurz.Size = new System.Drawing.Size(120, 21);
		cbPeriodeKurz.TabIndex = 3;
		cbPeriodeKurz.TabStop = false;
		cbPeriodeKurz.Text = "k&urze Namen";
		cbPeriodeKurz.WindowActions +=new WindowActionsEventHandler(cbPeriodeKurz_WindowActions);
		//
		// rbBeides
		//
		rbBeides.Location = new System.Drawing.Point(11, 67);
		rbBeides.Name = "rbBeides";
		rbBeides.Size = new System.Drawing.Size(120, 21);
		rbBeides.TabIndex = 2;
		rbBeides.Text = "Eigen und EUR";
		rbBeides.WindowActions +=new WindowActionsEventHandler(rbBeides_WindowActions);
		//
		// rbEuro
		//
		rbEuro.Location = new System.Drawing.Point(11, 42);
		rbEuro.Name = "rbEuro";
		rbEuro.Size = new System.Drawing.Size(120, 21);
		rbEuro.TabIndex = 1;
		rbEuro.Text = "EUR";
		rbEuro.WindowActions +=new WindowActionsEventHandler(rbEuro_WindowActions);
		//
		// rbEigen
		//
		rbEigen.Location = new System.Drawing.Point(11, 17);
		rbEigen.Name = "rbEigen";
		rbEigen.Size = new System.Drawing.Size(120, 21);
		rbEigen.TabIndex = 0;
		rbEigen.Text = "Eigen";
		rbEigen.WindowActions +=new WindowActionsEventHandler(rbEigen_WindowActions);
		//
		// pbEinlesen
		//
		pbEinlesen.AcceleratorKey = System.Windows.Forms.Keys.F5;
		pbEinlesen.Location = new System.Drawing.Point(323, 124);
		pbEinlesen.Name = "pbEinlesen";
		pbEinlesen.TabIndex = 4;
		pbEinlesen.TabStop = false;
		pbEinlesen.Text = "&füllen (F5)";
		pbEinlesen.WindowActions +=new WindowActionsEventHandler(pbEinlesen_WindowActions);
		//
		// pbOk
		//
		pbOk.Location = new System.Drawing.Point(409, 124);
		pbOk.Name = "pbOk";
		pbOk.TabIndex = 5;
		pbOk.TabStop = false;
		pbOk.WindowActions +=new WindowActionsEventHandler(pbOk_WindowActions);
		//
		// pbDrucken
		//
		pbDrucken.Location = new System.Drawing.Point(495, 124);
		pbDrucken.Name = "pbDrucken";
		pbDrucken.TabIndex = 6;
		pbDrucken.TabStop = false;
		pbDrucken.WindowActions +=new WindowActionsEventHandler(pbDrucken_WindowActions);
		//
		// pbArchiv
		//
		pbArchiv.Location = new System.Drawing.Point(581, 124);
		pbArchiv.Name = "pbArchiv";
		pbArchiv.TabIndex = 7;
		pbArchiv.TabStop = false;
		pbArchiv.WindowActions +=new WindowActionsEventHandler(pbArchiv_WindowActions);
		//
		// pbEsc
		//
		pbEsc.Location = new System.Drawing.Point(701, 124);
		pbEsc.Name = "pbEsc";
		pbEsc.TabIndex = 8;
		pbEsc.TabStop = false;
		pbEsc.WindowActions +=new WindowActionsEventHandler(pbEsc_WindowActions);
		//
		// cbCalcSum
		//
		cbCalcSum.Location = new System.Drawing.Point(410, 99);
		cbCalcSum.Name = "cbCalcSum";
		cbCalcSum.Size = new System.Drawing.Size(162, 21);
		cbCalcSum.TabIndex = 9;
		cbCalcSum.TabStop = false;
		cbCalcSum.Text = "Spaltensummen &berechnen";
		cbCalcSum.Visible = false;
		cbCalcSum.WindowActions +=new WindowActionsEventHandler(cbCalcSum_WindowActions);
		//
		// pbSumme
		//
		pbSumme.Location = new System.Drawing.Point(506, 72);
		pbSumme.Name = "pbSumme";
		pbSumme.Size = new System.Drawing.Size(72, 25);
		pbSumme.TabIndex = 10;
		pbSumme.TabStop = false;
		pbSumme.Text = "Summen...";
		pbSumme.Visible = false;
		pbSumme.WindowActions +=new WindowActionsEventHandler(pbSumme_WindowActions);
		//
		// cnKontoNr
		//
		cnKontoNr.DataType = DataType.Number;
		cnKontoNr.Enabled = false;
		cnKontoNr.Format = "0000";
		cnKontoNr.MaxLength = 9;
		cnKontoNr.Name = "cnKontoNr";
		cnKontoNr.Position = 1;
		cnKontoNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		cnKontoNr.Title = "Konto";
		cnKontoNr.Width = 72;
		//
		// csText
		//
		csText.Enabled = false;
		csText.MaxLength = 50;
		csText.Name = "csText";
		csText.Position = 2;
		csText.Title = "Bezeichnung";
		csText.Width = 134;
		//
		// cnSumme
		//
		cnSumme.Enabled = false;
		cnSumme.Name = "cnSumme";
		cnSumme.Position = 3;
		cnSumme.Title = "Summe";
		cnSumme.Width = 90;
		cnSumme.WindowActions +=new WindowActionsEventHandler(cnSumme_WindowActions);
		//
		// cnEurSumme
		//
		cnEurSumme.Enabled = false;
		cnEurSumme.Name = "cnEurSumme";
		cnEurSumme.Position = 4;
		cnEurSumme.Title = "Summe";
		cnEurSumme.Width = 90;
		cnEurSumme.WindowActions +=new WindowActionsEventHandler(cnEurSumme_WindowActions);
		//
		// cnEig1
		//
		cnEig1.Name = "cnEig1";
		cnEig1.Position = 5;
		cnEig1.Title = "Januar";
		cnEig1.Width = 60;
		cnEig1.WindowActions +=new WindowActionsEventHandler(cnEig1_WindowActions);
		//
		// cnEig2
		//
		cnEig2.Name = "cnEig2";
		cnEig2.Position = 6;
		cnEig2.Title = "Februar";
		cnEig2.Width = 60;
		cnEig2.WindowActions +=new WindowActionsEventHandler(cnEig2_WindowActions);
		//
		// cnEig3
		//
		cnEig3.Name = "cnEig3";
		cnEig3.Position = 7;
		cnEig3.Title = "März";
		cnEig3.Width = 60;
		cnEig3.WindowActions +=new WindowActionsEventHandler(cnEig3_WindowActions);
		//
		// cnEig4
		//
		cnEig4.Name = "cnEig4";
		cnEig4.Position = 8;
		cnEig4.Title = "April";
		cnEig4.Width = 60;
		cnEig4.WindowActions +=new WindowActionsEventHandler(cnEig4_WindowActions);
		//
		// cnEig5
		//
		cnEig5.Name = "cnEig5";
		cnEig5.Position = 9;
		cnEig5.Title = "Mai";
		cnEig5.Width = 60;
		cnEig5.WindowActions +=new WindowActionsEventHandler(cnEig5_WindowActions);
		//
		// cnEig6
		//
		cnEig6.Name = "cnEig6";
		cnEig6.Position = 10;
		cnEig6.Title = "Juni";
		cnEig6.Width = 60;
		cnEig6.WindowActions +=new WindowActionsEventHandler(cnEig6_WindowActions);
		//
		// cnEig7
		//
		cnEig7.Name = "cnEig7";
		cnEig7.Position = 11;
		cnEig7.Title = "Juli";
		cnEig7.Width = 60;
		cnEig7.WindowActions +=new WindowActionsEventHandler(cnEig7_WindowActions);
		//
		// cnEig8
		//
		cnEig8.Name = "cnEig8";
		cnEig8.Position = 12;
		cnEig8.Title = "August";
		cnEig8.Width = 60;
		cnEig8.WindowActions +=new WindowActionsEventHandler(cnEig8_WindowActions);
		//
		// cnEig9
		//
		cnEig9.Name = "cnEig9";
		cnEig9.Position = 13;
		cnEig9.Title = "September";
		cnEig9.Width = 60;
		cnEig9.WindowActions +=new WindowActionsEventHandler(cnEig9_WindowActions);
		//
		// cnEig10
		//
		cnEig10.Name = "cnEig10";
		cnEig10.Position = 14;
		cnEig10.Title = "Oktober";
		cnEig10.Width = 60;
		cnEig10.WindowActions +=new WindowActionsEventHandler(cnEig10_WindowActions);
		//
		// cnEig11
		//
		cnEig11.Name = "cnEig11";
		cnEig11.Position = 15;
		cnEig11.Title = "November";
		cnEig11.Width = 60;
		cnEig11.WindowActions +=new WindowActionsEventHandler(cnEig11_WindowActions);
		//
		// cnEig12
		//
		cnEig12.Name = "cnEig12";
		cnEig12.Position = 16;
		cnEig12.Title = "Dezember";
		cnEig12.Width = 60;
		cnEig12.WindowActions +=new WindowActionsEventHandler(cnEig12_WindowActions);
		//
		// cnEur1
		//
		cnEur1.Name = "cnEur1";
		cnEur1.Position = 17;
		cnEur1.Title = "Januar";
		cnEur1.Width = 60;
		cnEur1.WindowActions +=new WindowActionsEventHandler(cnEur1_WindowActions);
		//
		// cnEur2
		//
		cnEur2.Name = "cnEur2";
		cnEur2.Position = 18;
		cnEur2.Title = "Februar";
		cnEur2.Width = 60;
		cnEur2.WindowActions +=new WindowActionsEventHandler(cnEur2_WindowActions);
		//
		// cnEur3
		//
		cnEur3.Name = "cnEur3";
		cnEur3.Position = 19;
		cnEur3.Title = "März";
		cnEur3.Width = 60;
		cnEur3.WindowActions +=new WindowActionsEventHandler(cnEur3_WindowActions);
		//
		// cnEur4
		//
		cnEur4.Name = "cnEur4";
		cnEur4.Position = 20;
		cnEur4.Title = "April";
		cnEur4.Width = 60;
		cnEur4.WindowActions +=new WindowActionsEventHandler(cnEur4_WindowActions);
		//
		// cnEur5
		//
		cnEur5.Name = "cnEur5";
		cnEur5.Position = 21;
		cnEur5.Title = "Mai";
		cnEur5.Width = 60;
		cnEur5.WindowActions +=new WindowActionsEventHandler(cnEur5_WindowActions);
		//
		// cnEur6
		//
		cnEur6.Name = "cnEur6";
		cnEur6.Position = 22;
		cnEur6.Title = "Juni";
		cnEur6.Width = 60;
		cnEur6.WindowActions +=new WindowActionsEventHandler(cnEur6_WindowActions);
		//
		// cnEur7
		//
		cnEur7.Name = "cnEur7";
		cnEur7.Position = 23;
		cnEur7.Title = "Juli";
		cnEur7.Width = 60;
		cnEur7.WindowActions +=new WindowActionsEventHandler(cnEur7_WindowActions);
		//
		// cnEur8
		//
		cnEur8.Name = "cnEur8";
		cnEur8.Position = 24;
		cnEur8.Title = "August";
		cnEur8.Width = 60;
		cnEur8.WindowActions +=new WindowActionsEventHandler(cnEur8_WindowActions);
		//
		// cnEur9
		//
		cnEur9.Name = "cnEur9";
		cnEur9.Position = 25;
		cnEur9.Title = "September";
		cnEur9.Width = 60;
		cnEur9.WindowActions +=new WindowActionsEventHandler(cnEur9_WindowActions);
		//
		// cnEur10
		//
		cnEur10.Name = "cnEur10";
		cnEur10.Position = 26;
		cnEur10.Title = "Oktober";
		cnEur10.Width = 60;
		cnEur10.WindowActions +=new WindowActionsEventHandler(cnEur10_WindowActions);
		//
		// cnEur11
		//
		cnEur11.Name = "cnEur11";
		cnEur11.Position = 27;
		cnEur11.Title = "November";
		cnEur11.Width = 60;
		cnEur11.WindowActions +=new WindowActionsEventHandler(cnEur11_WindowActions);
		//
		// cnEur12
		//
		cnEur12.Name = "cnEur12";
		cnEur12.Position = 28;
		cnEur12.Title = "Dezember";
		cnEur12.Width = 60;
		cnEur12.WindowActions +=new WindowActionsEventHandler(cnEur12_WindowActions);
		//
		// tblPlanzahl
		//
		ClientSize = new System.Drawing.Size(789, 532);
		Controls.Add(cnKontoNr);
		Controls.Add(csText);
		Controls.Add(cnSumme);
		Controls.Add(cnEurSumme);
		Controls.Add(cnEig1);
		Controls.Add(cnEig2);
		Controls.Add(cnEig3);
		Controls.Add(cnEig4);
		Controls.Add(cnEig5);
		Controls.Add(cnEig6);
		Controls.Add(cnEig7);
		Controls.Add(cnEig8);
		Controls.Add(cnEig9);
		Controls.Add(cnEig10);
		Controls.Add(cnEig11);
		Controls.Add(cnEig12);
		Controls.Add(cnEur1);
		Controls.Add(cnEur2);
		Controls.Add(cnEur3);
		Controls.Add(cnEur4);
		Controls.Add(cnEur5);
		Controls.Add(cnEur6);
		Controls.Add(cnEur7);
		Controls.Add(cnEur8);
		Controls.Add(cnEur9);
		Controls.Add(cnEur10);
		Controls.Add(cnEur11);
		Controls.Add(cnEur12);
		Location = new System.Drawing.Point(206, 59);
		MinimumSize = new System.Drawing.Size(805, 570);
		Name = "tblPlanzahl";
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		Text = "Planszenario";
		WindowActions +=new WindowActionsEventHandler(tblPlanzahl_WindowActions);
		Controls.SetChildIndex(StatusBar, 0);
		Controls.SetChildIndex(ToolBar, 0);
		Controls.SetChildIndex(cnEur12, 0);
		Controls.SetChildIndex(cnEur11, 0);
		Controls.SetChildIndex(cnEur10, 0);
		Controls.SetChildIndex(cnEur9, 0);
		Controls.SetChildIndex(cnEur8, 0);
		Controls.SetChildIndex(cnEur7, 0);
		Controls.SetChildIndex(cnEur6, 0);
		Controls.SetChildIndex(cnEur5, 0);
		Controls.SetChildIndex(cnEur4, 0);
		Controls.SetChildIndex(cnEur3, 0);
		Controls.SetChildIndex(cnEur2, 0);
		Controls.SetChildIndex(cnEur1, 0);
		Controls.SetChildIndex(cnEig12, 0);
		Controls.SetChildIndex(cnEig11, 0);
		Controls.SetChildIndex(cnEig10, 0);
		Controls.SetChildIndex(cnEig9, 0);
		Controls.SetChildIndex(cnEig8, 0);
		Controls.SetChildIndex(cnEig7, 0);
		Controls.SetChildIndex(cnEig6, 0);
		Controls.SetChildIndex(cnEig5, 0);
		Controls.SetChildIndex(cnEig4, 0);
		Controls.SetChildIndex(cnEig3, 0);
		Controls.SetChildIndex(cnEig2, 0);
		Controls.SetChildIndex(cnEig1, 0);
		Controls.SetChildIndex(cnEurSumme, 0);
		Controls.SetChildIndex(cnSumme, 0);
		Controls.SetChildIndex(csText, 0);
		Controls.SetChildIndex(cnKontoNr, 0);
		ToolBar.ResumeLayout(false);
		groupBox1.ResumeLayout(false);
		groupBox2.ResumeLayout(false);
		groupBox3.ResumeLayout(false);
		ResumeLayout(false);
	}
}
}
