-- Datenbank von Chefinfo (PostgreSQL): die Tabellen, die das Programm liest und schreibt, benannt wie im Code,
-- und die Zeilen, die es zum Start braucht (ein Mandant und seine Werte). Jeder Bereich hat einen eigenen Abschnitt.
-- Spaltenpräfixe: i_ INTEGER, si_ SMALLINT, c_ VARCHAR, lc_ TEXT, d_ DATE, dt_ TIMESTAMP, dec_/eur_ NUMERIC.

-- == Basis ==

CREATE TABLE fibu_firmendaten (
	i_firm_refid INTEGER NOT NULL PRIMARY KEY,
	c_name1 VARCHAR(40) NOT NULL,
	c_name2 VARCHAR(40),
	c_landid VARCHAR(3) NOT NULL DEFAULT 'DE',      -- Land (ISO-Code)
	c_waehrung VARCHAR(3) NOT NULL DEFAULT 'EUR',   -- Währung der Bücher (ISO-Code)
	c_verzeichnis VARCHAR(254)                      -- Verzeichnis des Mandanten (Report-Vorlagen, Importdateien); leer: das des Programms
);

-- Werte der Mandanten: Perioden der Buchhaltung, Module, Stellung im Konzern.
CREATE TABLE fibu_firmenwerte (
	i_firm_refid INTEGER NOT NULL PRIMARY KEY REFERENCES fibu_firmendaten (i_firm_refid),
	d_beginn DATE NOT NULL,                         -- Beginn der Buchhaltung
	d_euro DATE,                                    -- Bücher in Euro ab (leer bei einem EUR-Mandanten: ab Beginn)
	si_abweich_gj SMALLINT NOT NULL DEFAULT 0,      -- erster Monat eines abweichenden Geschäftsjahres (0: Kalenderjahr)
	d_bebuchbar_von DATE,                           -- bebuchbare Perioden (leer: das Geschäftsjahr der aktuellen Periode)
	d_bebuchbar_bis DATE,
	d_periode_von DATE,                             -- aktuelle Periode (leer: der laufende Monat)
	d_periode_bis DATE,
	si_perioden_bestimmt SMALLINT NOT NULL DEFAULT 0, -- 1: die Perioden oben sind von Hand gesetzt
	d_letzter_abschluss DATE,
	si_kore SMALLINT NOT NULL DEFAULT 0,            -- Kostenrechnung (KORE; 257 KORE Plus)
	d_kore_start DATE,
	si_anbu SMALLINT NOT NULL DEFAULT 0,            -- Anlagenbuchhaltung (ANBU)
	d_anbu_start DATE,
	si_opos_sonderstatus SMALLINT NOT NULL DEFAULT 0, -- offene Posten: 1 = zu einem Stichtag
	si_mandantentyp SMALLINT NOT NULL DEFAULT 0,    -- Bit 1 Zentralmandant (Kopf eines Konzerns), Bit 2 Konsolidierer
	i_masterid INTEGER,                             -- Kopf des Konzerns, zu dem der Mandant gehört
	si_zugang SMALLINT NOT NULL DEFAULT 3,          -- Zugang: Bit 1 Finanzbuchhaltung, Bit 2 Nebenbücher
	c_kontenrahmen VARCHAR(20)
);

-- Angemeldete Benutzer: eine Zeile je laufendem Programm (seiner Datenbanksitzung).
CREATE TABLE fibu_benutzer (
	i_sitzung INTEGER NOT NULL PRIMARY KEY,         -- pg_backend_pid() der Verbindung des Programms
	c_name VARCHAR(63) NOT NULL,
	i_firm_refid INTEGER,
	dt_anmeldung TIMESTAMP NOT NULL,
	dt_aktiv TIMESTAMP NOT NULL                     -- letztes Lebenszeichen
);

CREATE TABLE fibu_benutzerrechte (
	c_name VARCHAR(63) NOT NULL PRIMARY KEY,
	i_cif_rechte INTEGER NOT NULL DEFAULT 0,        -- Chefinfo: Bit 1 sieht die Reports aller Benutzer
	i_kore_rechte INTEGER NOT NULL DEFAULT 0        -- KORE: Bit 0x1000000 darf Aufbauten kopieren
);

