// Stand-in for the ActiproSoftware docking controls: namespaces the screen only imports, and ComponentModel.
namespace ActiproSoftware.ComponentModel
{
    public enum DefaultableBoolean { False }
}

// A namespace is only seen by other assemblies when it holds a type, so each gets an internal marker.
namespace ActiproSoftware.Docking.WinForms { internal static class NamespaceMarker { } }
namespace ActiproSoftware.Products.SyntaxEditor { internal static class NamespaceMarker { } }
namespace ActiproSoftware.Shared.WinForms { internal static class NamespaceMarker { } }
namespace ActiproSoftware.SyntaxEditor { internal static class NamespaceMarker { } }
namespace ActiproSoftware.UIStudio.Bars { internal static class NamespaceMarker { } }
