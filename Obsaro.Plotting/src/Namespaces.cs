// Namespaces that the suite names in using lines and that hold none of the types it calls. A marker type
// makes each visible to the parts that reference this library.
namespace Obsaro.Plotting.Interfaces { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.Presenter { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.Resources { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.Components { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.IO { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.Services { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.UI.PlotItemControls { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.UI.Legend { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.Model.DataSeries.PointSeries { internal static class NamespaceMarker { } }
namespace Obsaro.Plotting.Model.DataSeries.Segmented { internal static class NamespaceMarker { } }

// Named by using lines of this library's own files only.
namespace Obsaro.Utilities { }
namespace Obsaro.Converters { }
