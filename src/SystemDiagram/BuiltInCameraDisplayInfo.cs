/*
 * Registers how the built-in camera catalog item is shown, entirely through attributes. They set a
 * palette display name key with small and palette icons, and diagram icons for the parts, icon and
 * search views. A MEF part metadata entry names a required feature toggle. The class body is
 * empty, so any change to this item's appearance is made in the attribute arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.2 sits beside the USB camera at 0.1 and the Ethernet camera at 0 in the same
    /// desktop machine vision category, and every icon here points at a SimulatedCamera image.
    /// </summary>
    [AddMetadataToCatalog(typeof(BuiltInCameraDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(BuiltInCameraDisplayInfo),
        "BuiltInCameraDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera24x24.xml",
        ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
        Weight = 0.2)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera40x40.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera24x24.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class BuiltInCameraDisplayInfo : ICatalogMetadataAddendum<BuiltInCameraCatalogItem>
    {
    }
}
