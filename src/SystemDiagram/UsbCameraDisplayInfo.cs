/*
 * Describes how the USB camera catalog item appears, through attributes only. They give a palette
 * name key, small and palette icons, and parts, icon and search view icons. A MEF part metadata
 * entry names the required feature toggle. The class body is empty, so the attribute arguments are
 * the whole definition.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.1 places it between the Ethernet camera at 0 and the built-in camera at 0.2 in the
    /// desktop category, and its icon view uses a 160x160 image.
    /// </summary>
    [AddMetadataToCatalog(typeof(UsbCameraDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(UsbCameraDisplayInfo),
        "UsbCameraDisplayName",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/MachineVisionUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/MachineVisionUSB40x40.xml",
        ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
        Weight = 0.1)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/MachineVisionUSB40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/IconView_MachineVisionUSB160x160.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/MachineVisionUSB40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class UsbCameraDisplayInfo : ICatalogMetadataAddendum<UsbCameraCatalogItem>
    {
    }
}
