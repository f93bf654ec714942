using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Models PCI frame grabber modules that utilize the CameraLink connector port.
    /// </summary>
    [ExportKind(typeof(PCIeFrameGrabberModuleKind))]
    public class PCIeFrameGrabberModuleKind : DesktopModuleKind
    {
        /// <summary>
        /// The name of the module.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Vision.PCIeFrameGrabberModule", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");
    }
}
