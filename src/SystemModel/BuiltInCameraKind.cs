using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Models Built-In camera modules and their unique settings.
    /// </summary>
    [ExportKind(typeof(BuiltInCameraKind))]
    public class BuiltInCameraKind : DesktopModuleKind
    {
        /// <summary>
        /// The name of the kind of module.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Vision.BuiltInCamera", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");
    }
}
