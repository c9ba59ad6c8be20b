/*
 * Defines the table-window type used for three tables on the form, which list clients and areas.
 * Each one gets the same 34 columns from the designer code. The copy constructor rebinds the typed
 * column fields to the copied window's columns by position.
 */
namespace Pelsaria.PelsaLin.Chefinfo {
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Windows;

    partial class frmFMBZuordnung {

        public partial class tblMandanten_TableWindow : SalTableWindow {

            /// <summary>
            /// Builds a window with no parent. The column fields are left as they are.
            /// </summary>
            public tblMandanten_TableWindow() : base() {
                // No window parent
            } // End of tblMandanten_TableWindow()

            public tblMandanten_TableWindow(SalWindow windowParent) : base(windowParent) {
                // Keeps the parent in this type's own field as well as passing it to the base
                // constructor.
                this.windowParent = windowParent;
            } // End of tblMandanten_TableWindow(...)

            // Make copy constructor available
            public tblMandanten_TableWindow(tblMandanten_TableWindow window) : base(window) {
                // Each index must match the order in which the designer adds columns, from
                // cnMandant at 0 to cnGSESAP at 33. The `as` cast gives null rather than throwing
                // if a column has another type, so a reordered column shows up later as a null
                // field.
                cnMandant = base.Columns[0] as SalNumberColumn;
                cnFirmenname = base.Columns[1] as SalStringColumn;
                // Index 2 must be the project's string column type, not a plain string column, or
                // the field becomes null.
                cnTyp = base.Columns[2] as Pelsaria.PelsaLin.Basis.clsGlobalStringCol;
                cnIC_Debitor = base.Columns[3] as SalNumberColumn;
                cnIC_Kreditor = base.Columns[4] as SalNumberColumn;
                // Only indices 5 and 6 are date columns.
                dtEintrittsdatum = base.Columns[5] as SalDateTimeColumn;
                dtAustrittsdatum = base.Columns[6] as SalDateTimeColumn;
                cnFremdmandant = base.Columns[7] as SalNumberColumn;
                cnTamNoHGB = base.Columns[8] as SalNumberColumn;
                cnTamNoEB = base.Columns[9] as SalNumberColumn;
                cnIdtNoGlaubiger = base.Columns[10] as SalNumberColumn;
                cnIdtNoSchuldner = base.Columns[11] as SalNumberColumn;
                cnNummerAbschlußEB = base.Columns[12] as SalNumberColumn;
                cnGAANo1 = base.Columns[13] as SalNumberColumn;
                cnGAANo2 = base.Columns[14] as SalNumberColumn;
                cnGAAEB = base.Columns[15] as SalNumberColumn;
                cnGAA1 = base.Columns[16] as SalNumberColumn;
                cnGAA2 = base.Columns[17] as SalNumberColumn;
                cnAPCTag = base.Columns[18] as SalNumberColumn;
                cnAPCTeil = base.Columns[19] as SalNumberColumn;
                cnIP_Eintraege = base.Columns[20] as SalNumberColumn;
                cnBAFNo = base.Columns[21] as SalNumberColumn;
                cnBAFEB = base.Columns[22] as SalNumberColumn;
                cnBAF = base.Columns[23] as SalNumberColumn;
                cnTamGlaNo = base.Columns[24] as SalNumberColumn;
                cnGSANoAK = base.Columns[25] as SalNumberColumn;
                cnGSANoE = base.Columns[26] as SalNumberColumn;
                cnGSAEB = base.Columns[27] as SalNumberColumn;
                cnGSAAK = base.Columns[28] as SalNumberColumn;
                cnGSANo = base.Columns[29] as SalNumberColumn;
                cnGSA = base.Columns[30] as SalNumberColumn;
                cnGSASAPNo = base.Columns[31] as SalNumberColumn;
                cnGSASAPEB = base.Columns[32] as SalNumberColumn;
                // The last index is 33, so there are 34 columns; a new column needs its own line
                // here at the matching position.
                cnGSESAP = base.Columns[33] as SalNumberColumn;
            } // End of tblMandanten_TableWindow(tblMandanten_TableWindow window)

        } // End of partial class tblMandanten_TableWindow

    } // End of partial class frmFMBZuordnung

} // end of namespace Pelsaria.PelsaLin.Chefinfo
