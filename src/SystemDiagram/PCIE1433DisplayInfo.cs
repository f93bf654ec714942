/*
 * Gives the PCIE1433 catalog item its palette and diagram appearance through attributes alone.
 * They set a palette name key, small and palette icons, and parts, icon and search view icons. A
 * MEF part metadata entry names the required feature toggle. The class body is empty, so the
 * attribute arguments are the whole definition.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.4 in the desktop category sits between PCIE1427 at 0.2 and PCIE1437 at 0.5, and the
    /// icon paths are identical to theirs.
    /// </summary>
    [AddMetadataToCatalog(typeof(PCIE1433DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(PCIE1433DisplayInfo),
        "PCIE1433",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
        Weight = 0.4d)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class PCIE1433DisplayInfo : ICatalogMetadataAddendum<PCIE1433CatalogItem>
    {
    }
}
