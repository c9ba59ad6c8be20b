-- Chefinfo database (PostgreSQL): the tables the program reads and writes, named as the code names them,
-- and the rows it needs to start (one firm and its values). Each area adds its tables in a section of its own.
-- Column prefixes: i_ INTEGER, si_ SMALLINT, c_ VARCHAR, lc_ TEXT, d_ DATE, dt_ TIMESTAMP, dec_/eur_ NUMERIC.

-- == Basis ==

-- The firms ("Mandanten"): master data.
CREATE TABLE fibu_firmendaten (
	i_firm_refid INTEGER NOT NULL PRIMARY KEY,
	c_name1 VARCHAR(40) NOT NULL,
	c_name2 VARCHAR(40),
	c_landid VARCHAR(3) NOT NULL DEFAULT 'DE',      -- country (ISO code)
	c_waehrung VARCHAR(3) NOT NULL DEFAULT 'EUR',   -- currency of the books (ISO code)
	c_verzeichnis VARCHAR(254)                      -- directory of the firm (report templates, import files); empty: the program's
);

-- The firms' values: bookkeeping periods, modules, place in a firm group.
CREATE TABLE fibu_firmenwerte (
	i_firm_refid INTEGER NOT NULL PRIMARY KEY REFERENCES fibu_firmendaten (i_firm_refid),
	d_beginn DATE NOT NULL,                         -- start of the bookkeeping
	d_euro DATE,                                    -- books in Euro from (empty for a EUR firm: from the start)
	si_abweich_gj SMALLINT NOT NULL DEFAULT 0,      -- first month of a business year other than the calendar year (0: calendar year)
	d_bebuchbar_von DATE,                           -- periods open for posting (empty: the business year of the current period)
	d_bebuchbar_bis DATE,
	d_periode_von DATE,                             -- current period (empty: the current month)
	d_periode_bis DATE,
	si_perioden_bestimmt SMALLINT NOT NULL DEFAULT 0, -- 1: the periods above are set by hand
	d_letzter_abschluss DATE,                       -- last year-end closing
	si_kore SMALLINT NOT NULL DEFAULT 0,            -- cost accounting (KORE; 257 KORE Plus)
	d_kore_start DATE,
	si_anbu SMALLINT NOT NULL DEFAULT 0,            -- asset accounting (ANBU)
	d_anbu_start DATE,
	si_opos_sonderstatus SMALLINT NOT NULL DEFAULT 0, -- open items: 1 = as of a given date
	si_mandantentyp SMALLINT NOT NULL DEFAULT 0,    -- bit 1 Zentralmandant (head of a firm group), bit 2 Konsolidierer
	i_masterid INTEGER,                             -- head of the group the firm belongs to
	si_zugang SMALLINT NOT NULL DEFAULT 3,          -- access: bit 1 financial accounting, bit 2 subsidiary ledgers
	c_kontenrahmen VARCHAR(20)                      -- chart of accounts
);

-- Users signed in: one row per running program (its database session).
CREATE TABLE fibu_benutzer (
	i_sitzung INTEGER NOT NULL PRIMARY KEY,         -- pg_backend_pid() of the program's connection
	c_name VARCHAR(63) NOT NULL,
	i_firm_refid INTEGER,
	dt_anmeldung TIMESTAMP NOT NULL,
	dt_aktiv TIMESTAMP NOT NULL                     -- last sign of life
);

-- Rights of the users.
CREATE TABLE fibu_benutzerrechte (
	c_name VARCHAR(63) NOT NULL PRIMARY KEY,
	i_cif_rechte INTEGER NOT NULL DEFAULT 0,        -- Chefinfo: bit 1 sees the reports of all users
	i_kore_rechte INTEGER NOT NULL DEFAULT 0        -- KORE: bit 0x1000000 may copy layouts
);

-- Buchungskreise (posting circles) and Auswertungskreise (report circles) of a firm; circle 0 is the standard circle.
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

-- The firm the program opens (Chefinfo.ini: [Mandant] FirmRefID=1) and its values.
INSERT INTO fibu_firmendaten (i_firm_refid, c_name1, c_name2, c_landid, c_waehrung)
	VALUES (1, 'Muster GmbH', 'Hauptsitz', 'DE', 'EUR');
INSERT INTO fibu_firmenwerte (i_firm_refid, d_beginn, c_kontenrahmen)
	VALUES (1, DATE '2024-01-01', 'SKR03');
INSERT INTO fibu_buchungskreis (i_firm_refid, i_buchungskreis, c_name)
	VALUES (1, 0, 'Standard');