-- Buchungskreise und Auswertungskreise eines Mandanten; Kreis 0 ist der Standardkreis.
CREATE TABLE fibu_buchungskreis (
	i_firm_refid INTEGER NOT NULL,
	i_buchungskreis INTEGER NOT NULL,
	c_name VARCHAR(40) NOT NULL,
	PRIMARY KEY (i_firm_refid, i_buchungskreis)
);

CREATE TABLE fibu_auswertungskreis (
	i_firm_refid INTEGER NOT NULL,
	i_auswertungskreis INTEGER NOT NULL,
	c_name VARCHAR(40) NOT NULL,
	PRIMARY KEY (i_firm_refid, i_auswertungskreis)
);

-- Der Mandant, den das Programm öffnet (Chefinfo.ini: [Mandant] FirmRefID=1), und seine Werte.
INSERT INTO fibu_firmendaten (i_firm_refid, c_name1, c_name2, c_landid, c_waehrung)
	VALUES (1, 'Muster GmbH', 'Hauptsitz', 'DE', 'EUR');
INSERT INTO fibu_firmenwerte (i_firm_refid, d_beginn, c_kontenrahmen)
	VALUES (1, DATE '2024-01-01', 'SKR03');
INSERT INTO fibu_buchungskreis (i_firm_refid, i_buchungskreis, c_name)
	VALUES (1, 0, 'Standard');
-- der Datenbankbenutzer aus Chefinfo.ini
INSERT INTO fibu_benutzerrechte (c_name, i_cif_rechte, i_kore_rechte)
	VALUES ('postgres', 1, 16777216);

-- == Planzahl ==

-- Konten der FiBu (hier nur gelesen): c_kontoart 'KO' Sachkonto, 'DE' Debitor, 'KE' Kreditor;
-- si_klasse 0 keine, 1 Bilanz aktiv, 2 Bilanz passiv, 4 GuV; i_kennung eine Kontokennung (fibu_kontokennung).
CREATE TABLE fibu_konto (
	i_firm_refid INTEGER NOT NULL,
	c_kontoart VARCHAR(2) NOT NULL DEFAULT 'KO',
	i_konto INTEGER NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	si_klasse SMALLINT NOT NULL DEFAULT 0,
	i_kennung INTEGER NOT NULL DEFAULT 0,
	i_intercompany INTEGER,
	PRIMARY KEY (i_firm_refid, c_kontoart, i_konto)
);

-- Kontokennungen; 0 ist "keine Kennung".
CREATE TABLE fibu_kontokennung (
	i_kennung INTEGER NOT NULL PRIMARY KEY,
	c_beschreibung VARCHAR(50) NOT NULL
);

-- Salden der Konten je Geschäftsjahr und Monat (Soll, Haben; Eigenwährung und Euro).
CREATE TABLE fibu_periodensaldo (
	i_firm_refid INTEGER NOT NULL,
	si_jahr SMALLINT NOT NULL,
	i_konto INTEGER NOT NULL,
	i_buchungskreis INTEGER NOT NULL DEFAULT 0,
	dec_soll_1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_soll_12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	dec_haben_1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_haben_12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	eur_soll_1 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_2 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_3 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_4 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_5 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_6 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_7 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_8 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_9 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_10 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_11 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_soll_12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	eur_haben_1 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_2 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_3 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_4 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_5 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_6 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_7 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_8 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_9 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_10 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_11 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_haben_12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, si_jahr, i_konto, i_buchungskreis)
);

-- Planwerte der Kostenrechnung (KORE) je Kostenart, Monat 1..12 fix und variabel (hier nur gelesen).
CREATE TABLE kr_planwerte (
	i_firmid INTEGER NOT NULL,
	si_art SMALLINT NOT NULL DEFAULT 0,
	si_jahr SMALLINT NOT NULL,
	i_koartid INTEGER NOT NULL,
	dec_fix1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	dec_var1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var12 NUMERIC(15,2) NOT NULL DEFAULT 0
);

