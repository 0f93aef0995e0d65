namespace Obsaro.F6.UI.controls
{
    /// <summary>
    /// A fault of the power-system-model diagram, as PsmDiagramControl lists them (PsmDiagramFaults, CurrentFault);
    /// nothing reads a member of it yet.
    /// </summary>
    public class PsmDiagramFault
    {
    }
}
