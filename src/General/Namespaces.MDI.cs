// Namensräume des General-Moduls, die die MDI-Dateien mit using einbinden, ohne etwas daraus zu rufen:
// eine using-Direktive braucht den Namensraum.
namespace Pelsaria.PelsaLin.General.Text { internal static class NamespaceInfo { } }