-- Planszenarien (tblVSzenario).
CREATE TABLE cif_szenario (
	i_firm_refid INTEGER NOT NULL,
	i_szenario_refid INTEGER NOT NULL,
	c_name VARCHAR(30) NOT NULL,
	c_beschreibung VARCHAR(254),
	PRIMARY KEY (i_firm_refid, i_szenario_refid)
);

-- Planzahlen je Szenario, Buchungskreis, Geschäftsjahr und Konto; Monat 1..12 Eigenwährung und Euro.
CREATE TABLE cif_planzahl (
	i_firm_refid INTEGER NOT NULL,
	i_szenario_refid INTEGER NOT NULL,
	i_buchungskreis INTEGER NOT NULL DEFAULT 0,
	si_jahr SMALLINT NOT NULL,
	i_konto INTEGER NOT NULL,
	dec_plan_1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_plan_12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	eur_plan_1 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_2 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_3 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_4 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_5 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_6 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_7 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_8 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_9 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_10 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_11 NUMERIC(15,2) NOT NULL DEFAULT 0, eur_plan_12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto)
);

-- Planschablonen: der Anteil jedes Monats (Brüche mit der Summe 1); Mandant 0 = global.
CREATE TABLE cif_planschablone (
	i_firm_refid INTEGER NOT NULL,
	si_schab_refid SMALLINT NOT NULL,
	c_name VARCHAR(24) NOT NULL,
	dec_proz_1 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_2 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_3 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_4 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_5 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_6 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_7 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_8 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_9 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_10 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_11 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_12 NUMERIC(9,6) NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, si_schab_refid)
);

-- Zeilen eines Zeilenaufbaus (frmFAufbau): si_aufbauid = cif_auswertung.i_auswert_refid, si_index die Reihenfolge,
-- si_ebene die Tiefe, si_art 0 Überschrift (summiert ihre Zeilen), 1 Konto (c_konto); si_vz_umkehr 1 kehrt das Vorzeichen um.
CREATE TABLE fibu_aufbau (
	i_firmid INTEGER NOT NULL,
	si_aufbauid SMALLINT NOT NULL,
	si_index SMALLINT NOT NULL,
	si_art SMALLINT NOT NULL DEFAULT 0,
	si_ebene SMALLINT NOT NULL DEFAULT 0,
	c_konto VARCHAR(20),
	c_text VARCHAR(50),
	c_kennung VARCHAR(20),
	si_vz_umkehr SMALLINT NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firmid, si_aufbauid, si_index)
);

-- Spalten eines Spaltenaufbaus (tblFDarSpalte): si_spalte 1..90, c_spalte eine Funktions- oder Einzelspalte.
CREATE TABLE fibu_spalte (
	i_firmid INTEGER NOT NULL,
	i_darstellid INTEGER NOT NULL,
	si_spalte SMALLINT NOT NULL,
	c_spalte VARCHAR(254),
	c_ueberschrift_1 VARCHAR(30),
	c_ueberschrift_2 VARCHAR(30),
	c_ueberschrift_3 VARCHAR(30),
	c_format VARCHAR(30),
	si_vorjahr SMALLINT,
	PRIMARY KEY (i_firmid, i_darstellid, si_spalte)
);

-- Einzelspalten: benannte Spaltendefinitionen, die ein Aufbau über den Namen nutzt; Mandant 0 = global.
CREATE TABLE cif_einzelspalte (
	i_firm_refid INTEGER NOT NULL,
	c_name VARCHAR(30) NOT NULL,
	c_darspalte VARCHAR(254) NOT NULL,
	c_ueberschrift_1 VARCHAR(30),
	c_ueberschrift_2 VARCHAR(30),
	c_ueberschrift_3 VARCHAR(30),
	c_format VARCHAR(30),
	si_vorjahr SMALLINT,
	PRIMARY KEY (i_firm_refid, c_name)
);

-- Zusatzspalten eines Spaltenaufbaus (tblFNullSpalte): Überschrift und Wert; der Wert kann die Makros ##0 (Mandant),
-- ##1 (Konto), ##2 (Geschäftsjahr), ##3 (Periode) und ##4 (Buchungskreis) enthalten.
CREATE TABLE cif_nullspalte (
	i_firm_refid INTEGER NOT NULL,
	i_darstell_refid INTEGER NOT NULL,
	si_nr SMALLINT NOT NULL,
	c_ueberschrift VARCHAR(30) NOT NULL,
	c_wert VARCHAR(254),
	PRIMARY KEY (i_firm_refid, i_darstell_refid, si_nr)
);

