// Stand-in for NationalInstruments analysis namespaces that the suite names only in using lines; each holds no type it calls.
namespace NationalInstruments.Analysis.Dsp { internal static class NamespaceMarker { } }
namespace NationalInstruments.Analysis.Math { internal static class NamespaceMarker { } }
