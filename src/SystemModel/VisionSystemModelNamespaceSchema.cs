using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Vision.SystemDesign.Resources;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Class that defines the <see cref="VisionSystemModelNamespaceSchema"/>.
    /// </summary>
    [ParsableNamespaceSchema(VisionSystemModelNamespaceSchema.ParsableNamespaceName, CurrentVersion)]
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class VisionSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Parsable Namespace Name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel";

        /// <summary>
        /// The current vision SystemModel namespace version
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="VisionSystemModelNamespaceSchema"/> class.
        /// </summary>
        public VisionSystemModelNamespaceSchema()
            : base(typeof(VisionSystemModelNamespaceSchema).Assembly)
        {
            // Version comes from the same constant as the schema attribute, so the two cannot
            // disagree.
            Version = CurrentVersion.Parse();

            // The oldest compatible version equals the current version, so raising the constant
            // also raises the compatibility floor unless this line is changed separately.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the name of the vision system model feature set.
        /// </summary>
        /// <value>
        /// The vision system model feature set name.
        /// </value>
        public override string FeatureSetName => LocalizedStrings.VisionSystemModelFeatureName;

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        /// <value>
        /// The namespace name.
        /// </value>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