INSERT INTO fibu_kontokennung (i_kennung, c_beschreibung) VALUES (0, '(keine)');
-- ein kleiner Kontenplan des Mandanten
INSERT INTO fibu_konto (i_firm_refid, c_kontoart, i_konto, c_name, si_klasse) VALUES
	(1, 'KO', 1000, 'Kasse', 1),
	(1, 'KO', 1200, 'Bank', 1),
	(1, 'KO', 1600, 'Verbindlichkeiten aus Lieferungen und Leistungen', 2),
	(1, 'KO', 4120, 'Gehälter', 4),
	(1, 'KO', 4210, 'Miete', 4),
	(1, 'KO', 8400, 'Erlöse 19 % USt', 4);

-- == MDI (Hauptfenster: Report-Menü, die Fenster der anderen Module, die es öffnet) ==
-- Tabellen, die auch ein anderer Bereich anlegt, nur wenn sie fehlen.

-- Benutzerdefinierte Reports des Report-Menüs (MDIGetMenuText); c_benutzer NULL: ein Report aller Benutzer.
CREATE TABLE IF NOT EXISTS fibu_report (
	i_firm_refid INTEGER NOT NULL,
	si_modulid SMALLINT NOT NULL,
	si_report_refid SMALLINT NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	c_benutzer VARCHAR(63),
	PRIMARY KEY (i_firm_refid, si_modulid, si_report_refid)
);