-- the database user of Chefinfo.ini
INSERT INTO fibu_benutzerrechte (c_name, i_cif_rechte, i_kore_rechte)
	VALUES ('postgres', 1, 16777216);

-- == Planzahl ==

-- Accounts of the FiBu (read only here): c_kontoart 'KO' Sachkonto, 'DE' Debitor, 'KE' Kreditor;
-- si_klasse 0 none, 1 Bilanz aktiv, 2 Bilanz passiv, 4 GuV; i_kennung an account code (fibu_kontokennung).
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

-- Account codes (Kontokennungen); 0 is "no code".
CREATE TABLE fibu_kontokennung (
	i_kennung INTEGER NOT NULL PRIMARY KEY,
	c_beschreibung VARCHAR(50) NOT NULL
);

-- Balances of the accounts per business year and month (debit, credit; own currency and Euro).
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

-- Plan values of the cost accounting (KORE) per cost type, month 1..12 fixed and variable (read only here).
CREATE TABLE kr_planwerte (
	i_firmid INTEGER NOT NULL,
	si_art SMALLINT NOT NULL DEFAULT 0,
	si_jahr SMALLINT NOT NULL,
	i_koartid INTEGER NOT NULL,
	dec_fix1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_fix12 NUMERIC(15,2) NOT NULL DEFAULT 0,
	dec_var1 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var2 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var3 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var4 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var5 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var6 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var7 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var8 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var9 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var10 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var11 NUMERIC(15,2) NOT NULL DEFAULT 0, dec_var12 NUMERIC(15,2) NOT NULL DEFAULT 0
);

-- Plan scenarios (tblVSzenario).
CREATE TABLE cif_szenario (
	i_firm_refid INTEGER NOT NULL,
	i_szenario_refid INTEGER NOT NULL,
	c_name VARCHAR(30) NOT NULL,
	c_beschreibung VARCHAR(254),
	PRIMARY KEY (i_firm_refid, i_szenario_refid)
);

-- Plan figures per scenario, Buchungskreis, business year and account; month 1..12 own currency and Euro.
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

-- Plan templates: the share of each month (fractions that add up to 1); firm 0 = global.
CREATE TABLE cif_planschablone (
	i_firm_refid INTEGER NOT NULL,
	si_schab_refid SMALLINT NOT NULL,
	c_name VARCHAR(24) NOT NULL,
	dec_proz_1 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_2 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_3 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_4 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_5 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_6 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_7 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_8 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_9 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_10 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_11 NUMERIC(9,6) NOT NULL DEFAULT 0, dec_proz_12 NUMERIC(9,6) NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, si_schab_refid)
);

-- Lines of a row structure (frmFAufbau): si_aufbauid = cif_auswertung.i_auswert_refid, si_index the order,
-- si_ebene the depth, si_art 0 a heading (sums its lines), 1 an account (c_konto); si_vz_umkehr 1 reverses the sign.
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

-- Columns of a column layout (tblFDarSpalte): si_spalte 1..90, c_spalte a function column or a single column.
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

-- Single columns: named column definitions a layout can use by name; firm 0 = global.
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

-- Extra columns of a column layout (tblFNullSpalte): heading and value; the value may hold the macros ##0 (firm),
-- ##1 (account), ##2 (business year), ##3 (period) and ##4 (Buchungskreis).
CREATE TABLE cif_nullspalte (
	i_firm_refid INTEGER NOT NULL,
	i_darstell_refid INTEGER NOT NULL,
	si_nr SMALLINT NOT NULL,
	c_ueberschrift VARCHAR(30) NOT NULL,
	c_wert VARCHAR(254),
	PRIMARY KEY (i_firm_refid, i_darstell_refid, si_nr)
);

INSERT INTO fibu_kontokennung (i_kennung, c_beschreibung) VALUES (0, '(keine)');
-- a small chart of accounts of the firm
INSERT INTO fibu_konto (i_firm_refid, c_kontoart, i_konto, c_name, si_klasse) VALUES
	(1, 'KO', 1000, 'Kasse', 1),
	(1, 'KO', 1200, 'Bank', 1),
	(1, 'KO', 1600, 'Verbindlichkeiten aus Lieferungen und Leistungen', 2),
	(1, 'KO', 4120, 'Gehälter', 4),
	(1, 'KO', 4210, 'Miete', 4),
	(1, 'KO', 8400, 'Erlöse 19 % USt', 4);

-- == MDI (main window: report menu, the windows of the other modules it opens) ==
-- Tables another area may define too are created only if missing.

