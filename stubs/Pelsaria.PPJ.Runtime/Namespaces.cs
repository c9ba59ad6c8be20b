// Ersatz für Pelsaria.PPJ.Runtime: Namensräume, die der Code mit using einbindet, ohne etwas daraus aufzurufen (eine
// using-Anweisung braucht den Namensraum).
namespace Pelsaria.PPJ { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Api { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Collections { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Db { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Forms { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Internal { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Remoting { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Report { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Structs { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Texts { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Timer { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Vis.Dll { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Visual { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.XSal { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.XSal.DataConnector { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.XSal.R49Dll { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Xml { internal static class NamespaceInfo { } }
namespace Pelsaria.PPJ.Runtime.Dt { internal static class NamespaceInfo { } }