-- Stammdaten der FiBu, die die Fenster des MDI listen: Buchungstexte, Steuerklassen, -arten, -sätze, Gruppierungen.
CREATE TABLE IF NOT EXISTS fibu_buchtext (
	i_firm_refid INTEGER NOT NULL,
	i_buchtext_refid INTEGER NOT NULL,
	c_text VARCHAR(60) NOT NULL,
	PRIMARY KEY (i_firm_refid, i_buchtext_refid)
);
CREATE TABLE IF NOT EXISTS fibu_steuerklasse (
	i_firm_refid INTEGER NOT NULL,
	i_st_klasse_refid INTEGER NOT NULL,
	si_kennung SMALLINT NOT NULL DEFAULT 0,
	c_steuerklasse VARCHAR(40) NOT NULL,
	PRIMARY KEY (i_firm_refid, i_st_klasse_refid)
);
CREATE TABLE IF NOT EXISTS fibu_steuerart (
	i_firm_refid INTEGER NOT NULL,
	i_steuerart_refid INTEGER NOT NULL,
	i_st_klasse_refid INTEGER NOT NULL,
	c_steuerart VARCHAR(40) NOT NULL,
	si_eg_erwerb SMALLINT NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_steuerart_refid)
);
CREATE TABLE IF NOT EXISTS fibu_steuertabelle (
	i_firm_refid INTEGER NOT NULL,
	i_steuer_refid INTEGER NOT NULL,
	d_gueltig_von DATE NOT NULL,
	dec_steuer NUMERIC(7,4) NOT NULL,
	i_steuerart_refid INTEGER NOT NULL,
	i_steuerkonto INTEGER,
	i_skontokonto INTEGER,
	i_eg_gegenkonto INTEGER,
	i_nnf_steuerkonto INTEGER,
	i_nnf_skontokonto INTEGER,
	si_ustpos SMALLINT,
	PRIMARY KEY (i_firm_refid, i_steuer_refid, d_gueltig_von)
);
-- si_kennung: 1 Bilanzgruppen, 8 Kontogruppen, 9 Kostenartengruppen (Basis.Enums.FI_KontogruppeKennung).
CREATE TABLE IF NOT EXISTS fibu_gruppierung (
	i_firm_refid INTEGER NOT NULL,
	i_gruppe_refid INTEGER NOT NULL,
	i_gruppe INTEGER NOT NULL,
	si_kennung SMALLINT NOT NULL,
	c_gruppe VARCHAR(50) NOT NULL,
	PRIMARY KEY (i_firm_refid, i_gruppe_refid)
);
-- Buchungskreise je Auswertungskreis.
CREATE TABLE IF NOT EXISTS fibu_kreiszuordnung (
	i_firm_refid INTEGER NOT NULL,
	i_auswertungskreis INTEGER NOT NULL,
	i_buchungskreis INTEGER NOT NULL,
	PRIMARY KEY (i_firm_refid, i_auswertungskreis, i_buchungskreis)
);
-- Buchungen (Journal, Kontoblatt), offene Posten, Zahlen der UStVA und der Zusammenfassenden Meldung.
CREATE TABLE IF NOT EXISTS fibu_buchung (
	i_firm_refid INTEGER NOT NULL,
	i_buchung_refid INTEGER NOT NULL,
	d_buchung DATE NOT NULL,
	c_belegnr VARCHAR(20),
	i_konto INTEGER NOT NULL,
	i_gegenkonto INTEGER,
	c_text VARCHAR(60),
	dec_soll NUMERIC(15,2) NOT NULL DEFAULT 0,
	dec_haben NUMERIC(15,2) NOT NULL DEFAULT 0,
	i_buchungskreis INTEGER NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_buchung_refid)
);
-- Offene Posten der Debitoren (c_kontoart 'DE') und Kreditoren ('KE'): dec_betrag der offene Betrag des Belegs,
-- d_ausgeglichen wann er ausgeglichen wurde (NULL: offen), d_netto_faellig seine Nettofälligkeit (NULL: das Belegdatum);
-- die Liquiditätsplanung lädt die offenen.
CREATE TABLE IF NOT EXISTS fibu_op (
	i_firm_refid INTEGER NOT NULL,
	i_op_refid INTEGER NOT NULL,
	c_kontoart VARCHAR(2) NOT NULL,
	i_konto INTEGER NOT NULL,
	c_belegnr VARCHAR(20),
	d_beleg DATE,
	dec_betrag NUMERIC(15,2) NOT NULL DEFAULT 0,
	d_ausgeglichen DATE,
	d_netto_faellig DATE,
	PRIMARY KEY (i_firm_refid, i_op_refid)
);
CREATE TABLE IF NOT EXISTS fibu_ustva (
	i_firm_refid INTEGER NOT NULL,
	i_jahr INTEGER NOT NULL,
	si_periode SMALLINT NOT NULL,
	c_kennzahl VARCHAR(10) NOT NULL,
	dec_betrag NUMERIC(15,2) NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_jahr, si_periode, c_kennzahl)
);
CREATE TABLE IF NOT EXISTS fibu_zm (
	i_firm_refid INTEGER NOT NULL,
	i_jahr INTEGER NOT NULL,
	si_periode SMALLINT NOT NULL,
	c_ustid VARCHAR(20) NOT NULL,
	dec_betrag NUMERIC(15,2) NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_jahr, si_periode, c_ustid)
);
-- Kostenrechnung (KORE): Kostenarten, Kostenstellen, Kostenträger.
CREATE TABLE IF NOT EXISTS kr_kostenart (
	i_firmid INTEGER NOT NULL,
	i_koart_refid INTEGER NOT NULL,
	c_suche VARCHAR(20),
	c_name VARCHAR(50) NOT NULL,
	si_art SMALLINT NOT NULL DEFAULT 0,
	i_gruppe_refid INTEGER,
	si_erloesart SMALLINT NOT NULL DEFAULT 0,
	si_fix SMALLINT NOT NULL DEFAULT 0,
	c_einheit VARCHAR(10),
	dec_kosatz NUMERIC(15,4),
	dec_plansatz NUMERIC(15,4),
	c_zusatz VARCHAR(254),
	si_loeschbar SMALLINT NOT NULL DEFAULT 1,
	c_creator VARCHAR(63),
	dt_creation TIMESTAMP,
	PRIMARY KEY (i_firmid, i_koart_refid)
);
CREATE TABLE IF NOT EXISTS kr_kostenstelle (
	i_firmid INTEGER NOT NULL,
	c_kost_refid VARCHAR(20) NOT NULL,
	c_suche VARCHAR(20),
	c_name VARCHAR(50) NOT NULL,
	si_art SMALLINT NOT NULL DEFAULT 0,
	dec_saldo NUMERIC(15,2),
	si_saldoreset SMALLINT NOT NULL DEFAULT 0,
	c_leiter VARCHAR(50),
	c_zusatz VARCHAR(254),
	si_loeschbar SMALLINT NOT NULL DEFAULT 1,
	c_creator VARCHAR(63),
	dt_creation TIMESTAMP,
	PRIMARY KEY (i_firmid, c_kost_refid)
);
CREATE TABLE IF NOT EXISTS kr_kostentraeger (
	i_firmid INTEGER NOT NULL,
	c_kotr_refid VARCHAR(20) NOT NULL,
	c_suche VARCHAR(20),
	c_name VARCHAR(50) NOT NULL,
	dec_saldo NUMERIC(15,2),
	si_saldoreset SMALLINT NOT NULL DEFAULT 0,
	c_leiter VARCHAR(50),
	c_zusatz VARCHAR(254),
	si_loeschbar SMALLINT NOT NULL DEFAULT 1,
	c_creator VARCHAR(63),
	dt_creation TIMESTAMP,
	PRIMARY KEY (i_firmid, c_kotr_refid)
);
-- Sammelauswertungen: mehrere Chefinfo-Reports in einem Lauf.
CREATE TABLE IF NOT EXISTS cif_sammelauswertung (
	i_firm_refid INTEGER NOT NULL,
	i_sammel_refid INTEGER NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	c_beschreibung VARCHAR(254),
	PRIMARY KEY (i_firm_refid, i_sammel_refid)
);

