// Stand-in for Iocomp namespaces that the suite names only in using lines; each holds no type it calls.
namespace Iocomp.Instrumentation { internal static class NamespaceMarker { } }
namespace Iocomp.Instrumentation.Plot { internal static class NamespaceMarker { } }
namespace Iocomp.Instrumentation.WF { internal static class NamespaceMarker { } }
namespace Iocomp.Instrumentation.WF40.Plot { internal static class NamespaceMarker { } }
namespace Iocomp.Controls { internal static class NamespaceMarker { } }
namespace Iocomp.Dialogs { internal static class NamespaceMarker { } }
namespace Iocomp.Interfaces { internal static class NamespaceMarker { } }
namespace Iocomp.Data.SharpSerializer { internal static class NamespaceMarker { } }
