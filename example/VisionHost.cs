/*
 * Composes the vision plug-in assembly through MEF, leaving out parts whose required feature
 * toggle is off. It indexes catalog items and kinds by each type's public static Name field and
 * has every service builder register into one shared registry. Run (discovery), Load and the
 * discovery callback append to Items; Describe, Pane and Save then read those items, finding
 * services through each item's kind. The enabled toggles live in a static set that every host
 * shares, so the constructor must run before anything else, and constructing another host resets
 * the toggles for all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace ExampleHost
{
    /// <summary>
    /// The host's part: composes the plug-in through MEF and runs its jobs (palette, placing,
    /// discovery, resource changes, item details and panes, save and load).
    /// </summary>
    public sealed class VisionHost : IDiscoveryCreationContext
    {
        /// <summary>
        /// Parts without this metadata key are always composed; with it, the part is composed only
        /// when the named toggle is in EnabledToggles.
        /// </summary>
        private const string RequiredToggleKey = "RequiredFeatureToggle";

        /// <summary>
        /// The host's own identity row, showing the item's name.
        /// </summary>
        private static readonly ICommandEx NameCommand = new ShellSelectionRelayCommand(null, (parameter, selection, host, site) =>
        {
            // Pane passes a selection holding just the item, so the row shows that item's own
            // name.
            TextCommandParameter.SetText(parameter, ((SystemModelContent)selection.GetFirstSelectedSystemModelContent()).Name);
            return true;
        })
        { LabelTitle = "Name" };

        /// <summary>
        /// Keyed by each catalog item type's static Name field; Build, Run and Load resolve catalog
        /// items through it.
        /// </summary>
        private readonly CompositionContainer _container;
        private readonly Dictionary<XName, ICatalogItemExport> _catalog;
        /// <summary>
        /// Maps each kind's static Name to the kind's type, which ServicesFor uses to find an
        /// item's services.
        /// </summary>
        private readonly Dictionary<KindName, Type> _kinds;

        /// <summary>
        /// Composes the plug-in with the named feature toggles on.
        /// </summary>
        public VisionHost(IEnumerable<string> enabledToggles)
        {
            // The set is static and shared, so clearing it here replaces the toggles for every
            // FeatureToggleValueCache, including those the plug-in reads.
            FeatureToggleValueCache.EnabledToggles.Clear();
            FeatureToggleValueCache.EnabledToggles.UnionWith(enabledToggles);
            var plugin = new AssemblyCatalog(Assembly.Load(new AssemblyName("NationalInstruments.Vision.SystemDesign.Plugin")));

            // A part whose RequiredFeatureToggle names a toggle that is off is left out.
            bool IsOn(ComposablePartDefinition part) =>
                !part.Metadata.TryGetValue(RequiredToggleKey, out var toggle) || FeatureToggleValueCache.EnabledToggles.Contains((string)toggle);
            var catalogItemContract = AttributedModelServices.GetContractName(typeof(ICatalogItemExport));
            // Lazy; it is enumerated only below when no catalog item was composed, naming the
            // toggles of the left-out parts that would have exported catalog items.
            var missing = plugin
                .Where(part => !IsOn(part) && part.ExportDefinitions.Any(export => export.ContractName == catalogItemContract))
                .Select(part => (string)part.Metadata[RequiredToggleKey]);
            // The filtered catalog hides left-out parts completely, so none of their exports can
            // be found through the container.
            _container = new CompositionContainer(plugin.Filter(IsOn));

            // One provider class can carry several ExposeFeatureToggle attributes, each giving one
            // entry.
            Toggles = _container.GetExportedValues<object>(ExportFeatureTogglesAttribute.Contract)
                .SelectMany(provider => provider.GetType().GetCustomAttributes<ExposeFeatureToggleAttribute>()).ToList();
            var items = _container.GetExportedValues<ICatalogItemExport>().ToList();
            CatalogItemCount = items.Count;
            // Set only when no catalog item composed; if some were composed, it stays null even
            // though other parts may still be left out.
            MissingToggle = items.Count == 0 ? missing.FirstOrDefault() : null;
            // The Ethernet connector item comes from the host rather than the plug-in, so
            // CatalogItemCount excludes it. ToDictionary throws if two items share a Name.
            _catalog = items.Append(new EthernetConnectorCatalogItem()).ToDictionary(item => (XName)StaticName(item.GetType()));
            _kinds = _container.GetExportedValues<object>(ExportKindAttribute.Contract).ToDictionary(kind => (KindName)StaticName(kind.GetType()), kind => kind.GetType());
            var builders = _container.GetExportedValues<IProcessServiceBuilder>().ToList();
            // Every builder writes into the same Services registry, in the order the container
            // returns them.
            builders.ForEach(builder => builder.Build(Services));
            ServiceBuilderCount = builders.Count;
        }

        /// <summary>Gets the toggles the exported providers expose.</summary>
        public IReadOnlyList<ExposeFeatureToggleAttribute> Toggles { get; }

        /// <summary>Gets the toggle the vision hardware needs, where no catalog item was composed; else null.</summary>
        public string MissingToggle { get; }

        /// <summary>Gets how many catalog items were composed.</summary>
        public int CatalogItemCount { get; }

        /// <summary>Gets how many kinds were composed.</summary>
        public int KindCount => _kinds.Count;

        /// <summary>Gets how many service builders ran.</summary>
        public int ServiceBuilderCount { get; }

        /// <summary>Gets the services the builders registered.</summary>
        public ProcessServiceRegistry Services { get; } = new ProcessServiceRegistry();

        /// <summary>Gets the items placed, discovered or loaded.</summary>
        public List<SystemModelContent> Items { get; } = new List<SystemModelContent>();

        /// <summary>
        /// Gets each toggle with its state.
        /// </summary>
        public IEnumerable<string> ToggleLines()
        {
            // The on/off state is read from EnabledToggles at the time of enumeration.
            return Toggles.Select(t => $"  {t.Category}: {t.Description} ({t.ToggleName}, {t.Readiness}) " +
                (FeatureToggleValueCache.EnabledToggles.Contains(t.ToggleName) ? "on" : "off"));
        }

        /// <summary>
        /// Gets the palette: each category, then its entries by weight and display name.
        /// </summary>
        public IEnumerable<string> Palette()
        {
            // Re-queries the container on every call. The category is the category type's simple
            // Name; entries in NotInPaletteCategory are dropped.
            var entries = _container.GetExportedValues<object>(AddMetadataToCatalogAttribute.Contract)
                .Select(addendum => (Type: addendum.GetType(), Info: addendum.GetType().GetCustomAttribute<WithPaletteDisplayInfoMetadataAttribute>()))
                .Where(entry => entry.Info.ParentCategory != typeof(NotInPaletteCategory))
                .Select(entry => (Category: entry.Info.ParentCategory.Name, entry.Info.Weight, Name: LookUpString(entry.Type.Assembly, entry.Info.DisplayNameKey)));
            foreach (var category in entries.GroupBy(entry => entry.Category).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                yield return category.Key;
                // Lower weight first; on equal weight the display names are compared ordinally, so
                // with weights 2, 1 and 1 the two weight-1 entries come first, sorted by name.
                foreach (var entry in category.OrderBy(entry => entry.Weight).ThenBy(entry => entry.Name, StringComparer.Ordinal))
                {
                    // Invariant culture keeps 1.5 printing as "1.5" whatever the machine's locale.
                    yield return $"  {entry.Weight.ToString(CultureInfo.InvariantCulture)} {entry.Name}";
                }
            }
        }

        /// <summary>
        /// Builds the catalog item into a new item.
        /// </summary>
        public SystemModelContent Build(XName catalogItem) => CatalogItemBuilder.Build(_catalog, catalogItem);

        /// <summary>
        /// Places the items the resources ask for, offers every resource to discovery, then copies
        /// each tied item's resource attributes into it.
        /// </summary>
        public void Run(SystemApiBackEnd backEnd)
        {
            var discovery = _container.GetExportedValues<IDiscoveryCreationService<ISystemApiBackEnd>>().ToList();
            foreach (var resource in backEnd.Resources)
            {
                // Place is matched against catalog item local names; Single throws unless exactly
                // one name matches.
                if (resource.Place != null)
                {
                    var item = Build(_catalog.Keys.Single(name => name.LocalName == resource.Place));
                    // The resource is attached only if the kind's first resource change service
                    // can map an existing resource; otherwise the item is kept without one and the
                    // update pass below skips it.
                    var service = ServicesFor<SystemApiResourceChangeService>(item).FirstOrDefault();
                    if (service != null && service.SupportsChangeMode(ResourceChangeMode.MapExistingResourceInDefinitiveTargetContext))
                    {
                        item.Resource = resource;
                    }

                    Items.Add(item);
                }

                // Every resource, placed or not, is offered to each discovery service whose
                // SupportedTags contain its Expert; those services call back into
                // CreateContentForResource, which adds more items.
                foreach (var service in discovery.Where(service => service.SupportedTags.Contains(resource.Expert)))
                {
                    service.CreateContentForResource(backEnd, resource, this);
                }
            }

            // Runs only after all resources have been handled, so discovered items are updated
            // too, as are tied items left by earlier Run or Load calls, since Items only grows.
            foreach (var item in Items.Where(item => item.Resource != null))
            {
                ServicesFor<SystemApiResourceChangeService>(item).FirstOrDefault()?
                    .UpdateContent(backEnd, item, backEnd.GetBagForResource(item.Resource), new DiscoveryModificationContext());
            }
        }

        /// <inheritdoc/>
        void IDiscoveryCreationContext.CreateContentForResource(IDiscoveryResource resource, XName catalogItem, string name)
        {
            // The callback discovery services reach through the context passed as this; the item
            // gets the given name and resource.
            var item = Build(catalogItem);
            item.Name = name;
            item.Resource = resource;
            Items.Add(item);
        }

        /// <summary>
        /// Describes an item: values, connectors, name display, required software and pane.
        /// </summary>
        public IEnumerable<string> Describe(SystemModelContent item)
        {
            yield return $"{item.Name} \"{item.DisplayName}\" kind {item.Kind} catalog item {item.CatalogItem.LocalName}";
            foreach (var value in item.Values)
            {
                // String lists are joined with commas; other values go through invariant
                // Convert.ToString, so a null prints as empty.
                var text = value.Value is IEnumerable<string> list ? string.Join(", ", list) : Convert.ToString(value.Value, CultureInfo.InvariantCulture);
                yield return $"  {value.Key.Name.LocalName} = {text}";
            }

            foreach (var c in item.Connectors)
            {
                // A connector counts as selectable when a SelectablePortContentService is
                // registered for its kind.
                yield return $"  connector {c.Name} \"{c.DisplayName}\" port {c.Kind} direction {c.Direction?.ToString() ?? "none"} " +
                    $"required {c.Required} selectable {ServicesFor<SelectablePortContentService>(c).Any()}";
            }

            // Kinds without their own service fall back to the base one, which reports the Default
            // display type.
            var alias = ServicesFor<HardwareAliasDisplayService>(item).FirstOrDefault() ?? new HardwareAliasDisplayService();
            yield return $"  hardware name display {alias.GetHardwareAliasDisplaySettings(item).DisplayType}";
            // Packages from all of the kind's services are combined; the "none" line appears only
            // when that list is empty.
            var packages = ServicesFor<RequiredSoftwareService>(item).SelectMany(service => service.GetRequiredPackages(item)).ToList();
            if (packages.Count == 0)
            {
                yield return "  required software none";
            }

            foreach (var p in packages)
            {
                yield return $"  required software {p.Name} \"{p.DisplayName}\" {p.MinimumRequiredVersion} or later, required {p.IsRequired}, platforms {p.SupportedPlatforms}";
            }

            yield return "  configuration pane";
            foreach (var line in Pane(item))
            {
                yield return "    " + line;
            }
        }

        /// <summary>
        /// Gets the item's configuration pane: each group's label, then its rows by weight as
        /// "label: text".
        /// </summary>
        public IEnumerable<string> Pane(SystemModelContent item)
        {
            var context = new ConfigurationPaneContext();
            // Disposing the scope closes the identity group again, so the name row always leads
            // the pane in its own group.
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                context.Add(NameCommand, new StaticTextFactory { CreateLabel = true });
            }

            // Opened and closed at once so the documentation group holds second place; services
            // can reopen it with AddGroup, which finds the existing group.
            context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, CategoryLayoutFactory.ForConfigurationPane).Dispose();
            foreach (var service in ServicesFor<CommandContentService>(item))
            {
                // Services may add groups and rows or remove them, including the two added above.
                service.CreateConfigurationPaneCommandContent(context, item);
            }

            foreach (var group in context.Groups)
            {
                yield return group.Group.LabelTitle;
                // OrderBy is stable, so rows of equal weight keep insertion order; NameCommand has
                // weight 0.
                foreach (var command in group.Commands.OrderBy(command => command.Weight))
                {
                    // A fresh parameter for each row; if the update sets no text, the row prints
                    // as "label: " with nothing after it.
                    var parameter = new TextCommandParameter();
                    command.UpdateState(parameter, new[] { new ViewModel(item) });
                    yield return $"  {command.LabelTitle}: {parameter.Text}";
                }
            }
        }

        /// <summary>
        /// Writes the system document: each schema's namespace and version, and each item's catalog
        /// item, name and serializable values.
        /// </summary>
        public XDocument Save()
        {
            // The CatalogItem attribute holds the XName's string form, which XName.Get in Load
            // parses back; values whose symbol has no serializer are not written.
            return new XDocument(new XElement(
                "SystemDocument",
                _container.GetExportedValues<NamespaceSchema>().Select(schema =>
                    new XElement("Namespace", new XAttribute("Name", schema.NamespaceName), new XAttribute("Version", schema.Version))),
                Items.Select(item => new XElement(
                    "Item",
                    new XAttribute("CatalogItem", item.CatalogItem),
                    new XAttribute("Name", item.Name),
                    item.Values.Where(value => value.Key.Serializer != null).Select(value =>
                        new XElement("Value", new XAttribute("Symbol", value.Key.Name), value.Key.Serializer.Write(value.Value)))))));
        }

        /// <summary>
        /// Reads a system document back into items; refuses one whose namespace version the schema
        /// does not accept.
        /// </summary>
        /// <exception cref="InvalidDataException">The document's version is not accepted.</exception>
        public void Load(XDocument document)
        {
            var schemas = _container.GetExportedValues<NamespaceSchema>().ToList();
            // All namespaces are checked before any item is built, so a rejected document adds
            // nothing to Items. Namespaces no exported schema claims are ignored.
            foreach (var ns in document.Root.Elements("Namespace"))
            {
                var schema = schemas.FirstOrDefault(s => s.NamespaceName == (string)ns.Attribute("Name"));
                var version = ((string)ns.Attribute("Version")).Parse();
                // Versions compare part by part, with the phase ranked d<a<b<f. With a schema
                // accepting 5.0.0f0 to 5.1.0f0, 5.1.0b3 passes (b ranks below f), but 5.2.0d1 is
                // refused because its minor number 2 exceeds 1.
                if (schema != null && (version.CompareTo(schema.OldestCompatibleVersion) < 0 || version.CompareTo(schema.Version) > 0))
                {
                    throw new InvalidDataException($"The document's namespace {schema.NamespaceName} is at version {version}; " +
                        $"this plug-in reads versions {schema.OldestCompatibleVersion} to {schema.Version}.");
                }
            }

            // Symbols are looked up by name among the static fields of the exported symbol classes
            // and of the host's own.
            var symbols = _container.GetExportedValues<SymbolsExport>().Select(export => export.GetType())
                .Append(typeof(NetworkConfigurationSymbols))
                .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Select(field => field.GetValue(null)).OfType<DynamicPropertySymbol>()
                .ToDictionary(symbol => symbol.Name);
            // ToDictionary throws if two symbols share a name.
            foreach (var element in document.Root.Elements("Item"))
            {
                var item = Build(XName.Get((string)element.Attribute("CatalogItem")));
                item.Name = (string)element.Attribute("Name");
                foreach (var value in element.Elements("Value"))
                {
                    // The indexer throws KeyNotFoundException for a symbol name not found among
                    // those fields.
                    var symbol = symbols[XName.Get((string)value.Attribute("Symbol"))];
                    item.SetValue(symbol, symbol.Serializer.Read(value.Value));
                }

                // Loaded items are appended to any already present.
                Items.Add(item);
            }
        }

        /// <summary>
        /// Throws if the type has no public static Name field, since GetField then returns null.
        /// </summary>
        private static object StaticName(Type type) => type.GetField("Name", BindingFlags.Public | BindingFlags.Static).GetValue(null);

        private static string LookUpString(Assembly assembly, string key)
        {
            // Removes the ".resources" suffix to get the base name a ResourceManager expects, e.g.
            // "X.Strings.resources" becomes "X.Strings". The first resource set that holds the key
            // wins; if none does, the result is null.
            return assembly.GetManifestResourceNames().Where(name => name.EndsWith(".resources", StringComparison.Ordinal))
                .Select(name => new ResourceManager(name[..^".resources".Length], assembly).GetString(key))
                .FirstOrDefault(text => text != null);
        }

        /// <summary>
        /// Items are keyed by kind type; a kind that was not composed yields a null type here.
        /// </summary>
        private IEnumerable<T> ServicesFor<T>(SystemModelContent item) => Services.GetServices<T>(_kinds.GetValueOrDefault(item.Kind));
    }
}
