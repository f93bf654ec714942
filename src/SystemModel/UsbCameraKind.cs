using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Models USB camera devices and their unique settings.
    /// </summary>
    [ExportKind(typeof(UsbCameraKind))]
    public class UsbCameraKind : DeviceKind
    {
        /// <summary>
        /// The name of the kind of device.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Vision.UsbCamera", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");
    }
}
