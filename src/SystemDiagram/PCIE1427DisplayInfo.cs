/*
 * Gives the PCIE1427 catalog item its palette and diagram appearance through attributes only.
 * These are a palette name key, small and palette icons, parts, icon and search view icons, and a
 * MEF part metadata entry naming the required feature toggle. The empty class body contributes
 * nothing else.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.2 in the desktop category matches the built-in camera and falls below PCIE1433 at
    /// 0.4 and PCIE1437 at 0.5, all three using the same FrameGrabberCameraLink images.
    /// </summary>
    [AddMetadataToCatalog(typeof(PCIE1427DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(PCIE1427DisplayInfo),
        "PCIE1427",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
        Weight = 0.2d)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class PCIE1427DisplayInfo : ICatalogMetadataAddendum<PCIE1427CatalogItem>
    {
    }
}
