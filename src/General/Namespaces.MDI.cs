// Namespaces of the General module that the MDI files import (using directives) without calling anything in them.
// A using directive needs the namespace to exist.
namespace Pelsaria.PelsaLin.General.Text { internal static class NamespaceInfo { } }
