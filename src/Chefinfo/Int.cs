/*
 * Static helpers that set period-related globals, query the database and supply report ordering.
 * The two SQL helpers copy their parameters into a locals object and open a SqlContext on it. The
 * ":name" bind targets in their SELECT ... INTO text match that object's fields, and results are
 * read back from those fields. Both store their statement in the shared gsSqlString and the fetch
 * status in gnSqlFetch, so those globals hold only the most recent call's values.
 */
namespace Pelsaria.PelsaLin.Chefinfo {
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Collections;
    using Pelsaria.PPJ.Runtime.Vis;
    using Pelsaria.PPJ.Runtime.Internal;
    using Pelsaria.PPJ.Runtime.Sql;
    using static Pelsaria.PPJ.Runtime.Sal;
    
    public static class Int {
        /// <summary>
        /// Copies the current period year and period into the tax year and period globals. This
        /// happens between the general initialization and the format and column setup. Always
        /// returns 1.
        /// </summary>
        public static SalNumber GlobaleWerteSetzen() {
            Pelsaria.PelsaLin.General.Int.FiGlobaleWerteSetzen(); 
            Pelsaria.PelsaLin.General.Var.Statics.gnFi_SteuerJahr = Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodeJahr;
            Pelsaria.PelsaLin.General.Var.Statics.gnFi_SteuerPeriode = Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode;
            Pelsaria.PelsaLin.General.Int.CifInitFormatVariables();
            Pelsaria.PelsaLin.General.Int.CifInitSpaltenEinzelmonat();
            return 1;
        }
        
        public static SalNumber CheckSingleUser(SalSqlHandle hParSql) {
            SqlLocals.CheckSingleUserLocals locals = new SqlLocals.CheckSingleUserLocals();
            using (new SqlContext(locals)) {
                locals.hParSql = hParSql;
                // The count lands in locals.nLoginCount through the INTO target, and the table
                // hint is spliced in before the INTO clause.
                Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = ("SELECT COUNT(c_name)\r\nFROM fibu_benutzer"+Pelsaria.PelsaLin.Basis.Int.SqlTableHint()+"\r\n"+"INTO :nLoginCount");
                WhenSqlErrorHandler Sel1 = (SalSqlHandle hSql) => {
                    return (SalBoolean) Pelsaria.PelsaLin.Basis.Int.SqlCheckError(locals.hParSql,SalWindowHandle.Null,"",0);
                };
                // Returns 1 only if prepare and fetch both succeed and exactly one user row
                // exists. Counts of 0 or 2 give 0.
                if (locals.hParSql.PrepareAndExecute(Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString, Sel1) && locals.hParSql.FetchNext(ref Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch, Sel1) && locals.nLoginCount == 1) {
                    return 1;
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Counts the rows in the given table that belong to the current firm and whose given
        /// reference column equals p_nID. The table and column names are concatenated into the SQL
        /// text as they are.
        /// </summary>
        public static SalNumber CiCheckRestrictedData(SalSqlHandle p_hSql, SalString p_sTabelle, SalString p_sRefSpalte, SalNumber p_nID, ref SalNumber rp_nCount) {
            SqlLocals.CiCheckRestrictedDataLocals locals = new SqlLocals.CiCheckRestrictedDataLocals();
            using (new SqlContext(locals)) {
                try {
                    locals.p_hSql = p_hSql;
                    locals.p_sTabelle = p_sTabelle;
                    locals.p_sRefSpalte = p_sRefSpalte;
                    locals.p_nID = p_nID;
                    locals.rp_nCount = rp_nCount;
                    Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = "SELECT COUNT(*) INTO :rp_nCount\r\n"+"\tFROM "+locals.p_sTabelle+"\r\n"+"\tWHERE i_firm_refid = "+Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID+"\r\n"+"\t\tAND "+locals.p_sRefSpalte+" = "+Pelsaria.PelsaLin.Basis.Int.SqlFormatInteger(locals.p_nID);
                    // The result is the success of prepare and fetch as a number. The count itself
                    // is returned through rp_nCount.
                    return (SalNumber)(locals.p_hSql.PrepareAndExecute(Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString) && locals.p_hSql.FetchNext(ref Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch));
                } finally {
                    // Runs in finally, so the caller gets the locals count even if an exception
                    // leaves the method.
                    rp_nCount = locals.rp_nCount;
                }
            }
        }
        
        /// <summary>
        /// sReport and nParam are not used. Group 4 sorts by i_kennzahl_refid and every other group
        /// by c_name. The leading line break lets the clause be appended to a query as is.
        /// </summary>
        public static SalNumber ReportGetOrder(SalNumber nGruppe, SalString sReport, SalNumber nParam, ref SalString sGrpSpalte, ref SalString sGrpVar, ref SalString sOrder) {
            sGrpSpalte = SalString.Null;
            sGrpVar = SalString.Null;
            if (nGruppe == 4) {
                sOrder = "\r\nORDER BY i_kennzahl_refid";
            } else {
                sOrder = "\r\nORDER BY c_name";
            }
            return 0;
        }
        
        /// <summary>
        /// Always returns a null string.
        /// </summary>
        public static SalString ReportGetSortText(SalNumber nPar_RepGruppe) {
            SalString functionResult = SalString.Null;
            return functionResult;
        }
        
        private class SqlLocals {
            public class CheckSingleUserLocals {
                public SalNumber nLoginCount = 0;
                public SalSqlHandle hParSql = SalSqlHandle.Null;
            }
            
            public class CiCheckRestrictedDataLocals {
                public SalSqlHandle p_hSql = SalSqlHandle.Null;
                public SalString p_sTabelle = "";
                public SalString p_sRefSpalte = "";
                public SalNumber p_nID = 0;
                public SalNumber rp_nCount = 0;
            }
        }
    }
}
