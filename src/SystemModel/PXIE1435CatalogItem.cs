/*
 * Describes a PXIe frame grabber module that occupies one PXIe peripheral connector, as declared
 * in its module metadata. Build creates the module, sets the same panel and capability values that
 * CameraItem.BuildCamera sets for cameras, and then attaches a CameraLink connector as an output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;


namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Exports a NI PXIe-1435 frame grabber device to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(PXIE1435CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1435", 1, 0x1093, 0x753c)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class PXIE1435CatalogItem : ICatalogItemExport<PXIeFrameGrabberModuleKind>
    {
        /// <summary>
        /// The PXIe-1435 Frame Grabber catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("PXIE1435", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Obtained before the module is built, but used only at the end for AddConnector.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // BuildPxieModule creates the module root in place of a helper's CreateRoot. The last
            // argument matches Name.LocalName, "PXIE1435".
            IProcess frameGrabber = builder.BuildPxieModule(PXIeFrameGrabberModuleKind.Name, Resources.LocalizedStrings.PXIE1435, "PXIE1435");

            // This is the same panel identifier the cameras list, so a frame grabber and its
            // camera offer the same panel.
            builder.SetValue<IEnumerable<string>>(frameGrabber, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[] { "NationalInstruments.InstrumentFramework.Camera" });
            // No reset modes, no self-test modes and no self-calibration. These are the same
            // values BuildCamera sets on cameras.
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            builder.SetValue(frameGrabber, DiscoverySymbols.SupportsSelfCalibration, false);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Creates an instance of CameraLinkConnectorCatalogItem by its Name. The display name
            // is localized, and the instance name is "CameraLinkConnector".
            IProcess connector = connectorHelper.CreateInstance(CameraLinkConnectorCatalogItem.Name, Resources.LocalizedStrings.CameraLinkConnector, CameraLinkConnectorCatalogItem.Name.LocalName);
            // The direction is Out, while the connector overload of BuildCamera sets camera
            // connectors to In. Unlike that overload, this code never calls SetRequired.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Out);
            // The connector becomes part of the frame grabber only after this call. Without it,
            // the instance created above is left unattached.
            highLevelHelper.AddConnector(frameGrabber, connector);
        }
    }
}
