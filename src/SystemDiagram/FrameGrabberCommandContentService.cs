/*
 * Builds the read-only configuration pane rows for a frame grabber. The override first runs the
 * base pane content, then opens a configuration pane content scope. Inside that scope it adds
 * eight display commands to the identity group, each rendered as labelled static text. The class
 * also defines eight static text commands, each built once from a localized label, a unique id, a
 * weight constant and a read-only symbol.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Vision.SystemDesign.Resources;
using NationalInstruments.Vision.SystemDesign.SystemModel;
using System.Globalization;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    public class FrameGrabberCommandContentService : CommandContentService
    {
        /// <summary>
        /// These weights feed the static commands below and rise from 0.43 to 0.5 in steps of 0.01.
        /// In ascending weight the order is bus, device, memory, signal type, current lane width,
        /// max lane width, current link speed, max link speed.
        /// </summary>
        private const double PciBusWeight = 0.43;
        private const double PciDeviceWeight = 0.44;
        private const double OnBoardMemoryWeight = 0.45;
        private const double SignalTypeWeight = 0.46;
        private const double CurrentPcieLaneWidthWeight = 0.47;
        private const double MaxPcieLaneWidthWeight = 0.48;
        private const double CurrentPcieLinkSpeedWeight = 0.49;
        private const double MaxPcieLinkSpeedWeight = 0.5;

        /// <summary>
        /// The content argument is handed to the base call but not otherwise read here.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Base content is added first, so the frame grabber rows come in addition to whatever
            // the base pane provides.
            base.CreateConfigurationPaneCommandContentCore(context, content);

            // The using block disposes the scope from AddConfigurationPaneContent only after the
            // group is filled, so every add happens inside it.
            using (context.AddConfigurationPaneContent())
            {
                SetCommonFrameGrabberCommands(context);
            }
        }

        /// <summary>
        /// The commands added here come from VisionFrameGrabberDisplayCommands, so editing the
        /// static fields of this class does not change what this method adds.
        /// </summary>
        private void SetCommonFrameGrabberCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // One factory instance serves all eight rows, with CreateLabel set to true for
                // each.
                var staticTextFactory = new StaticTextFactory { CreateLabel = true };
                context.Add(VisionFrameGrabberDisplayCommands.PciBus, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.PciDevice, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.OnBoardMemory, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.SignalType, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.MaxPcieLaneWidth, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.CurrentPcieLaneWidth, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.MaxPcieLinkSpeed, staticTextFactory);
                context.Add(VisionFrameGrabberDisplayCommands.CurrentPcieLinkSpeed, staticTextFactory);
            }
        }

        /// <summary>
        /// Built once at type initialization, this command reads a uint symbol and formats it with
        /// the current culture, so bus 3 reads as "3".
        /// </summary>
        public static readonly ICommandEx PciBus =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.PciBusLabel)
                .WithUniqueId("NI.Vision.Design", "VisionPciBusCommand")
                .WithWeight(PciBusWeight)
                .WithReadOnlySymbol<uint>(VisionSymbols.PciBus, x => x.ToString(CultureInfo.CurrentCulture))
                .ToCommand();

        public static readonly ICommandEx PciDevice =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.PciDeviceLabel)
                .WithUniqueId("NI.Vision.Design", "VisionPciDeviceCommand")
                .WithWeight(PciDeviceWeight)
                .WithReadOnlySymbol<uint>(VisionSymbols.PciDevice, x => x.ToString(CultureInfo.CurrentCulture))
                .ToCommand();

        /// <summary>
        /// Unlike the two PCI entries, this uses the untyped WithReadOnlySymbol overload with no
        /// formatter, and the remaining commands do the same.
        /// </summary>
        public static readonly ICommandEx SignalType =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.SignalTypeLabel)
                .WithUniqueId("NI.Vision.Design", "VisionSignalTypeCommand")
                .WithWeight(SignalTypeWeight)
                .WithReadOnlySymbol(VisionSymbols.SignalType)
                .ToCommand();

        /// <summary>
        /// Weight 0.45 places memory between PCI device at 0.44 and signal type at 0.46, even
        /// though it is declared after signal type.
        /// </summary>
        public static readonly ICommandEx OnBoardMemory =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.OnBoardMemoryLabel)
                .WithUniqueId("NI.Vision.Design", "VisionOnBoardMemoryCommand")
                .WithWeight(OnBoardMemoryWeight)
                .WithReadOnlySymbol(VisionSymbols.OnBoardMemory)
                .ToCommand();

        public static readonly ICommandEx MaxPcieLaneWidth =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.MaxPcieLaneWidthLabel)
                .WithUniqueId("NI.Vision.Design", "VisionMaxPcieLaneWidthCommand")
                .WithWeight(MaxPcieLaneWidthWeight)
                .WithReadOnlySymbol(VisionSymbols.MaxPcieLaneWidth)
                .ToCommand();

        public static readonly ICommandEx CurrentPcieLaneWidth =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.CurrentPcieLaneWidthLabel)
                .WithUniqueId("NI.Vision.Design", "VisionCurrentPcieLaneWidthCommand")
                .WithWeight(CurrentPcieLaneWidthWeight)
                .WithReadOnlySymbol(VisionSymbols.CurrentPcieLaneWidth)
                .ToCommand();

        public static readonly ICommandEx MaxPcieLinkSpeed =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.MaxPcieLinkSpeedLabel)
                .WithUniqueId("NI.Vision.Design", "VisionMaxPcieLinkSpeedCommand")
                .WithWeight(MaxPcieLinkSpeedWeight)
                .WithReadOnlySymbol(VisionSymbols.MaxPcieLinkSpeed)
                .ToCommand();

        public static readonly ICommandEx CurrentPcieLinkSpeed =
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.CurrentPcieLinkSpeedLabel)
                .WithUniqueId("NI.Vision.Design", "VisionCurrentPcieLinkSpeedCommand")
                .WithWeight(CurrentPcieLinkSpeedWeight)
                .WithReadOnlySymbol(VisionSymbols.CurrentPcieLinkSpeed)
                .ToCommand();
    }
}
