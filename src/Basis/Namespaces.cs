// Namespaces of the Basis module that the code imports (using directives) without calling anything in them.
// A using directive needs the namespace to exist.
namespace Pelsaria.PelsaLin.Basis.Text { internal static class NamespaceInfo { } }
namespace Pelsaria.PelsaLin.Basis.DML { internal static class NamespaceInfo { } }
namespace Pelsaria.PelsaLin.Basis.TabelleOptions { internal static class NamespaceInfo { } }
namespace Pelsaria.PelsaLin.Basis.TabelleEvents { internal static class NamespaceInfo { } }
