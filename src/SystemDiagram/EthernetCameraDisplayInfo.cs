/*
 * Describes how the Ethernet camera catalog item is displayed, using attributes only. They set a
 * palette name key, small and palette icons, and diagram icons for the parts, icon and search
 * views. A MEF part metadata entry carries the required feature toggle name. Nothing in the empty
 * class body takes part.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0 in the desktop machine vision category ranks below the USB camera at 0.1 and the
    /// built-in camera at 0.2, and like the USB camera its icon view uses a 160x160 image while the
    /// parts view takes the 40x40 one.
    /// </summary>
    [AddMetadataToCatalog(typeof(EthernetCameraDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(EthernetCameraDisplayInfo),
        "EthernetCameraDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SmartCameraGiGE_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SmartCameraGiGE40x40.xml",
        ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
        Weight = 0d)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SmartCameraGiGE40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/IconView_MachineVisionEthernet160x160.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SmartCameraGiGE40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport" )]
    public class EthernetCameraDisplayInfo : ICatalogMetadataAddendum<EthernetCameraCatalogItem>
    {
    }
}
