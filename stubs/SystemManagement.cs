// A stand-in for the host framework: discovery, required software, and the System API back end that
// stands in for the driver, reading the resources of an input file. The real host is not to be had
// here; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The host's discovery symbols.
    /// </summary>
    public static class DiscoverySymbols
    {
        /// <summary>The reset modes an item offers.</summary>
        public static readonly DynamicPropertySymbol<int> SupportedResetModes = DynamicPropertySymbol.CreateBuilder<int>("SupportedResetModes", "urn:host:Discovery").ToSymbol();

        /// <summary>The self-test modes an item offers.</summary>
        public static readonly DynamicPropertySymbol<int> SupportedSelfTestModes = DynamicPropertySymbol.CreateBuilder<int>("SupportedSelfTestModes", "urn:host:Discovery").ToSymbol();

        /// <summary>Whether an item can calibrate itself.</summary>
        public static readonly DynamicPropertySymbol<bool> SupportsSelfCalibration = DynamicPropertySymbol.CreateBuilder<bool>("SupportsSelfCalibration", "urn:host:Discovery").ToSymbol();
    }

    /// <summary>Whether the host can detect hardware by itself.</summary>
    public enum HardwareDetection
    {
        /// <summary>Not detectable.</summary>
        NotDetectable
    }

    /// <summary>Declares whether a catalog item's hardware is detectable.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithHardwareDetectionMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="WithHardwareDetectionMetadataAttribute"/> class.</summary>
        public WithHardwareDetectionMetadataAttribute(HardwareDetection detection)
        {
        }
    }

    /// <summary>Declares the vendor, model and bus identifiers of a catalog item's hardware.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithHardwareIdentifierMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="WithHardwareIdentifierMetadataAttribute"/> class.</summary>
        public WithHardwareIdentifierMetadataAttribute(string vendor, string model, int revision, int vendorId, int productId)
        {
        }
    }

    /// <summary>Platforms software or hardware runs on.</summary>
    [Flags]
    public enum PlatformSupportType
    {
        /// <summary>Windows 7, 32 bit.</summary>
        Windows7_32 = 1,

        /// <summary>Windows 7, 64 bit.</summary>
        Windows7_64 = 2,

        /// <summary>The host's own platform.</summary>
        Native = 4
    }

    /// <summary>Declares the platforms of a catalog item.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithPlatformSupportMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="WithPlatformSupportMetadataAttribute"/> class.</summary>
        public WithPlatformSupportMetadataAttribute(PlatformSupportType platforms)
        {
        }
    }

    /// <summary>Declares the port kind of a connector catalog item.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithConnectorMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="WithConnectorMetadataAttribute"/> class.</summary>
        public WithConnectorMetadataAttribute(Type portKind)
        {
        }
    }

    /// <summary>
    /// A driver package that hardware needs.
    /// </summary>
    public sealed class HardwareDriverPackageInfo
    {
        private HardwareDriverPackageInfo(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        /// <summary>Gets the package name.</summary>
        public string Name { get; }

        /// <summary>Gets the display name.</summary>
        public string DisplayName { get; }

        /// <summary>Gets whether the package is required.</summary>
        public bool IsRequired { get; private set; }

        /// <summary>Gets the oldest version that serves.</summary>
        public string MinimumRequiredVersion { get; private set; }

        /// <summary>Gets the platforms the package is for.</summary>
        public PlatformSupportType SupportedPlatforms { get; private set; }

        /// <summary>Starts a package.</summary>
        public static Builder CreateBuilder(string name, string displayName) => new Builder(new HardwareDriverPackageInfo(name, displayName));

        /// <summary>
        /// Builds a <see cref="HardwareDriverPackageInfo"/>.
        /// </summary>
        public sealed class Builder
        {
            private readonly HardwareDriverPackageInfo _package;

            internal Builder(HardwareDriverPackageInfo package)
            {
                _package = package;
            }

            /// <summary>Sets whether the package is required.</summary>
            public Builder AsRequired(bool required)
            {
                _package.IsRequired = required;
                return this;
            }

            /// <summary>Sets the oldest version that serves.</summary>
            public Builder WithMinimumRequiredVersion(string version)
            {
                _package.MinimumRequiredVersion = version;
                return this;
            }

            /// <summary>Sets the platforms.</summary>
            public Builder WithSupportedPlatforms(PlatformSupportType platforms)
            {
                _package.SupportedPlatforms = platforms;
                return this;
            }

            /// <summary>Gives the package.</summary>
            public HardwareDriverPackageInfo Build() => _package;
        }
    }

    /// <summary>
    /// Tells the software a kind of hardware needs.
    /// </summary>
    public abstract class RequiredSoftwareService
    {
        /// <summary>Gets the packages the item needs.</summary>
        public abstract IEnumerable<HardwareDriverPackageInfo> GetRequiredPackages(ISystemModelContent content);
    }

    /// <summary>
    /// Requires the same packages for every item.
    /// </summary>
    public class SimpleRequiredSoftwareService : RequiredSoftwareService
    {
        private readonly HardwareDriverPackageInfo[] _packages;

        /// <summary>Initializes a new instance of the <see cref="SimpleRequiredSoftwareService"/> class.</summary>
        public SimpleRequiredSoftwareService(IEnumerable<HardwareDriverPackageInfo> packages)
        {
            _packages = packages.ToArray();
        }

        /// <inheritdoc/>
        public override IEnumerable<HardwareDriverPackageInfo> GetRequiredPackages(ISystemModelContent content) => _packages;
    }

    /// <summary>
    /// A resource that discovery found.
    /// </summary>
    public interface IDiscoveryResource
    {
        /// <summary>Gets the resource name.</summary>
        string Name { get; }

        /// <summary>Gets the driver (expert) that reports the resource.</summary>
        string Expert { get; }
    }

    /// <summary>
    /// Turns the resources of a back end into items.
    /// </summary>
    public interface IDiscoveryCreationService<TBackEnd>
    {
        /// <summary>Gets the experts whose resources the service is offered.</summary>
        IEnumerable<string> SupportedTags { get; }

        /// <summary>Creates items for the resource through the context, or none.</summary>
        void CreateContentForResource(TBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext helper);
    }

    /// <summary>
    /// Creates items for discovered resources.
    /// </summary>
    public interface IDiscoveryCreationContext
    {
        /// <summary>Builds the catalog item into an item of the given name, tied to the resource.</summary>
        void CreateContentForResource(IDiscoveryResource resource, XName catalogItem, string name);
    }

    /// <summary>
    /// Copies resource values into items.
    /// </summary>
    public interface IDiscoveryModificationContext
    {
        /// <summary>Sets the symbol to converter(value) when the bag holds the tag; else leaves it.</summary>
        void UpdateSymbolFromBag<T>(IReadOnlyPropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<SysProperty, T> converter);
    }

    /// <summary>
    /// The host's modification context.
    /// </summary>
    public sealed class DiscoveryModificationContext : IDiscoveryModificationContext
    {
        /// <inheritdoc/>
        public void UpdateSymbolFromBag<T>(IReadOnlyPropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<SysProperty, T> converter)
        {
            if (bag.ContainsProperty(tag))
            {
                ((SystemModelContent)content).SetValue(symbol, converter(new SysProperty(bag[tag])));
            }
        }
    }

    /// <summary>
    /// Discovery helpers of the diagram.
    /// </summary>
    public static class DiagramDiscoveryUtilities
    {
        /// <summary>
        /// Gets the discovery item that matches the content; the stand-in draws no embedded views of
        /// a device, so that is the content itself.
        /// </summary>
        public static ISystemModelContent GetMatchingDiscoveryContentOrSelf(ISystemModelContent content) => content;
    }
}

