/*
 * Removes the documentation group command from the configuration pane.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    public class NoDocumentationCommandContentService : CommandContentService
    {
        /// <summary>
        /// Unlike the frame grabber service, this does not call the base method first, so only the
        /// removal runs in the pane scope.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);
            }
        }
    }
}
