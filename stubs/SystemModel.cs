// A stand-in for the host framework: hardware and connector kinds, the high-level build helpers, and
// the host's own symbols and catalog items. The real host is not to be had here; see README.md.
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>Base of the kinds of hardware.</summary>
    public abstract class HardwareKind
    {
    }

    /// <summary>Base of the kinds of stand-alone devices.</summary>
    public abstract class DeviceKind : HardwareKind
    {
    }

    /// <summary>The kind of connectors.</summary>
    public abstract class ConnectorKind
    {
    }

    /// <summary>Base of the kinds of connector ports.</summary>
    public abstract class ConnectorPortKind
    {
    }

    /// <summary>Which way a connector points.</summary>
    public enum ConnectorDirection
    {
        /// <summary>Receives the link.</summary>
        In,

        /// <summary>Drives the link.</summary>
        Out
    }

    /// <summary>
    /// The host's network symbols.
    /// </summary>
    public static class NetworkConfigurationSymbols
    {
        /// <summary>The IPv4 address of a network device.</summary>
        public static readonly DynamicPropertySymbol<IPAddress> IPv4Address = DynamicPropertySymbol.CreateBuilder<IPAddress>("IPv4Address", "urn:host:NetworkConfiguration")
            .WithSerializer(new PropertySerializer(value => value.ToString(), IPAddress.Parse))
            .ToSymbol();
    }

    /// <summary>Helps build hardware.</summary>
    public interface IHardwareHighLevelHelper
    {
        /// <summary>Attaches a connector to its owner.</summary>
        void AddConnector(IProcess owner, IProcess connector);
    }

    /// <summary>Helps build modules.</summary>
    public interface IModuleHighLevelHelper : IHardwareHighLevelHelper
    {
        /// <summary>Creates the root module.</summary>
        IProcess CreateRoot(KindName kind, string displayName, string name);

        /// <summary>Creates the root module; the stand-in keeps no model name or slot layout.</summary>
        IProcess CreateRoot(KindName kind, string displayName, string name, string modelName, int slotWidth);

        /// <summary>Adds the connector through which the module sits in its slot.</summary>
        void AddModuleConnector(IProcess module, NationalInstruments.Desktop.SystemModel.DesktopSlotConnectorInfo slot);
    }

    /// <summary>Helps build devices.</summary>
    public interface IDeviceHighLevelHelper : IHardwareHighLevelHelper
    {
        /// <summary>Creates the root device.</summary>
        IProcess CreateRoot(KindName kind, string displayName, string name);
    }

    /// <summary>Helps build connectors.</summary>
    public interface IConnectorHighLevelHelper
    {
        /// <summary>Creates the root connector of the port kind.</summary>
        IProcess CreateRoot(KindName portKind, string name);

        /// <summary>
        /// Builds the named connector catalog item; "{0}" in the display name becomes the
        /// connector's index on its owner when it is attached.
        /// </summary>
        IProcess CreateInstance(XName catalogItem, string displayName, string name);

        /// <summary>Sets whether the connector must be connected.</summary>
        void SetRequired(IProcess connector, bool required);

        /// <summary>Sets the connector's direction.</summary>
        void SetConnectorDirection(IProcess connector, ConnectorDirection direction);
    }

    /// <summary>
    /// The host's Ethernet connector.
    /// </summary>
    public sealed class EthernetConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>The catalog item name.</summary>
        public static readonly XName Name = XName.Get("EthernetConnector", "urn:host:SystemModel");

        /// <summary>The display name.</summary>
        public static readonly string DisplayName = "Ethernet";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(KindName.Get("EthernetPort", "urn:host:SystemModel"), "Ethernet");
        }
    }

    /// <summary>
    /// Builders of common roots.
    /// </summary>
    public static class CatalogItemBuilderExtensions
    {
        /// <summary>Creates the root of a USB device.</summary>
        public static IProcess BuildUsbDevice(this ICatalogItemBuilder builder, KindName kind, string displayName, string name)
        {
            return builder.GetHighLevelHelper<IDeviceHighLevelHelper>().CreateRoot(kind, displayName, name);
        }
    }
}

namespace NationalInstruments.Desktop.SystemModel
{
    using NationalInstruments.SystemModel;

    /// <summary>Base of the kinds of desktop modules.</summary>
    public abstract class DesktopModuleKind : HardwareKind
    {
    }

    /// <summary>
    /// The desktop slot a module sits in.
    /// </summary>
    public sealed class DesktopSlotConnectorInfo
    {
        /// <summary>Gets the port kind of the slot connector.</summary>
        public KindName PortKind { get; } = KindName.Get("DesktopSlot", "urn:host:SystemModel");

        /// <summary>Gets the display name of the slot connector.</summary>
        public string DisplayName => "Desktop slot";
    }
}

namespace NationalInstruments.Pxi.SystemModel
{
    using NationalInstruments.SystemModel;

    /// <summary>Base of the kinds of PXI modules.</summary>
    public abstract class PxiModuleKind : HardwareKind
    {
    }

    /// <summary>The PXIe peripheral slot connector.</summary>
    public sealed class PxiePeripheralConnectorCatalogItem
    {
    }

    /// <summary>Declares the slot connectors a module takes.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithModuleMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="WithModuleMetadataAttribute"/> class.</summary>
        public WithModuleMetadataAttribute(Type connectorItem, int count)
        {
        }
    }

    /// <summary>
    /// Builders of PXI roots.
    /// </summary>
    public static class PxiCatalogItemBuilderExtensions
    {
        /// <summary>Creates the root of a PXIe module.</summary>
        public static IProcess BuildPxieModule(this ICatalogItemBuilder builder, KindName kind, string displayName, string name)
        {
            return builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(kind, displayName, name);
        }
    }
}

namespace NationalInstruments.SoftFrontPanel.SystemModel
{
    /// <summary>
    /// The host's soft front panel symbols.
    /// </summary>
    public static class SoftFrontPanelSymbols
    {
        /// <summary>The soft front panels that open for an item.</summary>
        public static readonly DynamicPropertySymbol<IEnumerable<string>> SupportedSoftFrontPanels = DynamicPropertySymbol.CreateBuilder<IEnumerable<string>>("SupportedSoftFrontPanels", "urn:host:SoftFrontPanel").ToSymbol();
    }
}
