// Namespaces that F6TestConverterPanel names in using lines and that hold none of the types it calls.
namespace Obsaro.F6.DeviceLibraries.Common { }
namespace Obsaro.UI.Shared.Print { }
namespace ProtectionSuite.Framework.Applications { }
namespace Obsaro.DataTools.Converter.Common { }
namespace Obsaro.Doc_Pro.Common { }
