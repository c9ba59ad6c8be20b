/*
 * Fills in one table row after it has been fetched. The row is counted and coloured, then a shared
 * lookup statement is run, and the row either gets twelve monthly amounts in two column sets or
 * has them cleared. When filling is on and the fill type is 5, one column set is derived from the
 * other, month by month. The direction depends on whether a second currency is active and on how
 * the row's year compares with the year GlobalErmJahr returns for gdtFirmaInEuro. The lookup runs
 * through the static ghSqlFind handle, which is executed again for each row, and its fetch status
 * lands in the static gnSqlFetch. The same gnSqlFetch is also passed by reference to each
 * conversion call.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Basis.Var;
namespace Pelsaria.PelsaLin.Chefinfo
{
    public partial class tblPlanzahl : Pelsaria.PelsaLin.General.clsCif_tblContextBetrag
	{
		/// <summary>
		/// Handles the fetch-done notification for a single row of this table. Every row-specific
		/// call here takes the row from Sys.lParam.
		/// </summary>
		private void tblPlanzahl_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			// Marks the notification as handled by this code. The e.Return value assigned on the
			// early exits below is what the handler hands back.
			e.Handled = true;
			{
				// dfnRowCount is incremented before the lookup runs, so a row whose lookup fails
				// is still counted.
				dfnRowCount.Number = ((SalDataField)dfnRowCount).Number + 1;
				// The row colour is set before any possible early return, so every fetched row
				// gets coloured, even one that ends with a failed lookup or conversion.
				Basis.Int.TableRowSetBackColor((SalWindowHandle)this, Pelsaria.PPJ.Runtime.Sys.lParam);
				// The static find statement is executed anew for every row. If it fails, the
				// handler returns false and leaves the row's amounts, flag, sums and colours as
				// they were.
				if (!Statics.ghSqlFind.Execute())
				{
				 	e.Return = false;
				 	return;
	    		}
				// FetchNext writes its status into the shared gnSqlFetch. A true result takes the
				// fill path. A false result goes to the else branch, which clears all 24 amount
				// columns.
				if ((bool) Statics.ghSqlFind.FetchNext(ref Statics.gnSqlFetch))
				{
					// With bAuffüllen off, a fetched row gets no conversion, no WertmitZuschlag
					// pass and no row flag. It only reaches the sum validation and colouring at
					// the end.
					if ((bool) bAuffüllen)
					{
						// Fill type 5 is the only type that reconciles the two column sets. Any
						// other fill type goes straight to the WertmitZuschlag pass with the
						// values as fetched.
						if (dfnAuffüllArt.Number == 5)
						{
							// Without a second currency, all twelve cnEur columns are zeroed and
							// the cnEig values stay as fetched.
							if (!Pelsaria.PelsaLin.General.Int.GlobalZweitwährung())
							{
								cnEur1.Number = 0;
								cnEur2.Number = 0;
								cnEur3.Number = 0;
								cnEur4.Number = 0;
								cnEur5.Number = 0;
								cnEur6.Number = 0;
								cnEur7.Number = 0;
								cnEur8.Number = 0;
								cnEur9.Number = 0;
								cnEur10.Number = 0;
								cnEur11.Number = 0;
								cnEur12.Number = 0;
							}
							else if (nJahr < Basis.Int.GlobalErmJahr(Statics.gdtFirmaInEuro))
							{
								// This branch runs when the row's year nJahr lies strictly before
								// the GlobalErmJahr year. Each cnEur month is computed from its
								// cnEig month with EuroEigenBetrag. A zero month needs no call:
								// cnEig3 = 0 simply sets cnEur3 to 0. A nonzero cnEig3 is passed
								// in, and the converted value comes back through nEur3.
								if ((bool) cnEig1.Number)
								{
									 // The by-reference result goes into a local, and the column
									 // is written only from that local, both on success and on
									 // failure.
									 SalNumber nEur1 = cnEur1.Number;
									// Any return value other than 1 counts as a failed conversion.
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig1.Number, ref nEur1) != 1)
									{
										// On failure the translated message "Fehler bei der
										// Umrechnung in ##1." is shown with ##1 replaced by "EUR".
										// The MessageCancel result becomes the handler's return
										// value, and the handler stops. Later months keep their
										// fetched values, and the row is left unflagged. The
										// WertmitZuschlag pass, the sum validation and the
										// colouring are all skipped.
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										// Whatever the call left in nEur1 is still written to the
										// column before leaving, so a failed month may show a
										// partial value.
										cnEur1.Number = nEur1;
										return;
									}
									// On success the converted value replaces the fetched cnEur1.
									cnEur1.Number = nEur1;
								}
								else
									cnEur1.Number = 0;
								// Months 2 to 12 repeat the month-1 pattern with their own column
								// pair. A failure in any month stops processing at that month, so
								// earlier months are already converted and later ones are not.
								if ((bool) cnEig2.Number)
								{
									 SalNumber nEur2 = cnEur2.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig2.Number, ref nEur2) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur2.Number = nEur2;
										return;
									}
									cnEur2.Number = nEur2;
								}
								else
									cnEur2.Number = 0;
								if ((bool) cnEig3.Number)
								{
									 SalNumber nEur3 = cnEur3.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig3.Number, ref nEur3) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur3.Number = nEur3;
										return;
									}
									cnEur3.Number = nEur3;
								}
								else
									cnEur3.Number = 0;
								if ((bool) cnEig4.Number)
								{
									 SalNumber nEur4 = cnEur4.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig4.Number, ref nEur4) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur4.Number = nEur4;
										return;
									}
									cnEur4.Number = nEur4;
								}
								else
									cnEur4.Number = 0;
								if ((bool) cnEig5.Number)
								{
									 SalNumber nEur5 = cnEur5.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig5.Number, ref nEur5) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur5.Number = nEur5;
										return;
									}
									cnEur5.Number = nEur5;
								}
								else
									cnEur5.Number = 0;
								if ((bool) cnEig6.Number)
								{
									 SalNumber nEur6 = cnEur6.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig6.Number, ref nEur6) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur6.Number = nEur6;
										return;
									}
									cnEur6.Number = nEur6;
								}
								else
									cnEur6.Number = 0;
								if ((bool) cnEig7.Number)
								{
									 SalNumber nEur7 = cnEur7.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig7.Number, ref nEur7) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur7.Number = nEur7;
										return;
									}
									cnEur7.Number = nEur7;
								}
								else
									cnEur7.Number = 0;
								if ((bool) cnEig8.Number)
								{
									 SalNumber nEur8 = cnEur8.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig8.Number, ref nEur8) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur8.Number = nEur8;
										return;
									}
									cnEur8.Number = nEur8;
								}
								else
									cnEur8.Number = 0;
								if ((bool) cnEig9.Number)
								{
									 SalNumber nEur9 = cnEur9.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig9.Number, ref nEur9) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur9.Number = nEur9;
										return;
									}
									cnEur9.Number = nEur9;
								}
								else
									cnEur9.Number = 0;
								if ((bool) cnEig10.Number)
								{
									 SalNumber nEur10 = cnEur10.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig10.Number, ref nEur10) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur10.Number = nEur10;
										return;
									}
									cnEur10.Number = nEur10;
								}
								else
									cnEur10.Number = 0;
								if ((bool) cnEig11.Number)
								{
									 SalNumber nEur11 = cnEur11.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig11.Number, ref nEur11) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur11.Number = nEur11;
										return;
									}
									cnEur11.Number = nEur11;
								}
								else
									cnEur11.Number = 0;
								if ((bool) cnEig12.Number)
								{
									 SalNumber nEur12 = cnEur12.Number;
									if (Basis.Int.EuroEigenBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, cnEig12.Number, ref nEur12) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), new SalString("EUR")));
										cnEur12.Number = nEur12;
										return;
									}
									cnEur12.Number = nEur12;
								}
								else
									cnEur12.Number = 0;
							}
							else
							{
								// This branch runs when the row's year is the GlobalErmJahr year
								// or later, and the direction reverses: cnEur is the source and
								// each cnEig month is computed with EuroBetrag. For example, nJahr
								// equal to that year lands here, because the test above is a
								// strict less-than. Zero months are again set to 0 without a call.
								if ((bool) cnEur1.Number)
								{
									 SalNumber nEig1 = cnEig1.Number;
									// EuroBetrag takes the by-reference result before the source
									// amount, the opposite order from EuroEigenBetrag. A success
									// is again signalled by exactly 1.
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig1, cnEur1.Number) != 1)
									{
										// In this direction ##1 in the error message is replaced
										// with the company currency gsFirmaWährung, the target of
										// this conversion, instead of "EUR".
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										// As in the other direction, the value left in nEig1 is
										// written back before the handler returns.
										cnEig1.Number = nEig1;
										return;
									}
									// On success the computed value replaces the fetched cnEig1.
									cnEig1.Number = nEig1;
								}
								else
									cnEig1.Number = 0;
								// Months 2 to 12 repeat the month-1 pattern, and the first failing
								// month ends the handler.
								if ((bool) cnEur2.Number)
								{
									 SalNumber nEig2 = cnEig2.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig2, cnEur2.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig2.Number = nEig2;
										return;
									}
									cnEig2.Number = nEig2;
								}
								else
									cnEig2.Number = 0;
								if ((bool) cnEur3.Number)
								{
									 SalNumber nEig3 = cnEig3.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig3, cnEur3.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig3.Number = nEig3;
										return;
									}
									cnEig3.Number = nEig3;
								}
								else
									cnEig3.Number = 0;
								if ((bool) cnEur4.Number)
								{
									 SalNumber nEig4 = cnEig4.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig4, cnEur4.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig4.Number = nEig4;
										return;
									}
									cnEig4.Number = nEig4;
								}
								else
									cnEig4.Number = 0;
								if ((bool) cnEur5.Number)
								{
									 SalNumber nEig5 = cnEig5.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig5, cnEur5.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig5.Number = nEig5;
										return;
									}
									cnEig5.Number = nEig5;
								}
								else
									cnEig5.Number = 0;
								if ((bool) cnEur6.Number)
								{
									 SalNumber nEig6 = cnEig6.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig6, cnEur6.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig6.Number = nEig6;
										return;
									}
									cnEig6.Number = nEig6;
								}
								else
									cnEig6.Number = 0;
								if ((bool) cnEur7.Number)
								{
									 SalNumber nEig7 = cnEig7.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig7, cnEur7.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig7.Number = nEig7;
										return;
									}
									cnEig7.Number = nEig7;
								}
								else
									cnEig7.Number = 0;
								if ((bool) cnEur8.Number)
								{
									 SalNumber nEig8 = cnEig8.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig8, cnEur8.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig8.Number = nEig8;
										return;
									}
									cnEig8.Number = nEig8;
								}
								else
									cnEig8.Number = 0;
								if ((bool) cnEur9.Number)
								{
									 SalNumber nEig9 = cnEig9.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig9, cnEur9.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig9.Number = nEig9;
										return;
									}
									cnEig9.Number = nEig9;
								}
								else
									cnEig9.Number = 0;
								if ((bool) cnEur10.Number)
								{
									 SalNumber nEig10 = cnEig10.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig10, cnEur10.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig10.Number = nEig10;
										return;
									}
									cnEig10.Number = nEig10;
								}
								else
									cnEig10.Number = 0;
								if ((bool) cnEur11.Number)
								{
									 SalNumber nEig11 = cnEig11.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig11, cnEur11.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig11.Number = nEig11;
										return;
									}
									cnEig11.Number = nEig11;
								}
								else
									cnEig11.Number = 0;
								if ((bool) cnEur12.Number)
								{
									 SalNumber nEig12 = cnEig12.Number;
									if (Basis.Int.EuroBetrag(Statics.gsFirmaWährung, Statics.FIEU_dtEuroStart, 0, 0, ref Statics.gnSqlFetch, ref nEig12, cnEur12.Number) != 1)
									{
										e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(new SalString("Fehler bei der Umrechnung in ##1.")), Statics.gsFirmaWährung));
										cnEig12.Number = nEig12;
										return;
									}
									cnEig12.Number = nEig12;
								}
								else
									cnEig12.Number = 0;
							}
						}
						// WertmitZuschlag runs on every filled row, whatever the fill type. It
						// runs after the type-5 conversion, so both column sets are derived from
						// the fetched values first and only then passed through WertmitZuschlag
						// one column at a time.
						cnEig1.Number = WertmitZuschlag(cnEig1.Number);
						cnEig2.Number = WertmitZuschlag(cnEig2.Number);
						cnEig3.Number = WertmitZuschlag(cnEig3.Number);
						cnEig4.Number = WertmitZuschlag(cnEig4.Number);
						cnEig5.Number = WertmitZuschlag(cnEig5.Number);
						cnEig6.Number = WertmitZuschlag(cnEig6.Number);
						cnEig7.Number = WertmitZuschlag(cnEig7.Number);
						cnEig8.Number = WertmitZuschlag(cnEig8.Number);
						cnEig9.Number = WertmitZuschlag(cnEig9.Number);
						cnEig10.Number = WertmitZuschlag(cnEig10.Number);
						cnEig11.Number = WertmitZuschlag(cnEig11.Number);
						cnEig12.Number = WertmitZuschlag(cnEig12.Number);
						// The cnEur columns go through the same function, including any just set
						// to zero because no second currency is active.
						cnEur1.Number = WertmitZuschlag(cnEur1.Number);
						cnEur2.Number = WertmitZuschlag(cnEur2.Number);
						cnEur3.Number = WertmitZuschlag(cnEur3.Number);
						cnEur4.Number = WertmitZuschlag(cnEur4.Number);
						cnEur5.Number = WertmitZuschlag(cnEur5.Number);
						cnEur6.Number = WertmitZuschlag(cnEur6.Number);
						cnEur7.Number = WertmitZuschlag(cnEur7.Number);
						cnEur8.Number = WertmitZuschlag(cnEur8.Number);
						cnEur9.Number = WertmitZuschlag(cnEur9.Number);
						cnEur10.Number = WertmitZuschlag(cnEur10.Number);
						cnEur11.Number = WertmitZuschlag(cnEur11.Number);
						cnEur12.Number = WertmitZuschlag(cnEur12.Number);
						// Row flag 4 is set on the row in lParam only after all 24 columns have
						// their final values. Rows that are not filled, or that fail a conversion,
						// do not get it here.
						SetRowFlags(Pelsaria.PPJ.Runtime.Sys.lParam, 4, true);
					}
				}
				else
				{
					// No matching record was found, so all 24 monthly amounts are cleared. The row
					// then shows zeros instead of whatever the columns held from an earlier row.
					cnEig1.Number = 0;
					cnEig2.Number = 0;
					cnEig3.Number = 0;
					cnEig4.Number = 0;
					cnEig5.Number = 0;
					cnEig6.Number = 0;
					cnEig7.Number = 0;
					cnEig8.Number = 0;
					cnEig9.Number = 0;
					cnEig10.Number = 0;
					cnEig11.Number = 0;
					cnEig12.Number = 0;
					cnEur1.Number = 0;
					cnEur2.Number = 0;
					cnEur3.Number = 0;
					cnEur4.Number = 0;
					cnEur5.Number = 0;
					cnEur6.Number = 0;
					cnEur7.Number = 0;
					cnEur8.Number = 0;
					cnEur9.Number = 0;
					cnEur10.Number = 0;
					cnEur11.Number = 0;
					cnEur12.Number = 0;
					// A cleared row is flagged with 4 just like a filled one, so both outcomes of
					// the lookup mark the row.
					SetRowFlags(Pelsaria.PPJ.Runtime.Sys.lParam, 4, true);
				}
				// PM_Validate is sent to both sum columns only after the amounts are final, so the
				// sums see the converted, WertmitZuschlag-adjusted or cleared values. This point
				// is never reached after a failed Execute or a failed conversion.
				cnSumme.SendMessage(PM_Validate, 0, 0);
				cnEurSumme.SendMessage(PM_Validate, 0, 0);
				// Option 24 acts both as a switch (any nonzero value) and as the colour value
				// itself. It is read again for each of the four columns.
				if ((bool) Statics.GlobalOption.GetNumber(24))
				{
					// The same colour and the same first argument of 100 are applied to the
					// account number, text and both sum columns. The monthly amount columns keep
					// the colour set at the start of the handler.
					cnKontoNr.SetWindowColor(100, Statics.GlobalOption.GetNumber(24));
					csText.SetWindowColor(100, Statics.GlobalOption.GetNumber(24));
					cnSumme.SetWindowColor(100, Statics.GlobalOption.GetNumber(24));
					cnEurSumme.SetWindowColor(100, Statics.GlobalOption.GetNumber(24));
				}
			}
		}
		} // end of class tblPlanzahl
} // end of namespace Pelsaria.PelsaLin.Chefinfo