-- Der Mandant arbeitet mit KORE Plus.
UPDATE fibu_firmenwerte SET si_kore = 257, d_kore_start = d_beginn WHERE i_firm_refid = 1;
-- Die FiBu-Aufbauten von GuV (1), Bilanz (2), Eröffnungsbilanz (3) und GuV nach HGB (4) (General.Aw_GuVBilAufbaukennung).
INSERT INTO fibu_aufbau (i_firmid, si_aufbauid, si_index, si_art, si_ebene, c_konto, c_text) VALUES
	(1, 1, 1, 1, 1, '8400', 'Umsatzerlöse'),
	(1, 1, 2, 1, 1, '4120', 'Personalaufwand'),
	(1, 1, 3, 1, 1, '4210', 'Raumkosten'),
	(1, 1, 4, 0, 0, NULL, 'Jahresergebnis'),
	(1, 2, 1, 0, 0, NULL, 'Aktiva'),
	(1, 2, 2, 1, 1, '1000', 'Kasse'),
	(1, 2, 3, 1, 1, '1200', 'Bank'),
	(1, 2, 4, 0, 0, NULL, 'Passiva'),
	(1, 2, 5, 1, 1, '1600', 'Verbindlichkeiten aus Lieferungen und Leistungen'),
	(1, 3, 1, 0, 0, NULL, 'Aktiva'),
	(1, 3, 2, 1, 1, '1000', 'Kasse'),
	(1, 3, 3, 1, 1, '1200', 'Bank'),
	(1, 3, 4, 0, 0, NULL, 'Passiva'),
	(1, 3, 5, 1, 1, '1600', 'Verbindlichkeiten aus Lieferungen und Leistungen'),
	(1, 4, 1, 1, 1, '8400', 'Umsatzerlöse'),
	(1, 4, 2, 1, 1, '4120', 'Personalaufwand'),
	(1, 4, 3, 1, 1, '4210', 'Sonstige betriebliche Aufwendungen'),
	(1, 4, 4, 0, 0, NULL, 'Jahresüberschuss');

-- == Reports ==
-- Kennzahlen, benutzerdefinierte Reports, Liquiditätsplanung (Elemente, Zeilenaufbau, geladene Zahlungen, Einstellungen).

-- Kennzahlen (tblVKennzahlen, Kennzahlenreport): Konten in [], Kontogruppen in {}, + - * / und Klammern.
CREATE TABLE IF NOT EXISTS fibu_kennzahl (
	i_firm_refid INTEGER NOT NULL,
	i_kennzahl_refid INTEGER NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	c_beschreibung VARCHAR(254),
	lc_formel TEXT,
	PRIMARY KEY (i_firm_refid, i_kennzahl_refid)
);

