/*
 * Registers a built-in camera as a catalog item that cannot be detected and that carries the
 * Vision toggle as required-toggle metadata. Build creates the camera root and passes it to
 * CameraItem's single-argument BuildCamera, which sets the reset, self-test, calibration and soft
 * front panel values.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Exports a built-in camera to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(BuiltInCameraCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class BuiltInCameraCatalogItem : CameraItem<BuiltInCameraKind>
    {
        /// <summary>
        /// The built-in camera catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("BuiltIn", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public override void Build(ICatalogItemBuilder builder)
        {
            // Uses the module helper because BuiltInCameraKind derives from DesktopModuleKind. The
            // Ethernet camera item uses the device helper instead.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument is Name.LocalName, "BuiltIn".
            IProcess camera = highLevelHelper.CreateRoot(BuiltInCameraKind.Name, Resources.LocalizedStrings.BuiltInCameraDisplayName, Name.LocalName);
            // This overload adds no connector, so the built-in camera has none.
            BuildCamera(builder, camera);
        }
    }
}
