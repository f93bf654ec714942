/*
 * Gives the PCIE1437 catalog item its palette and diagram appearance through attributes alone.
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
    /// Weight 0.5 is the highest among the desktop machine vision entries shown, above PCIE1433 at
    /// 0.4, and the Camera Link frame grabber icon paths are reused unchanged.
    /// </summary>
    [AddMetadataToCatalog(typeof(PCIE1437DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(PCIE1437DisplayInfo),
        "PCIE1437",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
        Weight = 0.5d)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class PCIE1437DisplayInfo : ICatalogMetadataAddendum<PCIE1437CatalogItem>
    {
    }
}
