/*
 * Attaches display metadata to the Camera Link connector catalog item through attributes alone.
 * They give a palette name key, small and palette icons, and diagram icons for the parts, icon and
 * search views. A MEF part metadata entry names a required feature toggle. The empty class body
 * adds no behavior of its own.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// ParentCategory is NotInPaletteCategory with weight 0, unlike the camera and frame grabber
    /// entries, and the 16x16 image serves as both the small icon and the parts-view icon.
    /// </summary>
    [AddMetadataToCatalog(typeof(CameraLinkConnectorDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(CameraLinkConnectorDisplayInfo),
        "CameraLinkConnector",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0d)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink40x40.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink40x40.xml")]
    [PartMetadata("RequiredFeatureToggle", "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport")]
    public class CameraLinkConnectorDisplayInfo : ICatalogMetadataAddendum<CameraLinkConnectorCatalogItem>
    {
    }
}
