using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Provides the base class implementation for exporting item by item camera definitions
    /// from an assembly. This class is similar to the <see cref="ICatalogItemExport{T}"/> but
    /// it enforces certain implementation requirements.
    /// </summary>
    /// <typeparam name="T">The type of <see cref="HardwareKind"/> supported by the camera.</typeparam>
    public abstract class CameraItem<T> : ICatalogItemExport<T> where T:HardwareKind
    {
        /// <summary>
        /// When implemented in a derived class, adds commands to the provided CatalogItemBuilder.
        /// </summary>
        /// <param name="builder">The builder object for adding commands to.</param>
        public abstract void Build(ICatalogItemBuilder builder);

        /// <summary>
        /// Adds the camera-specific content to the camera.
        /// </summary>
        /// <param name="builder">The builder object for adding commands to.</param>
        /// <param name="camera">The reference for the camera.</param>
        protected void BuildCamera(ICatalogItemBuilder builder, IProcess camera)
        {
            // The camera declares no reset modes, so the platform should offer no reset action for
            // it.
            builder.SetValue<int>(camera, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // No self-test modes are declared, so no self-test is offered for the camera.
            builder.SetValue<int>(camera, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Self-calibration is reported as unsupported; the frame grabber items set the same
            // three capability values, so any change here should usually be matched there.
            builder.SetValue<bool>(camera, DiscoverySymbols.SupportsSelfCalibration, false);

            // SoftFrontPanel Camera Panel for this item.
            builder.SetValue<IEnumerable<string>>(camera, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<String>() { "NationalInstruments.InstrumentFramework.Camera" });
        }

        /// <summary>
        /// Adds common camera definition elements to the builder and to connector helper. Invokes
        /// the basic BuildCamera code.
        /// </summary>
        /// <param name="builder">The builder object for adding commands to.</param>
        /// <param name="highLevelHelper">The high-level helper for working with hardware.</param>
        /// <param name="connectorHelper">The high-level helper for working with connectors.</param>
        /// <param name="camera">The reference for the camera.</param>
        /// <param name="connector">The connector reference.</param>
        /// <remarks>
        /// This convenience method is only intended to be used when the camera has a single connector,
        /// such as in the case of Ethernet and USB cameras.
        /// </remarks>
        protected void BuildCamera(ICatalogItemBuilder builder, IHardwareHighLevelHelper highLevelHelper, IConnectorHighLevelHelper connectorHelper, IProcess camera, IProcess connector)
        {
            // The single connector is marked required and as an input, so the camera is modeled as
            // the receiving end of the link.
            connectorHelper.SetRequired(connector, true);
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.In);
            // The connector is attached before the shared camera values are set; this overload
            // only suits cameras with exactly one connector.
            highLevelHelper.AddConnector(camera, connector);
            BuildCamera(builder, camera);
        }
    }


    /// <summary>
    /// Exports an Ethernet camera to the software platform by itself.
    /// </summary>
    [ExportItemToCatalog(typeof(EthernetCameraCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [PartMetadata("RequiredFeatureToggle", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport)]
    public class EthernetCameraCatalogItem : CameraItem<EthernetCameraKind>
    {
        /// <summary>
        /// The Ethernet camera catalog item name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = XName.Get("EthernetCamera", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public override void Build(ICatalogItemBuilder builder)
        {
            // Ethernet cameras are created as devices through the device helper, unlike built-in
            // cameras, which use the module helper.
            var highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            IProcess camera = highLevelHelper.CreateRoot(EthernetCameraKind.Name, Resources.LocalizedStrings.EthernetCameraDisplayName, Name.LocalName);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector instance is named "Ethernet"; BuildCamera then marks it required and
            // inbound and attaches it to the camera.
            IProcess connector = connectorHelper.CreateInstance(EthernetConnectorCatalogItem.Name, EthernetConnectorCatalogItem.DisplayName, "Ethernet");
            BuildCamera(builder, highLevelHelper, connectorHelper, camera, connector);
        }
    }
}