-- Beschreibung und Aufbau eines benutzerdefinierten Reports (frmFChefInfo).
ALTER TABLE fibu_report ADD COLUMN IF NOT EXISTS c_beschreibung VARCHAR(254);
ALTER TABLE fibu_report ADD COLUMN IF NOT EXISTS i_auswert_refid INTEGER;

-- Die Konten einer Gruppe (Liste oder Bereiche, "4000-4999;8400"), die {Gruppe} einer Kennzahl summiert.
ALTER TABLE fibu_gruppierung ADD COLUMN IF NOT EXISTS c_konten VARCHAR(254);

-- Die Kontokennungen, die der Zeilenaufbau der Liquidität für Debitoren- und Kreditorenzeilen prüft (General.CI_KONTO_KENNUNG).
INSERT INTO fibu_kontokennung (i_kennung, c_beschreibung) VALUES (1, 'Forderungen'), (2, 'Verbindlichkeiten') ON CONFLICT DO NOTHING;

-- Elemente der Liquiditätsplanung; i_typ ein Bit von General.CI_LIQUI_ElementenTyp (512 Saldo, 32 Manuelle Planung,
-- ...), i_szenario das Planszenario einer manuellen Planung.
CREATE TABLE IF NOT EXISTS cif_li_element (
	i_firm_refid INTEGER NOT NULL,
	i_element_refid INTEGER NOT NULL,
	c_bezeichnung VARCHAR(50) NOT NULL,
	i_typ INTEGER NOT NULL,
	i_szenario INTEGER,
	PRIMARY KEY (i_firm_refid, i_element_refid)
);

-- Zeilenaufbau des Liquiditätsreports: i_index Zeilennummer und Reihenfolge, i_art 1 Überschrift, 2 Datenzeile, 3 Summe;
-- si_gueltigkeit 1 Daten bis zur Plangrenze, 2 Planzahlen ab ihr, 3 immer Planzahlen; c_datenbereich die Konten;
-- si_zahltag 1 Monatsanfang, 2 Mitte, 3 Ende, 4 mittwochs; i_optionen Bit 1: seit der letzten Ladung geändert.
CREATE TABLE IF NOT EXISTS cif_li_zeilenaufbau (
	i_firm_refid INTEGER NOT NULL,
	i_aufbau_id INTEGER NOT NULL DEFAULT 1,
	i_zeilen_refid INTEGER NOT NULL,
	i_index INTEGER NOT NULL,
	c_text VARCHAR(50),
	c_beschreibung VARCHAR(254),
	i_art INTEGER,
	i_element_id INTEGER,
	si_vz_umkehr SMALLINT NOT NULL DEFAULT 0,
	si_gueltigkeit SMALLINT,
	c_datenbereich VARCHAR(254),
	si_zahltag SMALLINT,
	i_optionen INTEGER NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_zeilen_refid)
);

-- Für die Datenzeilen geladene Zahlungen (dlgCiLiquiLoadData) mit der eingegebenen Korrektur (frmCif_FZahlungen).
CREATE TABLE IF NOT EXISTS cif_li_zahlung (
	i_zahlung_refid INTEGER GENERATED BY DEFAULT AS IDENTITY PRIMARY KEY,
	i_firm_refid INTEGER NOT NULL,
	i_aufbauzeile_id INTEGER NOT NULL,
	i_element_id INTEGER,
	i_konto INTEGER,
	d_netto_faellig DATE NOT NULL,
	dec_eigen_brutto NUMERIC(15,2) NOT NULL DEFAULT 0,
	dec_eigen_korrektur NUMERIC(15,2) NOT NULL DEFAULT 0,
	c_text VARCHAR(254),
	dt_geladen TIMESTAMP
);
CREATE INDEX IF NOT EXISTS cif_li_zahlung_zeile ON cif_li_zahlung (i_firm_refid, i_aufbauzeile_id, d_netto_faellig);

