namespace Pelsaria.PelsaLin.Chefinfo {
    using Pelsaria.PPJ.Runtime;

    public class ApplicationEvents {

        /// <summary>
        /// Runs from OnAppStartup right after NLSInit, so the domain is bound once language support
        /// is set up.
        /// </summary>
        public virtual void OnAppStart() {
            Basis.Int.NLSBindDomain("FMB_ZUORDNUNG", 136);
        } // End of OnAppStart

    } // End of class ApplicationEvents

} // end of namespace Pelsaria.PelsaLin.Chefinfo
