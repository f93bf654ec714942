/*
 * Registers a USB camera as a catalog item that cannot be detected and that carries the Vision
 * toggle as required-toggle metadata. Build creates the device root through the builder's USB
 * helper and then applies the shared camera values from CameraItem.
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
    /// Exports a USB camera to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(UsbCameraCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class UsbCameraCatalogItem : CameraItem<UsbCameraKind>
    {
        /// <summary>
        /// The USB camera catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("UsbCamera", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public override void Build(ICatalogItemBuilder builder)
        {
            // BuildUsbDevice takes the place of a helper's CreateRoot, and the instance name is
            // Name.LocalName, "UsbCamera".
            IProcess camera = builder.BuildUsbDevice(UsbCameraKind.Name, Resources.LocalizedStrings.UsbCameraDisplayName, Name.LocalName);
            // Calls the single-argument overload, so only the camera values are set and this
            // method creates no connector.
            BuildCamera(builder, camera);
        }
    }
}
