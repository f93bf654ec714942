// A stand-in for the host framework: the configuration pane (commands, groups, content services),
// the palette metadata and the hardware name display. The real host is not to be had here; see
// README.md.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Adds an item's commands to the configuration pane.
    /// </summary>
    public abstract class CommandContentService
    {
        /// <summary>Adds the item's commands to the context.</summary>
        public void CreateConfigurationPaneCommandContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            CreateConfigurationPaneCommandContentCore(context, content);
        }

        /// <summary>Adds the item's commands to the context; the base adds nothing.</summary>
        protected virtual void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
        }
    }

    /// <summary>
    /// Where commands are put for showing.
    /// </summary>
    public interface ICommandPresentationContext
    {
        /// <summary>Opens the configuration pane section until disposed.</summary>
        IDisposable AddConfigurationPaneContent();

        /// <summary>Opens the group (or reopens it where it is there) until disposed.</summary>
        IDisposable AddGroup(ICommandEx group, CategoryLayoutFactory layout);

        /// <summary>Puts a command in the open group.</summary>
        void Add(ICommandEx command, StaticTextFactory factory);

        /// <summary>Takes a command or a group out.</summary>
        void Remove(ICommandEx command);
    }

    /// <summary>
    /// The configuration pane of one item: its groups in the order they were opened, each with its
    /// commands.
    /// </summary>
    public sealed class ConfigurationPaneContext : ICommandPresentationContext
    {
        private List<ICommandEx> _open;

        /// <summary>Gets the groups and their commands.</summary>
        public List<(ICommandEx Group, List<ICommandEx> Commands)> Groups { get; } = new List<(ICommandEx, List<ICommandEx>)>();

        /// <inheritdoc/>
        public IDisposable AddConfigurationPaneContent() => new Scope(this, _open);

        /// <inheritdoc/>
        public IDisposable AddGroup(ICommandEx group, CategoryLayoutFactory layout)
        {
            var scope = new Scope(this, _open);
            var found = Groups.FirstOrDefault(g => g.Group == group);
            if (found.Group == null)
            {
                found = (group, new List<ICommandEx>());
                Groups.Add(found);
            }

            _open = found.Commands;
            return scope;
        }

        /// <inheritdoc/>
        public void Add(ICommandEx command, StaticTextFactory factory) => _open.Add(command);

        /// <inheritdoc/>
        public void Remove(ICommandEx command)
        {
            Groups.RemoveAll(g => g.Group == command);
            Groups.ForEach(g => g.Commands.Remove(command));
        }

        /// <summary>Reopens, when disposed, the group that was open before.</summary>
        private sealed class Scope : IDisposable
        {
            private readonly ConfigurationPaneContext _context;
            private readonly List<ICommandEx> _previous;

            public Scope(ConfigurationPaneContext context, List<ICommandEx> previous)
            {
                _context = context;
                _previous = previous;
            }

            public void Dispose() => _context._open = _previous;
        }
    }

    /// <summary>The identity commands.</summary>
    public static class IdentityCommands
    {
        /// <summary>The identity group.</summary>
        public static readonly ICommandEx Group = new ShellSelectionRelayCommand(null, null) { LabelTitle = "Identity" };
    }

    /// <summary>The configuration pane's commands.</summary>
    public static class ConfigurationPaneCommands
    {
        /// <summary>The documentation group.</summary>
        public static readonly ICommandEx DocumentationGroupCommand = new ShellSelectionRelayCommand(null, null) { LabelTitle = "Documentation" };
    }

    /// <summary>
    /// Builds a read-only text command that shows a symbol of the first selected item.
    /// </summary>
    public sealed class TextCommandBuilder
    {
        private string _label;
        private string _uniqueId;
        private double _weight;
        private Func<ISystemModelContent, string> _read;

        /// <summary>Sets the label.</summary>
        public TextCommandBuilder WithLabelTitle(string label)
        {
            _label = label;
            return this;
        }

        /// <summary>Sets the unique id.</summary>
        public TextCommandBuilder WithUniqueId(string domain, string id)
        {
            _uniqueId = ContextHelpHelper.CreateCommandHelpId(domain, id);
            return this;
        }

        /// <summary>Sets the weight.</summary>
        public TextCommandBuilder WithWeight(double weight)
        {
            _weight = weight;
            return this;
        }

        /// <summary>Shows the string symbol.</summary>
        public TextCommandBuilder WithReadOnlySymbol(DynamicPropertySymbol<string> symbol) => WithReadOnlySymbol(symbol, value => value);

        /// <summary>Shows the symbol through the converter.</summary>
        public TextCommandBuilder WithReadOnlySymbol<T>(DynamicPropertySymbol<T> symbol, Func<T, string> toText)
        {
            _read = content => content.TryGetValue(symbol, out var value) ? toText(value) : null;
            return this;
        }

        /// <summary>Makes the command.</summary>
        public ICommandEx ToCommand()
        {
            var read = _read;
            return new ShellSelectionRelayCommand(null, (parameter, selection, host, site) =>
            {
                var content = selection.GetFirstSelectedSystemModelContent();
                var text = content == null ? null : read(content);
                if (text != null)
                {
                    TextCommandParameter.SetText(parameter, text);
                }

                return true;
            })
            {
                LabelTitle = _label,
                UniqueId = _uniqueId,
                Weight = _weight
            };
        }
    }
}

