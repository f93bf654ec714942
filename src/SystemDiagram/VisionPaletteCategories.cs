namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Palette category of the desktop machine vision hardware: cameras and PCIe frame grabbers.
    /// </summary>
    public sealed class DesktopMachineVisionPaletteCategory
    {
    }

    /// <summary>
    /// Palette category of the PXI machine vision hardware.
    /// </summary>
    public sealed class PxiMachineVisionPaletteCategory
    {
    }
}
