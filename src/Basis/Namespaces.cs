// Namensräume, die der Code mit using einbindet, ohne etwas daraus aufzurufen
namespace Pelsaria.PelsaLin.Basis.Text { internal static class NamespaceInfo { } }
namespace Pelsaria.PelsaLin.Basis.DML { internal static class NamespaceInfo { } }
namespace Pelsaria.PelsaLin.Basis.TabelleOptions { internal static class NamespaceInfo { } }
namespace Pelsaria.PelsaLin.Basis.TabelleEvents { internal static class NamespaceInfo { } }
