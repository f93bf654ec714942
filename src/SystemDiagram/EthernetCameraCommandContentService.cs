using System.ComponentModel.Composition;
using System.Net;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesign.Resources;
using NationalInstruments.Vision.SystemDesign.SystemModel;

#pragma warning disable 1591
namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Command and editor content shown on the configuration pane for Ethernet cameras.
    /// </summary>
    public class EthernetCameraCommandContentService : CommandContentService
    {
        /// <summary>
        /// The weights order the items in the group, so the hostname (0.11) appears before the IP
        /// address (0.12).
        /// </summary>
        private const double HostnameWeight = 0.11;
        private const double IpAddressWeight = 0.12;

        /// <summary>
        /// Creates the commands that are shown on the configuration pane.
        /// </summary>
        /// <param name="context">The command presentation context</param>
        /// <param name="content">The underlying data for the target being shown</param>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The base content is added first, and the camera items are appended after it.
            base.CreateConfigurationPaneCommandContentCore(context, content);

            // Disposing the scope ends the configuration pane section, so items must be added
            // inside it.
            using (context.AddConfigurationPaneContent())
            {
                AddEthernetCameraCommands(context);
            }
        }

        /// <summary>
        /// Adds all the commands for this Ethernet camera to the presentation context
        /// </summary>
        /// <param name="context">The command presentation context</param>
        private void AddEthernetCameraCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // The flag makes each static text show a label next to it, drawn from the
                // command's label title. One factory serves both items.
                var staticTextFactory = new StaticTextFactory { CreateLabel = true };
                context.Add(VisionEthernetDisplayCommands.HostnameCommand, staticTextFactory);
                context.Add(VisionEthernetDisplayCommands.IPv4Command, staticTextFactory);
            }
        }

        /// <summary>
        /// A read-only command for the Hostname.
        /// </summary>
        public static readonly ICommandEx HostnameCommand = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.HostnameLabel)
            .WithUniqueId("NI.Vision.Design", "VisionHostnameCommand")
            .WithWeight(HostnameWeight)
            .WithReadOnlySymbol(VisionSymbols.Hostname)
            .ToCommand();

        /// <summary>
        /// A read-only command for the IP address.
        /// </summary>
        public static readonly ICommandEx IPv4Command = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.IPv4Label)
            .WithUniqueId("NI.Vision.Design", "VisionIPAddressCommand")
            .WithWeight(IpAddressWeight)
            .WithReadOnlySymbol<IPAddress>(NetworkConfigurationSymbols.IPv4Address, a => a.ToString())
            .ToCommand();

    }
}