namespace NationalInstruments.SystemApi
{
    /// <summary>The bus a device connects through.</summary>
    public enum AttrBusType
    {
        /// <summary>No bus.</summary>
        BUS_NO_BUS = 0,

        /// <summary>USB.</summary>
        BUS_USB = 1,

        /// <summary>TCP/IP.</summary>
        BUS_TCPIP = 2
    }

    /// <summary>The type of an attribute's value.</summary>
    public enum PropertyType
    {
        /// <summary>bool.</summary>
        Bool,

        /// <summary>int.</summary>
        Int32,

        /// <summary>uint.</summary>
        UInt32,

        /// <summary>string.</summary>
        String
    }

    /// <summary>Whether a device is present; any other value means present.</summary>
    public enum IsPresentStatus
    {
        /// <summary>Not present.</summary>
        NotPresent = 0
    }

    /// <summary>
    /// A driver attribute: its id and the type of its value. Two tags are equal when both are.
    /// </summary>
    public sealed record AttributeTag(int Id, PropertyType Type)
    {
        /// <summary>Whether the device is a product of the platform's maker.</summary>
        public static readonly AttributeTag IsProductNI = new AttributeTag(0x1001, PropertyType.Bool);

        /// <summary>Whether the device is present (<see cref="SystemApi.IsPresentStatus"/>).</summary>
        public static readonly AttributeTag IsPresentStatus = new AttributeTag(0x1002, PropertyType.Int32);

