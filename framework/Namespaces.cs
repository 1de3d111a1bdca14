// Namespaces that the scanner's files import (using directives) but take no type from.
// A namespace reaches another assembly only through a type, so each holds one internal marker class.

namespace Quest.Tuning.Common.Business.HotsqlArea { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.Communication { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.Constants { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.Controller { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.DBGrid { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.FilterSettings { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.Foundation.SyntaxEditorHelper { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.Monitoring { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.ParameterMgmt { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.SerializableObj { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.Shared.ShowIndex { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.TXML { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Common.TraceEvent { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Framework { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Interface.UI { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Message_Box { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Oracle.Preferences { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Oracle.TargetDBManager { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Oracle.Common.Business { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Oracle.Common.Foundation { internal static class NamespaceMarker { } }
namespace Quest.Tuning.Oracle.Common.PerfExpert { internal static class NamespaceMarker { } }
