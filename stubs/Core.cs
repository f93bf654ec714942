// A stand-in for the host framework: the base types, feature toggles and version parsing that the
// plug-in calls. The real host is not to be had here; see README.md.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Foundation
{
    /// <summary>
    /// Asks a linker to keep the members of the marked type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets whether every member is kept.
        /// </summary>
        public bool AllMembers { get; set; }
    }
}

namespace NationalInstruments.Composition
{
    /// <summary>
    /// The host's composition container, handed to commands.
    /// </summary>
    public interface ICompositionHost
    {
    }
}

namespace NationalInstruments.Core
{
    /// <summary>
    /// How far along a feature is.
    /// </summary>
    public enum CodeReadiness
    {
        /// <summary>
        /// Shown for trial, not yet released.
        /// </summary>
        Preview
    }

    /// <summary>
    /// Reset actions a device offers.
    /// </summary>
    public enum ResetMode
    {
        /// <summary>
        /// No reset.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// Self-test actions a device offers.
    /// </summary>
    public enum SelfTestMode
    {
        /// <summary>
        /// No self-test.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// A command shown by the host: a row of the configuration pane, or a group of rows.
    /// </summary>
    public interface ICommandEx
    {
        /// <summary>
        /// Gets the label shown for the command.
        /// </summary>
        string LabelTitle { get; }

        /// <summary>
        /// Gets the weight that orders the command among its siblings.
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Runs the command's update for the selection, which may write to the parameter.
        /// </summary>
        bool UpdateState(ICommandParameter parameter, IEnumerable<NationalInstruments.Shell.IViewModel> selection);
    }

    /// <summary>
    /// The state a command's update writes to.
    /// </summary>
    public interface ICommandParameter
    {
    }
}

namespace NationalInstruments.FeatureToggles
{
    using NationalInstruments.Core;

    /// <summary>
    /// Exports a class of feature toggles to the host.
    /// </summary>
    public sealed class ExportFeatureTogglesAttribute : ExportAttribute
    {
        /// <summary>
        /// The contract the providers are exported under.
        /// </summary>
        public const string Contract = "NationalInstruments.FeatureToggles";

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportFeatureTogglesAttribute"/> class.
        /// </summary>
        public ExportFeatureTogglesAttribute()
            : base(Contract, typeof(object))
        {
        }
    }

    /// <summary>
    /// Declares one feature toggle of a provider.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ExposeFeatureToggleAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExposeFeatureToggleAttribute"/> class.
        /// </summary>
        public ExposeFeatureToggleAttribute(string category, string description, string toggleName, CodeReadiness readiness)
        {
            Category = category;
            Description = description;
            ToggleName = toggleName;
            Readiness = readiness;
        }

        /// <summary>Gets the category.</summary>
        public string Category { get; }

        /// <summary>Gets the description.</summary>
        public string Description { get; }

        /// <summary>Gets the toggle's name.</summary>
        public string ToggleName { get; }

        /// <summary>Gets the readiness.</summary>
        public CodeReadiness Readiness { get; }
    }

    /// <summary>
    /// Base of a class of feature toggles.
    /// </summary>
    /// <typeparam name="T">The provider itself.</typeparam>
    public abstract class FeatureTogglesProvider<T>
    {
        /// <summary>
        /// Creates the cache through which the named toggle is read.
        /// </summary>
        protected static FeatureToggleValueCache CreateFeatureToggleValueCache(string name)
        {
            return new FeatureToggleValueCache(name);
        }
    }

    /// <summary>
    /// Reads whether one toggle is on.
    /// </summary>
    public sealed class FeatureToggleValueCache
    {
        private readonly string _name;

        internal FeatureToggleValueCache(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Gets the names of the toggles that are on: the host's setting, filled from its command line.
        /// </summary>
        public static ISet<string> EnabledToggles { get; } = new HashSet<string>();

        /// <summary>
        /// Gets whether the toggle is on. It is read each time, so a changed setting shows at once.
        /// </summary>
        public bool IsEnabled => EnabledToggles.Contains(_name);
    }
}

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A version such as 5.1.0f0: major, minor and fix numbers, a phase letter (d, a, b, f in
    /// rising order) and a build number.
    /// </summary>
    public sealed class SchemaVersion : IComparable<SchemaVersion>
    {
        private const string Phases = "dabf";
        private readonly int[] _parts;
        private readonly string _text;

        internal SchemaVersion(string text, int[] parts)
        {
            _text = text;
            _parts = parts;
        }

        /// <inheritdoc/>
        public int CompareTo(SchemaVersion other)
        {
            for (int i = 0; i < _parts.Length; i++)
            {
                int order = _parts[i].CompareTo(other._parts[i]);
                if (order != 0)
                {
                    return order;
                }
            }

            return 0;
        }

        /// <inheritdoc/>
        public override string ToString() => _text;

        /// <summary>
        /// Parses the text of a version, with the phase turned into its rank.
        /// </summary>
        internal static SchemaVersion Parse(string text)
        {
            var match = Regex.Match(text, @"^(\d+)\.(\d+)\.(\d+)([dabf])(\d+)$");
            if (!match.Success)
            {
                throw new FormatException($"'{text}' is not a version such as 5.1.0f0.");
            }

            var g = match.Groups;
            return new SchemaVersion(text, new[]
            {
                int.Parse(g[1].Value, CultureInfo.InvariantCulture),
                int.Parse(g[2].Value, CultureInfo.InvariantCulture),
                int.Parse(g[3].Value, CultureInfo.InvariantCulture),
                Phases.IndexOf(g[4].Value[0]),
                int.Parse(g[5].Value, CultureInfo.InvariantCulture)
            });
        }
    }

    /// <summary>
    /// Version parsing for strings.
    /// </summary>
    public static class VersionStringExtensions
    {
        /// <summary>
        /// Parses a version such as "5.1.0f0" into a comparable version.
        /// </summary>
        public static SchemaVersion Parse(this string text) => SchemaVersion.Parse(text);
    }
}
