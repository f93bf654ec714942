/*
 * Defines three catalog items for PCIe frame grabbers that differ only in their hardware
 * identifier, Name and localized display name. Each Build follows the same order: create the
 * module root, set the panel and capability values, add a desktop slot module connector, then
 * attach an output CameraLink connector. A change to one Build usually has to be repeated in the
 * other two.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Exports a NI PCIe-1427 frame grabber device to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(PCIE1427CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-1427", 1, 0x1093, 0x71bf)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class PCIE1427CatalogItem : ICatalogItemExport<PCIeFrameGrabberModuleKind>
    {
        /// <summary>
        /// The PCIe-1427 Frame Grabber catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("PCIE1427", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // PCIeFrameGrabberModuleKind derives from DesktopModuleKind, so the module helper is
            // used. The same helper later adds both the slot connector and the CameraLink
            // connector.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Unlike the camera items, this passes two extra arguments, null and 1. All three
            // items here pass the same values, and the third argument matches Name.LocalName.
            IProcess frameGrabber = highLevelHelper.CreateRoot(PCIeFrameGrabberModuleKind.Name, Resources.LocalizedStrings.PCIE1427, "PCIE1427", null, 1);
            // Lists the same camera panel identifier that cameras and the PXIe frame grabber use.
            builder.SetValue<IEnumerable<string>>(frameGrabber, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[] { "NationalInstruments.InstrumentFramework.Camera" });
            // Reports no reset modes, no self-test modes and no self-calibration. These are the
            // values BuildCamera sets for cameras.
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            builder.SetValue(frameGrabber, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds the module connector described by a new DesktopSlotConnectorInfo. The PXIe item
            // has no such call and declares its peripheral connector through WithModuleMetadata
            // instead.
            highLevelHelper.AddModuleConnector(frameGrabber, new DesktopSlotConnectorInfo());

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Creates a CameraLinkConnectorCatalogItem instance with a localized display name,
            // named "CameraLinkConnector".
            IProcess connector = connectorHelper.CreateInstance(CameraLinkConnectorCatalogItem.Name, Resources.LocalizedStrings.CameraLinkConnector, CameraLinkConnectorCatalogItem.Name.LocalName);
            // Marks the connector as an output, the opposite of the In direction set on camera
            // connectors.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Out);
            // Attaches the CameraLink connector after the slot connector. The frame grabber then
            // has both connectors.
            highLevelHelper.AddConnector(frameGrabber, connector);
        }
    }

    /// <summary>
    /// Exports a NI PCIe-1433 frame grabber device to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(PCIE1433CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-1433", 1, 0x1093, 0x74b6)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class PCIE1433CatalogItem : ICatalogItemExport<PCIeFrameGrabberModuleKind>
    {
        /// <summary>
        /// The PCIe-1433 Frame Grabber catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("PCIE1433", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses the same helper as PCIE1427CatalogItem; only the identifiers and display string
            // differ.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Takes the same null and 1 extra arguments as the other PCIe items; the last name
            // argument is "PCIE1433".
            IProcess frameGrabber = highLevelHelper.CreateRoot(PCIeFrameGrabberModuleKind.Name, Resources.LocalizedStrings.PCIE1433, "PCIE1433", null, 1);
            // The panel and capability values below repeat those of the other frame grabbers.
            builder.SetValue<IEnumerable<string>>(frameGrabber, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[] { "NationalInstruments.InstrumentFramework.Camera" });
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            builder.SetValue(frameGrabber, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds the same desktop slot module connector that each PCIe item adds.
            highLevelHelper.AddModuleConnector(frameGrabber, new DesktopSlotConnectorInfo());

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Each Build creates its own CameraLink connector instance, so frame grabbers never
            // share one.
            IProcess connector = connectorHelper.CreateInstance(CameraLinkConnectorCatalogItem.Name, Resources.LocalizedStrings.CameraLinkConnector, CameraLinkConnectorCatalogItem.Name.LocalName);
            // Sets the direction to Out, as for every frame grabber connector.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Out);
            // The connector counts as part of the module only after this call.
            highLevelHelper.AddConnector(frameGrabber, connector);
        }
    }

    /// <summary>
    /// Exports a NI PCIe-1437 frame grabber device to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(PCIE1437CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-1437", 1, 0x1093, 0x793b)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class PCIE1437CatalogItem : ICatalogItemExport<PCIeFrameGrabberModuleKind>
    {
        /// <summary>
        /// The PCIe-1437 Frame Grabber catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("PCIE1437", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses the same helper and build order as the other two PCIe items.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Passes the same extra arguments; the last name argument matches Name.LocalName,
            // "PCIE1437".
            IProcess frameGrabber = highLevelHelper.CreateRoot(PCIeFrameGrabberModuleKind.Name, Resources.LocalizedStrings.PCIE1437, "PCIE1437", null, 1);
            builder.SetValue<IEnumerable<string>>(frameGrabber, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[] { "NationalInstruments.InstrumentFramework.Camera" });
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            builder.SetValue<int>(frameGrabber, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            builder.SetValue(frameGrabber, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds a slot connector, just as the other PCIe items do.
            highLevelHelper.AddModuleConnector(frameGrabber, new DesktopSlotConnectorInfo());

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Creates a new CameraLink connector instance for this module.
            IProcess connector = connectorHelper.CreateInstance(CameraLinkConnectorCatalogItem.Name, Resources.LocalizedStrings.CameraLinkConnector, CameraLinkConnectorCatalogItem.Name.LocalName);
            // Sets the direction to Out, the opposite of camera connectors.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Out);
            // Attaches the connector to the module.
            highLevelHelper.AddConnector(frameGrabber, connector);
        }
    }
}