        /// <summary>The bus the device connects through (<see cref="AttrBusType"/>).</summary>
        public static readonly AttributeTag ConnectsToBusType = new AttributeTag(0x1003, PropertyType.Int32);

        /// <summary>Whether the item is a device.</summary>
        public static readonly AttributeTag ItemIsDevice = new AttributeTag(0x1004, PropertyType.Bool);

        /// <summary>The driver's name of the item.</summary>
        public static readonly AttributeTag DriverItemName0 = new AttributeTag(0x1005, PropertyType.String);

        /// <summary>The primary hostname.</summary>
        public static readonly AttributeTag TcpPrimaryHostname = new AttributeTag(0x1006, PropertyType.String);

        /// <summary>The first IP address, as text.</summary>
        public static readonly AttributeTag TcpAddrIP0 = new AttributeTag(0x1007, PropertyType.String);

        /// <summary>The PCI/PXI bus number.</summary>
        public static readonly AttributeTag PciPxiBus = new AttributeTag(0x1008, PropertyType.UInt32);

        /// <summary>The PCI/PXI device number.</summary>
        public static readonly AttributeTag PciPxiDevice = new AttributeTag(0x1009, PropertyType.UInt32);
    }

    /// <summary>
    /// The attributes of a resource.
    /// </summary>
    public interface IReadOnlyPropertyBag
    {
        /// <summary>Gets whether the bag holds the tag.</summary>
        bool ContainsProperty(AttributeTag tag);

        /// <summary>Gets the boxed value of the tag.</summary>
        object this[AttributeTag tag] { get; }
    }

    /// <summary>
    /// A writable bag of attributes.
    /// </summary>
    public sealed class PropertyBag : IReadOnlyPropertyBag
    {
        private readonly Dictionary<AttributeTag, object> _values = new Dictionary<AttributeTag, object>();

        /// <inheritdoc/>
        public bool ContainsProperty(AttributeTag tag) => _values.ContainsKey(tag);

        /// <summary>Gets or sets the boxed value of the tag.</summary>
        public object this[AttributeTag tag]
        {
            get => _values[tag];
            set => _values[tag] = value;
        }
    }

    /// <summary>
    /// A value from a bag, unboxed by an explicit conversion.
    /// </summary>
    public readonly struct SysProperty
    {
        private readonly object _value;

        /// <summary>Initializes a new instance of the <see cref="SysProperty"/> struct.</summary>
        public SysProperty(object value)
        {
            _value = value;
        }

        /// <summary>Unboxes a string.</summary>
        public static explicit operator string(SysProperty property) => (string)property._value;

        /// <summary>Unboxes a uint.</summary>
        public static explicit operator uint(SysProperty property) => (uint)property._value;
    }
}

namespace NationalInstruments.SystemApi.SystemManagement
{
    using NationalInstruments.SystemManagement;