-- Einstellungen der Liquiditätsplanung: die Plangrenze (Monate nach Beginn eines Reports) und die letzte Ladung.
CREATE TABLE IF NOT EXISTS cif_li_einstellung (
	i_firm_refid INTEGER NOT NULL PRIMARY KEY,
	si_plangrenze SMALLINT NOT NULL DEFAULT 0,
	dt_letzte_ladung TIMESTAMP
);
INSERT INTO cif_li_einstellung (i_firm_refid, si_plangrenze) VALUES (1, 3);

-- == FMB ==
-- Mandantenbereiche und die Struktur des Zentralmandanten: tblVMandBereich, frmFMBZuordnung.

-- Bereiche eines Mandanten. Bereich 0 ist die Struktur des Zentralmandanten; eine negative Nummer ist ein Bereich nur
-- für die UStVA (tblVMandBereich "Nur UStVA").
CREATE TABLE cif_bereich_kopf (
	i_firm_refid INTEGER NOT NULL,
	i_bereich_id INTEGER NOT NULL,
	c_name VARCHAR(20) NOT NULL,                    -- eindeutig je Mandant (das Fenster findet Bereiche über den Namen)
	c_beschreibung VARCHAR(254),
	i_master INTEGER,                               -- Bereich 0: der Mandant an der Spitze der Struktur
	PRIMARY KEY (i_firm_refid, i_bereich_id)
);

-- Mitglieder eines Bereichs: direkt zugeordnete Gesellschaften (i_bereichno 0, si_bmand 0) und die Gesellschaften eines
-- als Ganzes aufgenommenen Bereichs (i_bereichno = dieser Bereich, si_bmand 1).
CREATE TABLE cif_bereich_mand (
	i_firm_refid INTEGER NOT NULL,
	i_bereich_id INTEGER NOT NULL,
	i_firmno INTEGER NOT NULL,
	i_bereichno INTEGER,                            -- Bereich, aus dem sie kam (0: direkt zugeordnet)
	si_bmand SMALLINT,                              -- 1: kam mit einem Bereich
	d_eintritt DATE,                                -- Eintritt in die / Austritt aus der Konsolidierung
	d_austritt DATE,
	c_manipulator VARCHAR(63),
	dt_manipulation TIMESTAMP,
	c_creator VARCHAR(63),
	dt_creation TIMESTAMP,
	i_konso_deb INTEGER,                            -- IC-Debitorenkonto der Gesellschaft in den Büchern des Mandanten
	i_konso_kred INTEGER                            -- IC-Kreditorenkonto
);
CREATE INDEX cif_bereich_mand_bereich ON cif_bereich_mand (i_firm_refid, i_bereich_id);
CREATE INDEX cif_bereich_mand_firmno ON cif_bereich_mand (i_firmno);

-- Kostenrechnung (KORE Plus): ihr Beginn, den ein Zentralmandant auf den frühesten Beginn seiner Mitglieder vorverlegt.
-- (Die Prüfung liest fibu_konto, fibu_steuerklasse/-art/-tabelle und fibu_gruppierung; das Speichern kopiert kr_kostenart,
-- kr_kostenstelle und kr_kostentraeger: diese Tabellen stehen in den Abschnitten oben.)
CREATE TABLE IF NOT EXISTS kr_einstellung (
	i_firmid INTEGER NOT NULL PRIMARY KEY,
	d_beginn DATE,
	c_manipulator VARCHAR(63),
	dt_manipulation TIMESTAMP
);

-- == Tables ==
-- Zeilen- und Spaltenaufbauten (tblVAuswertung, tblVDarstellung); i_firm_refid 0: ein "Global"-Eintrag
CREATE TABLE IF NOT EXISTS cif_auswertung (
	i_firm_refid INTEGER NOT NULL,
	i_auswert_refid INTEGER NOT NULL,
	c_name VARCHAR(30),
	c_beschreibung VARCHAR(50),
	i_bezug INTEGER,
	si_pruef SMALLINT,
	PRIMARY KEY (i_firm_refid, i_auswert_refid)
);

CREATE TABLE IF NOT EXISTS cif_darstellung (
	i_firm_refid INTEGER NOT NULL,
	i_darstell_refid INTEGER NOT NULL,
	c_name VARCHAR(30),
	c_beschreibung VARCHAR(50),
	si_art SMALLINT,
	PRIMARY KEY (i_firm_refid, i_darstell_refid)
);