namespace NationalInstruments.Design
{
    /// <summary>Shows a command as static text.</summary>
    public sealed class StaticTextFactory
    {
        /// <summary>Gets or sets whether a label is shown beside the text.</summary>
        public bool CreateLabel { get; set; }
    }

    /// <summary>Lays out a group.</summary>
    public sealed class CategoryLayoutFactory
    {
        /// <summary>The layout of configuration pane groups.</summary>
        public static readonly CategoryLayoutFactory ForConfigurationPane = new CategoryLayoutFactory();
    }
}

namespace NationalInstruments.Shell
{
    /// <summary>An element of the selection.</summary>
    public interface IViewModel
    {
        /// <summary>Gets the model the view shows.</summary>
        object Model { get; }
    }

    /// <summary>The view of a model element.</summary>
    public sealed record ViewModel(object Model) : IViewModel;

    /// <summary>The document being edited.</summary>
    public sealed class DocumentEditSite
    {
    }

    /// <summary>Help ids.</summary>
    public static class ContextHelpHelper
    {
        /// <summary>Makes the help id of a command.</summary>
        public static string CreateCommandHelpId(string domain, string id) => domain + "." + id;
    }

    /// <summary>
    /// A command whose state is updated from the selection.
    /// </summary>
    public sealed class ShellSelectionRelayCommand : ICommandEx
    {
        private readonly Func<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite, bool> _update;

        /// <summary>Initializes a new instance of the <see cref="ShellSelectionRelayCommand"/> class.</summary>
        public ShellSelectionRelayCommand(
            Action<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite> execute,
            Func<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite, bool> update)
        {
            _update = update;
        }

        /// <inheritdoc/>
        public string LabelTitle { get; set; }

        /// <summary>Gets or sets the unique id.</summary>
        public string UniqueId { get; set; }

        /// <inheritdoc/>
        public double Weight { get; set; }

        /// <summary>Gets or sets how a selection of several items is treated.</summary>
        public NationalInstruments.Controls.Shell.MultipleSelectionSupport MultipleSelectionBehavior { get; set; }

        /// <summary>Gets or sets whether the command works with nothing selected.</summary>
        public bool SupportsEmptySelection { get; set; }

        /// <summary>Gets or sets the control that shows the command.</summary>
        public string UIType { get; set; }

        /// <inheritdoc/>
        public bool UpdateState(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return _update != null && _update(parameter, selection, null, null);
        }
    }

    /// <summary>Selection helpers.</summary>
    public static class SelectionExtensions
    {
        /// <summary>Gets the first selected system model item, or null.</summary>
        public static ISystemModelContent GetFirstSelectedSystemModelContent(this IEnumerable<IViewModel> selection)
        {
            return selection.Select(view => view.Model).OfType<ISystemModelContent>().FirstOrDefault();
        }
    }
}

namespace NationalInstruments.Controls.Shell
{
    /// <summary>How a command treats a selection of several items.</summary>
    public enum MultipleSelectionSupport
    {
        /// <summary>The command works on several items.</summary>
        Enabled,

