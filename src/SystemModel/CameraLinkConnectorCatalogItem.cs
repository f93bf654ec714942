/*
 * Defines the CameraLink connector as a system-access catalog item whose metadata ties it to
 * CameraLinkConnectorPortKind. The frame grabber items create instances of it by its Name and mark
 * them as outputs.
 */
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Exports a CameraLink connector definition to the software platform
    /// by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(CameraLinkConnectorCatalogItem), AccessModifier = CatalogAccessModifier.System)]
    [WithConnectorMetadata(typeof(CameraLinkConnectorPortKind))]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class CameraLinkConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>
        /// The catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("CameraLinkConnector", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Only the kind name and a fixed name are given here, and the literal equals
            // Name.LocalName. The localized display name is supplied by each frame grabber when it
            // creates an instance.
            highLevelHelper.CreateRoot(CameraLinkConnectorPortKind.Name, "CameraLinkConnector");
        }
    }
}
