using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Models PXI frame grabber modules that utilize the CameraLink connector port.
    /// </summary>
    [ExportKind(typeof(PXIeFrameGrabberModuleKind))]
    public class PXIeFrameGrabberModuleKind : PxiModuleKind
    {
        /// <summary>
        /// The name of the module.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Vision.PXIeFrameGrabberModule", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");
    }
}
