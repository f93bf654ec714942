using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Models Ethernet camera devices and their unique settings.
    /// </summary>
    [ExportKind(typeof(EthernetCameraKind))]
    public class EthernetCameraKind : DeviceKind
    {
        /// <summary>
        /// The name of the kind of device.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Vision.EthernetCamera", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");
    }
}
