// Namespaces that SwingPanel names in using lines and that hold none of the types it calls.
namespace Obsaro.Support { }
namespace Obsaro.UI.PageBase { }