    /// <summary>
    /// The driver's side of discovery.
    /// </summary>
    public interface ISystemApiBackEnd
    {
        /// <summary>Gets the attributes of the resource.</summary>
        IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource);
    }

    /// <summary>
    /// A resource of the input file.
    /// </summary>
    public sealed class SystemApiResource : IDiscoveryResource
    {
        /// <inheritdoc/>
        public string Name { get; init; }

        /// <inheritdoc/>
        public string Expert { get; init; }

        /// <summary>Gets the catalog item the user placed for the resource; null when none.</summary>
        public string Place { get; init; }

        /// <summary>Gets the attributes.</summary>
        public PropertyBag Bag { get; } = new PropertyBag();
    }

    /// <summary>
    /// The System API back end, standing in for the driver: its resources are the
    /// <c>Resource</c> elements of an input file.
    /// </summary>
    public sealed class SystemApiBackEnd : ISystemApiBackEnd
    {
        private SystemApiBackEnd(List<SystemApiResource> resources)
        {
            Resources = resources;
        }

        /// <summary>Gets the resources, in file order.</summary>
        public IReadOnlyList<SystemApiResource> Resources { get; }

        /// <summary>
        /// Reads the resources: each <c>Property</c> names a well-known tag by its field name
        /// (<c>Tag</c>) or a custom one by hex <c>Id</c> and <c>Type</c>, and its <c>Value</c> is
        /// parsed by the tag's type (ints may be written in hex with 0x).
        /// </summary>
        public static SystemApiBackEnd Load(XDocument document)
        {
            var resources = new List<SystemApiResource>();
            foreach (var element in document.Root.Elements("Resource"))
            {
                var resource = new SystemApiResource
                {
                    Name = (string)element.Attribute("Name"),
                    Expert = (string)element.Attribute("Expert"),
                    Place = (string)element.Attribute("Place")
                };
                foreach (var property in element.Elements("Property"))
                {
                    var tagName = (string)property.Attribute("Tag");
                    var tag = tagName != null
                        ? (AttributeTag)typeof(AttributeTag).GetField(tagName).GetValue(null)
                        : new AttributeTag(Convert.ToInt32((string)property.Attribute("Id"), 16), Enum.Parse<PropertyType>((string)property.Attribute("Type")));
                    resource.Bag[tag] = ParseValue(tag.Type, (string)property.Attribute("Value"));
                }

                resources.Add(resource);
            }

            return new SystemApiBackEnd(resources);
        }

        /// <inheritdoc/>
        public IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource) => ((SystemApiResource)resource).Bag;

        private static object ParseValue(PropertyType type, string text)
        {
            switch (type)
            {
                case PropertyType.Bool:
                    return bool.Parse(text);
                case PropertyType.Int32:
                    return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(text, 16) : int.Parse(text, CultureInfo.InvariantCulture);
                case PropertyType.UInt32:
                    return uint.Parse(text, CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }
    }

    /// <summary>How a resource change is made.</summary>
    public enum ResourceChangeMode
    {
        /// <summary>An item is mapped to a resource that exists on the target.</summary>
        MapExistingResourceInDefinitiveTargetContext,

        /// <summary>A resource is created on the target for an item.</summary>
        CreateResourceInDefinitiveTargetContext
    }

    /// <summary>Describes a change of an item to be written to its resource.</summary>
    public sealed class ResourceChangeDescriptor
    {
    }

    /// <summary>The context of a change written to a resource.</summary>
    public interface IResourceChangeContext
    {
    }

    /// <summary>
    /// Keeps items and their System API resources in step.
    /// </summary>
    public abstract class SystemApiResourceChangeService
    {
        /// <summary>Copies the resource's attributes into the item.</summary>
        public void UpdateContent(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext helper)
        {
            UpdateContentFromBag(backEnd, content, bag, helper);
        }

        /// <summary>Gets whether the service accepts the change mode for deployment.</summary>
        public bool SupportsChangeMode(ResourceChangeMode mode) => SupportsChangeModeForDeployment(mode);

        /// <summary>Copies the resource's attributes into the item.</summary>
        protected abstract void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext helper);

        /// <summary>Writes a change of the item to the resource's attributes.</summary>
        protected abstract void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext helper);

        /// <summary>Gets whether the service accepts the change mode for deployment.</summary>
        protected abstract bool SupportsChangeModeForDeployment(ResourceChangeMode mode);
    }

    /// <summary>
    /// Registration of resource change services.
    /// </summary>
    public static class SystemApiKindServiceUtilities
    {
        /// <summary>Registers the service as the kind's resource change service.</summary>
        public static void RegisterSystemApiResourceChangeService<TKind>(IProcessServiceBuilderHelper helper, SystemApiResourceChangeService service)
        {
            helper.RegisterService<SystemApiResourceChangeService, TKind>(service);
        }
    }
}