        /// <summary>The command works on one item only.</summary>
        Disabled
    }
}

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>The category of items never offered in the palette.</summary>
    public sealed class NotInPaletteCategory
    {
    }

    /// <summary>
    /// Exports a catalog metadata addendum.
    /// </summary>
    public sealed class AddMetadataToCatalogAttribute : ExportAttribute
    {
        /// <summary>The contract addenda are exported under.</summary>
        public const string Contract = "NationalInstruments.SystemDiagram.CatalogMetadata";

        /// <summary>Initializes a new instance of the <see cref="AddMetadataToCatalogAttribute"/> class.</summary>
        public AddMetadataToCatalogAttribute(Type addendum)
            : base(Contract, typeof(object))
        {
        }
    }

    /// <summary>
    /// Places a catalog item in the palette.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithPaletteDisplayInfoMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="WithPaletteDisplayInfoMetadataAttribute"/> class.</summary>
        public WithPaletteDisplayInfoMetadataAttribute(Type addendum, string displayNameKey)
        {
            DisplayNameKey = displayNameKey;
        }

        /// <summary>Gets the key of the display name in the string resources.</summary>
        public string DisplayNameKey { get; }

        /// <summary>Gets or sets the small icon.</summary>
        public string SmallIconPath { get; set; }

        /// <summary>Gets or sets the palette icon.</summary>
        public string PaletteIconPath { get; set; }

        /// <summary>Gets or sets the palette category.</summary>
        public Type ParentCategory { get; set; }

        /// <summary>Gets or sets the weight that orders the entry in its category.</summary>
        public double Weight { get; set; }
    }

    /// <summary>
    /// The icons of a catalog item on the diagram.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithDiagramIconsMetadataAttribute : Attribute
    {
        /// <summary>Gets or sets the parts view icon.</summary>
        public string PartsViewIconPath { get; set; }

        /// <summary>Gets or sets the icon view icon.</summary>
        public string IconViewIconPath { get; set; }

        /// <summary>Gets or sets the search icon.</summary>
        public string SearchIconPath { get; set; }
    }

    /// <summary>How an item's hardware name is shown.</summary>
    public sealed class HardwareAliasDisplaySettings
    {
        /// <summary>Gets or sets the display type.</summary>
        public SystemDocumentCommandHardwareNameDisplayType DisplayType { get; set; }
    }

    /// <summary>
    /// Decides how a kind's hardware names are shown.
    /// </summary>
    public class HardwareAliasDisplayService
    {
        /// <summary>Gets the settings for the item: the default, as the core leaves or sets them.</summary>
        public HardwareAliasDisplaySettings GetHardwareAliasDisplaySettings(ISystemModelContent content)
        {
            var settings = new HardwareAliasDisplaySettings();
            GetHardwareAliasDisplaySettingsCore(content, settings);
            return settings;
        }

        /// <summary>Adjusts the settings for the item; the base leaves the default.</summary>
        protected virtual void GetHardwareAliasDisplaySettingsCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
        }
    }

    /// <summary>Marks a port kind's connectors selectable on the diagram.</summary>
    public sealed class SelectablePortContentService
    {
    }

    /// <summary>Registration helpers of the diagram.</summary>
    public static class ProcessServiceBuilderHelperExtensions
    {
        /// <summary>Makes the connectors of the port kind selectable.</summary>
        public static void RegisterSelectablePortContentServices<TKind>(this IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<SelectablePortContentService, TKind>(new SelectablePortContentService());
        }
    }
}

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>Adds metadata to the catalog item TItem.</summary>
    public interface ICatalogMetadataAddendum<TItem>
    {
    }

    /// <summary>Constants of the diagram.</summary>
    public static class SystemDiagramConstants
    {
        /// <summary>The text shown where a value is not available.</summary>
        public const string UserValueNotAvailable = "Not available";
    }

    /// <summary>
    /// The parameter of a text command: the text it shows.
    /// </summary>
    public sealed class TextCommandParameter : ICommandParameter
    {
        /// <summary>Gets the text; null until one is set.</summary>
        public string Text { get; private set; }

        /// <summary>Sets the text of the parameter.</summary>
        public static void SetText(ICommandParameter parameter, string text) => ((TextCommandParameter)parameter).Text = text;
    }
}

namespace NationalInstruments.Pxi.Design.Plugin
{
    /// <summary>How hardware names are shown in a system document.</summary>
    public enum SystemDocumentCommandHardwareNameDisplayType
    {
        /// <summary>The host's default.</summary>
        Default,

        /// <summary>Only the user's name, never a generated one.</summary>
        NeverShowGeneratedName
    }
}
