// A stand-in for the host framework: the system model (kinds, symbols, items), the catalog and its
// builder, the service registry and persistence. The real host is not to be had here; see README.md.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The name of a kind of hardware or connector; two names are equal when both parts are.
    /// </summary>
    public sealed record KindName(string LocalName, string Namespace)
    {
        /// <summary>
        /// Gets the name of a kind.
        /// </summary>
        public static KindName Get(string localName, string ns) => new KindName(localName, ns);

        /// <inheritdoc/>
        public override string ToString() => LocalName;
    }

    /// <summary>
    /// Exports a kind to the host.
    /// </summary>
    public sealed class ExportKindAttribute : ExportAttribute
    {
        /// <summary>
        /// The contract kinds are exported under.
        /// </summary>
        public const string Contract = "NationalInstruments.SourceModel.Kind";

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportKindAttribute"/> class.
        /// </summary>
        public ExportKindAttribute(Type kindType)
            : base(Contract, typeof(object))
        {
        }
    }

    /// <summary>
    /// An element of the system model: a piece of hardware or a connector.
    /// </summary>
    public interface IProcess
    {
    }

    /// <summary>
    /// Read access to the values of a system model element.
    /// </summary>
    public interface ISystemModelContent
    {
        /// <summary>
        /// Gets the stored value of the symbol; false when none is stored or it is not a T.
        /// </summary>
        bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value);
    }

    /// <summary>
    /// The one element class of the stand-in: a root item or one of its connectors.
    /// </summary>
    public sealed class SystemModelContent : IProcess, ISystemModelContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelContent"/> class.
        /// </summary>
        public SystemModelContent(KindName kind, string displayName, string name)
        {
            Kind = kind;
            DisplayName = displayName;
            Name = name;
        }

        /// <summary>Gets the kind (the port kind of a connector).</summary>
        public KindName Kind { get; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the catalog item the element was built from.</summary>
        public XName CatalogItem { get; set; }

        /// <summary>Gets or sets the discovered resource the element is tied to.</summary>
        public IDiscoveryResource Resource { get; set; }

        /// <summary>Gets the stored values, in the order they were first set.</summary>
        public Dictionary<DynamicPropertySymbol, object> Values { get; } = new Dictionary<DynamicPropertySymbol, object>();

        /// <summary>Gets the connectors.</summary>
        public List<SystemModelContent> Connectors { get; } = new List<SystemModelContent>();

        /// <summary>Gets or sets whether a connector must be connected.</summary>
        public bool Required { get; set; }

        /// <summary>Gets or sets a connector's direction; null where none is set.</summary>
        public ConnectorDirection? Direction { get; set; }

        /// <summary>
        /// Stores a value; null removes the value, so the element has none.
        /// </summary>
        public void SetValue(DynamicPropertySymbol symbol, object value)
        {
            if (value is null)
            {
                Values.Remove(symbol);
            }
            else
            {
                Values[symbol] = value;
            }
        }

        /// <inheritdoc/>
        public bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            if (Values.TryGetValue(symbol, out var stored) && stored is T typed)
            {
                value = typed;
                return true;
            }

            value = default;
            return false;
        }
    }

    /// <summary>
    /// A named property of system model elements.
    /// </summary>
    public abstract class DynamicPropertySymbol
    {
        /// <summary>Gets the name.</summary>
        public XName Name { get; protected init; }

        /// <summary>Gets the serializer; null when the value is not saved.</summary>
        public PropertySerializer Serializer { get; protected init; }

        /// <summary>
        /// Starts a symbol of the given name in the given namespace.
        /// </summary>
        public static Builder<T> CreateBuilder<T>(string name, XNamespace ns) => new Builder<T>(ns + name);

        /// <summary>
        /// Builds a <see cref="DynamicPropertySymbol{T}"/>.
        /// </summary>
        public sealed class Builder<T>
        {
            private readonly XName _name;
            private T _defaultValue;
            private PropertySerializer _serializer;

            internal Builder(XName name)
            {
                _name = name;
            }

            /// <summary>Sets the default value.</summary>
            public Builder<T> WithDefaultValue(T value)
            {
                _defaultValue = value;
                return this;
            }

            /// <summary>Sets the serializer that saves and loads the value.</summary>
            public Builder<T> WithSerializer(PropertySerializer serializer)
            {
                _serializer = serializer;
                return this;
            }

            /// <summary>Makes the symbol.</summary>
            public DynamicPropertySymbol<T> ToSymbol() => new DynamicPropertySymbol<T>(_name, _defaultValue, _serializer);
        }
    }

    /// <summary>
    /// A named property whose values are of type T.
    /// </summary>
    public sealed class DynamicPropertySymbol<T> : DynamicPropertySymbol
    {
        internal DynamicPropertySymbol(XName name, T defaultValue, PropertySerializer serializer)
        {
            Name = name;
            DefaultValue = defaultValue;
            Serializer = serializer;
        }

        /// <summary>Gets the default value.</summary>
        public T DefaultValue { get; }
    }

    /// <summary>
    /// A catalog item that builds an element.
    /// </summary>
    public interface ICatalogItemExport
    {
        /// <summary>
        /// Builds the element through the builder.
        /// </summary>
        void Build(ICatalogItemBuilder builder);
    }

    /// <summary>
    /// A catalog item that builds an element of kind T.
    /// </summary>
    public interface ICatalogItemExport<T> : ICatalogItemExport
    {
    }

    /// <summary>
    /// Who may see a catalog item.
    /// </summary>
    public enum CatalogAccessModifier
    {
        /// <summary>Everyone, the palette included.</summary>
        Public,

        /// <summary>Only the system, for items built by other items.</summary>
        System
    }

    /// <summary>
    /// Exports a catalog item to the host.
    /// </summary>
    public sealed class ExportItemToCatalogAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportItemToCatalogAttribute"/> class.
        /// </summary>
        public ExportItemToCatalogAttribute(Type itemType)
            : base(typeof(ICatalogItemExport))
        {
        }

        /// <summary>Gets or sets who may see the item.</summary>
        public CatalogAccessModifier AccessModifier { get; set; }
    }

    /// <summary>
    /// What a catalog item builds through.
    /// </summary>
    public interface ICatalogItemBuilder
    {
        /// <summary>Gets a high-level helper of the given type.</summary>
        T GetHighLevelHelper<T>();

        /// <summary>Stores a value on an element.</summary>
        void SetValue<T>(IProcess process, DynamicPropertySymbol<T> symbol, T value);
    }

    /// <summary>
    /// Builds catalog items into elements: the builder and every high-level helper in one.
    /// </summary>
    public sealed class CatalogItemBuilder : ICatalogItemBuilder, IModuleHighLevelHelper, IDeviceHighLevelHelper, IConnectorHighLevelHelper
    {
        private readonly IReadOnlyDictionary<XName, ICatalogItemExport> _catalog;
        private SystemModelContent _root;

        private CatalogItemBuilder(IReadOnlyDictionary<XName, ICatalogItemExport> catalog)
        {
            _catalog = catalog;
        }

        /// <summary>
        /// Builds the named catalog item of the catalog into a new element.
        /// </summary>
        public static SystemModelContent Build(IReadOnlyDictionary<XName, ICatalogItemExport> catalog, XName catalogItem)
        {
            var builder = new CatalogItemBuilder(catalog);
            catalog[catalogItem].Build(builder);
            builder._root.CatalogItem = catalogItem;
            return builder._root;
        }

        /// <inheritdoc/>
        public T GetHighLevelHelper<T>() => (T)(object)this;

        /// <inheritdoc/>
        public void SetValue<T>(IProcess process, DynamicPropertySymbol<T> symbol, T value) => ((SystemModelContent)process).SetValue(symbol, value);

        /// <inheritdoc/>
        public IProcess CreateRoot(KindName kind, string displayName, string name) => _root = new SystemModelContent(kind, displayName, name);

        /// <inheritdoc/>
        public IProcess CreateRoot(KindName kind, string displayName, string name, string modelName, int slotWidth) => CreateRoot(kind, displayName, name);

        /// <inheritdoc/>
        public IProcess CreateRoot(KindName portKind, string name) => CreateRoot(portKind, name, name);

        /// <inheritdoc/>
        public void AddConnector(IProcess owner, IProcess connector)
        {
            var parent = (SystemModelContent)owner;
            var child = (SystemModelContent)connector;
            // The index counts the owner's connectors built from the same catalog item, so a
            // second Camera Link connector would be "Camera Link connector 1".
            int index = parent.Connectors.Count(c => c.CatalogItem == child.CatalogItem);
            child.DisplayName = string.Format(CultureInfo.CurrentCulture, child.DisplayName, index);
            parent.Connectors.Add(child);
        }

        /// <inheritdoc/>
        public void AddModuleConnector(IProcess module, NationalInstruments.Desktop.SystemModel.DesktopSlotConnectorInfo slot)
        {
            ((SystemModelContent)module).Connectors.Add(new SystemModelContent(slot.PortKind, slot.DisplayName, slot.PortKind.LocalName));
        }

        /// <inheritdoc/>
        public IProcess CreateInstance(XName catalogItem, string displayName, string name)
        {
            var connector = Build(_catalog, catalogItem);
            connector.DisplayName = displayName;
            connector.Name = name;
            return connector;
        }

        /// <inheritdoc/>
        public void SetRequired(IProcess connector, bool required) => ((SystemModelContent)connector).Required = required;

        /// <inheritdoc/>
        public void SetConnectorDirection(IProcess connector, ConnectorDirection direction) => ((SystemModelContent)connector).Direction = direction;
    }

    /// <summary>
    /// Registers the process services of a namespace.
    /// </summary>
    public interface IProcessServiceBuilder
    {
        /// <summary>Registers the services through the helper.</summary>
        void Build(IProcessServiceBuilderHelper helper);
    }

    /// <summary>
    /// Exports a process service builder for a namespace.
    /// </summary>
    public sealed class ProcessServiceBuilderAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessServiceBuilderAttribute"/> class.
        /// </summary>
        public ProcessServiceBuilderAttribute(string ns)
            : base(typeof(IProcessServiceBuilder))
        {
        }
    }

    /// <summary>
    /// Takes the services a builder registers.
    /// </summary>
    public interface IProcessServiceBuilderHelper
    {
        /// <summary>Registers a service of type TService for the kind TKind.</summary>
        void RegisterService<TService, TKind>(TService service);
    }

    /// <summary>
    /// Keeps, per service type and kind type, the registered services in registration order.
    /// </summary>
    public sealed class ProcessServiceRegistry : IProcessServiceBuilderHelper
    {
        private readonly Dictionary<(Type Service, Type Kind), List<object>> _services = new Dictionary<(Type, Type), List<object>>();

        /// <summary>Gets how many services were registered.</summary>
        public int Count => _services.Values.Sum(list => list.Count);

        /// <inheritdoc/>
        public void RegisterService<TService, TKind>(TService service)
        {
            var key = (typeof(TService), typeof(TKind));
            if (!_services.TryGetValue(key, out var list))
            {
                _services[key] = list = new List<object>();
            }

            list.Add(service);
        }

        /// <summary>
        /// Gets the services of type TService registered for the kind, in registration order.
        /// </summary>
        public IEnumerable<TService> GetServices<TService>(Type kind)
        {
            return kind != null && _services.TryGetValue((typeof(TService), kind), out var list) ? list.Cast<TService>() : Enumerable.Empty<TService>();
        }
    }
}

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Exports a class of symbols for a namespace.
    /// </summary>
    public sealed class ExportSymbolsAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportSymbolsAttribute"/> class.
        /// </summary>
        public ExportSymbolsAttribute(string ns)
            : base(typeof(SymbolsExport))
        {
        }
    }

    /// <summary>
    /// Base of a class whose static fields are symbols.
    /// </summary>
    public abstract class SymbolsExport
    {
    }

    /// <summary>
    /// Writes a value to text and reads it back.
    /// </summary>
    public sealed class PropertySerializer
    {
        private readonly Func<object, string> _write;
        private readonly Func<string, object> _read;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySerializer"/> class.
        /// </summary>
        public PropertySerializer(Func<object, string> write, Func<string, object> read)
        {
            _write = write;
            _read = read;
        }

        /// <summary>Writes the value.</summary>
        public string Write(object value) => _write(value);

        /// <summary>Reads a value.</summary>
        public object Read(string text) => _read(text);
    }

    /// <summary>
    /// The standard serializers.
    /// </summary>
    public static class PropertySerializers
    {
        /// <summary>Serializes a uint as invariant digits.</summary>
        public static readonly PropertySerializer UnsignedIntegerSerializer = new PropertySerializer(
            value => ((uint)value).ToString(CultureInfo.InvariantCulture),
            text => uint.Parse(text, CultureInfo.InvariantCulture));

        /// <summary>Serializes a string as itself.</summary>
        public static readonly PropertySerializer StringSerializer = new PropertySerializer(value => (string)value, text => text);
    }

    /// <summary>
    /// A namespace of saved documents, with the versions of it that can be read.
    /// </summary>
    public abstract class NamespaceSchema
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceSchema"/> class for the assembly
        /// that declares the namespace.
        /// </summary>
        protected NamespaceSchema(Assembly assembly)
        {
        }

        /// <summary>Gets or sets the version written.</summary>
        public SchemaVersion Version { get; set; }

        /// <summary>Gets or sets the oldest version that can be read.</summary>
        public SchemaVersion OldestCompatibleVersion { get; set; }

        /// <summary>Gets the name of the feature set.</summary>
        public abstract string FeatureSetName { get; }

        /// <summary>Gets the namespace.</summary>
        public abstract string NamespaceName { get; }
    }

    /// <summary>
    /// Exports a namespace schema.
    /// </summary>
    public sealed class ParsableNamespaceSchemaAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParsableNamespaceSchemaAttribute"/> class.
        /// </summary>
        public ParsableNamespaceSchemaAttribute(string ns, string version)
            : base(typeof(NamespaceSchema))
        {
        }
    }
}