-- User-defined reports of the report menu (MDIGetMenuText); c_benutzer NULL: a report of all users.
CREATE TABLE IF NOT EXISTS fibu_report (
	i_firm_refid INTEGER NOT NULL,
	si_modulid SMALLINT NOT NULL,
	si_report_refid SMALLINT NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	c_benutzer VARCHAR(63),
	PRIMARY KEY (i_firm_refid, si_modulid, si_report_refid)
);

-- FiBu master data the MDI's windows list: posting texts, tax classes, tax kinds, tax rates, groupings.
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
-- si_kennung: 1 Bilanz groups, 8 account groups (Kontogruppen), 9 cost type groups (Basis.Enums.FI_KontogruppeKennung).
CREATE TABLE IF NOT EXISTS fibu_gruppierung (
	i_firm_refid INTEGER NOT NULL,
	i_gruppe_refid INTEGER NOT NULL,
	i_gruppe INTEGER NOT NULL,
	si_kennung SMALLINT NOT NULL,
	c_gruppe VARCHAR(50) NOT NULL,
	PRIMARY KEY (i_firm_refid, i_gruppe_refid)
);
-- Buchungskreise of each Auswertungskreis.
CREATE TABLE IF NOT EXISTS fibu_kreiszuordnung (
	i_firm_refid INTEGER NOT NULL,
	i_auswertungskreis INTEGER NOT NULL,
	i_buchungskreis INTEGER NOT NULL,
	PRIMARY KEY (i_firm_refid, i_auswertungskreis, i_buchungskreis)
);
-- Bookings (journal, account sheet), open items, VAT return and EU sales list figures.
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
-- Open items of the debtors (c_kontoart 'DE') and creditors ('KE'): dec_betrag the open amount of the document,
-- d_ausgeglichen when it was settled (NULL: open), d_netto_faellig its net due date (NULL: the document date); the
-- liquidity planning loads the open ones.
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
-- Cost accounting (KORE): cost types, cost centres, cost objects.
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
-- Collective evaluations (Sammelauswertung): several Chefinfo reports run together.
CREATE TABLE IF NOT EXISTS cif_sammelauswertung (
	i_firm_refid INTEGER NOT NULL,
	i_sammel_refid INTEGER NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	c_beschreibung VARCHAR(254),
	PRIMARY KEY (i_firm_refid, i_sammel_refid)
);

-- The firm works with the cost accounting KORE Plus (cost types, cost centres, cost objects).
UPDATE fibu_firmenwerte SET si_kore = 257, d_kore_start = d_beginn WHERE i_firm_refid = 1;
-- The FiBu layouts of GuV (1), Bilanz (2), Eröffnungsbilanz (3) and GuV by HGB (4) (General.Aw_GuVBilAufbaukennung).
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
-- Key figures, user-defined reports, the liquidity planning (elements, line structure, loaded payments, settings).

-- Key figures (tblVKennzahlen, key-figure report): accounts in [], account groups in {}, + - * / and brackets.
CREATE TABLE IF NOT EXISTS fibu_kennzahl (
	i_firm_refid INTEGER NOT NULL,
	i_kennzahl_refid INTEGER NOT NULL,
	c_name VARCHAR(50) NOT NULL,
	c_beschreibung VARCHAR(254),
	lc_formel TEXT,
	PRIMARY KEY (i_firm_refid, i_kennzahl_refid)
);

-- A user-defined report's description and structure (frmFChefInfo).
ALTER TABLE fibu_report ADD COLUMN IF NOT EXISTS c_beschreibung VARCHAR(254);
ALTER TABLE fibu_report ADD COLUMN IF NOT EXISTS i_auswert_refid INTEGER;

-- The accounts of a group (list or ranges, "4000-4999;8400"), as a key figure's {group} sums them.
ALTER TABLE fibu_gruppierung ADD COLUMN IF NOT EXISTS c_konten VARCHAR(254);

-- The account codes the liquidity line structure checks for its Debitoren / Kreditoren lines (General.CI_KONTO_KENNUNG).
INSERT INTO fibu_kontokennung (i_kennung, c_beschreibung) VALUES (1, 'Forderungen'), (2, 'Verbindlichkeiten') ON CONFLICT DO NOTHING;

-- Elements of the liquidity planning; i_typ one bit of General.CI_LIQUI_ElementenTyp (512 Saldo, 32 Manuelle Planung,
-- ...), i_szenario the plan scenario of a manual planning.
CREATE TABLE IF NOT EXISTS cif_li_element (
	i_firm_refid INTEGER NOT NULL,
	i_element_refid INTEGER NOT NULL,
	c_bezeichnung VARCHAR(50) NOT NULL,
	i_typ INTEGER NOT NULL,
	i_szenario INTEGER,
	PRIMARY KEY (i_firm_refid, i_element_refid)
);

