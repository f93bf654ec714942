/*
 * Gives the PXIE1435 catalog item its palette and diagram appearance through attributes alone.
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
    /// This is the only entry shown under PxiMachineVisionPaletteCategory, and its weight of 0 is
    /// compared within that category rather than the desktop one, while it shares the PCIE frame
    /// grabber icons.
    /// </summary>
    [AddMetadataToCatalog(typeof(PXIE1435DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(PXIE1435DisplayInfo),
        "PXIE1435",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        ParentCategory = typeof(PxiMachineVisionPaletteCategory),
        Weight = 0d)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class PXIE1435DisplayInfo : ICatalogMetadataAddendum<PXIE1435CatalogItem>
    {
    }
}