-- Line structure of the liquidity report: i_index the line number and order, i_art 1 heading, 2 data line, 3 sum;
-- si_gueltigkeit 1 data up to the plan limit, 2 plan figures from it, 3 plan figures always; c_datenbereich the accounts;
-- si_zahltag 1 month's start, 2 middle, 3 end, 4 Wednesdays; i_optionen bit 1: changed since the last load.
CREATE TABLE IF NOT EXISTS cif_li_zeilenaufbau (
	i_firm_refid INTEGER NOT NULL,
	i_aufbau_id INTEGER NOT NULL DEFAULT 1,
	i_zeilen_refid INTEGER NOT NULL,
	i_index INTEGER NOT NULL,
	c_text VARCHAR(50),
	c_beschreibung VARCHAR(254),
	i_art INTEGER,
	i_element_id INTEGER,
	si_vz_umkehr SMALLINT,
	si_gueltigkeit SMALLINT,
	c_datenbereich VARCHAR(254),
	si_zahltag SMALLINT,
	i_optionen INTEGER NOT NULL DEFAULT 0,
	PRIMARY KEY (i_firm_refid, i_zeilen_refid)
);

-- Payments loaded for the data lines (dlgCiLiquiLoadData), with the correction entered (frmCif_FZahlungen).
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

-- Settings of the liquidity planning per firm: the plan limit (months after a report's start) and the last load.
CREATE TABLE IF NOT EXISTS cif_li_einstellung (
	i_firm_refid INTEGER NOT NULL PRIMARY KEY,
	si_plangrenze SMALLINT NOT NULL DEFAULT 0,
	dt_letzte_ladung TIMESTAMP
);
INSERT INTO cif_li_einstellung (i_firm_refid, si_plangrenze) VALUES (1, 3);

-- == FMB ==
-- Company areas (Mandantenbereiche) and the Zentralmandant structure: tblVMandBereich, frmFMBZuordnung.

-- Areas of a firm. Area 0 is the firm's Zentralmandant structure; a negative number is an area for the advance
-- VAT return only (tblVMandBereich "Nur UStVA").
CREATE TABLE cif_bereich_kopf (
	i_firm_refid INTEGER NOT NULL,
	i_bereich_id INTEGER NOT NULL,
	c_name VARCHAR(20) NOT NULL,                    -- unique per firm (the window finds areas by name)
	c_beschreibung VARCHAR(254),
	i_master INTEGER,                               -- area 0: the firm that heads the structure
	PRIMARY KEY (i_firm_refid, i_bereich_id)
);

-- Members of an area: companies assigned directly (i_bereichno 0, si_bmand 0) and the companies of an area taken
-- in as a whole (i_bereichno = that area, si_bmand 1).
CREATE TABLE cif_bereich_mand (
	i_firm_refid INTEGER NOT NULL,
	i_bereich_id INTEGER NOT NULL,
	i_firmno INTEGER NOT NULL,                      -- the member company
	i_bereichno INTEGER,                            -- area it came from (0: assigned directly)
	si_bmand SMALLINT,                              -- 1: came with an area
	d_eintritt DATE,                                -- entry into / exit from the consolidation
	d_austritt DATE,
	c_manipulator VARCHAR(63),
	dt_manipulation TIMESTAMP,
	c_creator VARCHAR(63),
	dt_creation TIMESTAMP,
	i_konso_deb INTEGER,                            -- intercompany debtor account of the member in the firm's books
	i_konso_kred INTEGER                            -- intercompany creditor account
);
CREATE INDEX cif_bereich_mand_bereich ON cif_bereich_mand (i_firm_refid, i_bereich_id);
CREATE INDEX cif_bereich_mand_firmno ON cif_bereich_mand (i_firmno);

-- Cost accounting (KORE Plus): its start, which a Zentralmandant moves back to its members' earliest start.
-- (The check reads fibu_konto, fibu_steuerklasse/-art/-tabelle and fibu_gruppierung; the save copies kr_kostenart,
-- kr_kostenstelle and kr_kostentraeger: those tables stand in the sections above.)
CREATE TABLE IF NOT EXISTS kr_einstellung (
	i_firmid INTEGER NOT NULL PRIMARY KEY,
	d_beginn DATE,
	c_manipulator VARCHAR(63),
	dt_manipulation TIMESTAMP
);

-- == Tables ==
-- row structures and column layouts (tblVAuswertung, tblVDarstellung); 0 in i_firm_refid marks a "Global" entry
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
