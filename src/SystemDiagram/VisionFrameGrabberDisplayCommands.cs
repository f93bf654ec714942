using System.Collections.Generic;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.Resources;
using NationalInstruments.Vision.SystemDesign.SystemModel;
using System.Globalization;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
  /// <summary>
  /// Commands for Vision Frame grabber devices.
  /// </summary>
  public static class VisionFrameGrabberDisplayCommands
  {
    #region Constants

    /// <summary>
    /// These weights run from 0.43 to 0.50 in steps of 0.01 and fix the field order in the panel:
    /// PCI bus, PCI device, on-board memory, signal type, current lane width, max lane width,
    /// current link speed, max link speed. The order here differs from the order the commands are
    /// declared in below, so the weight alone decides placement. A new field needs an unused weight
    /// in the gap where it should appear, because two equal weights leave the relative order to the
    /// framework.
    /// </summary>
    private const double PciBusWeight = 0.43;
    private const double PciDeviceWeight = 0.44;
    private const double OnBoardMemoryWeight = 0.45;
    private const double SignalTypeWeight = 0.46;
    /// <summary>
    /// Current values sit just before their maximums, so each current and max pair shows side by
    /// side.
    /// </summary>
    private const double CurrentPcieLaneWidthWeight = 0.47;
    private const double MaxPcieLaneWidthWeight = 0.48;
    private const double CurrentPcieLinkSpeedWeight = 0.49;
    private const double MaxPcieLinkSpeedWeight = 0.50;

    #endregion

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.PciBus"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx PciBus = new ShellSelectionRelayCommand(null, UpdatePciBus)
    {
      LabelTitle = LocalizedStrings.PciBusLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionPciBusCommand"),
      Weight = PciBusWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.PciDevice"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx PciDevice = new ShellSelectionRelayCommand(null, UpdatePciDevice)
    {
      LabelTitle = LocalizedStrings.PciDeviceLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionPciDeviceCommand"),
      Weight = PciDeviceWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.SignalType"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx SignalType = new ShellSelectionRelayCommand(null, UpdateSignalType)
    {
      LabelTitle = LocalizedStrings.SignalTypeLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionSignalTypeCommand"),
      Weight = SignalTypeWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.OnBoardMemory"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx OnBoardMemory = new ShellSelectionRelayCommand(null, UpdateOnBoardMemory)
    {
      LabelTitle = LocalizedStrings.OnBoardMemoryLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionOnBoardMemoryCommand"),
      Weight = OnBoardMemoryWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.MaxPcieLaneWidth"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx MaxPcieLaneWidth = new ShellSelectionRelayCommand(null, UpdateMaxPcieLaneWidth)
    {
      LabelTitle = LocalizedStrings.MaxPcieLaneWidthLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionMaxPcieLaneWidthCommand"),
      Weight = MaxPcieLaneWidthWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.CurrentPcieLaneWidth"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx CurrentPcieLaneWidth = new ShellSelectionRelayCommand(null, UpdateCurrentPcieLaneWidth)
    {
      LabelTitle = LocalizedStrings.CurrentPcieLaneWidthLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionCurrentPcieLaneWidthCommand"),
      Weight = CurrentPcieLaneWidthWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.MaxPcieLinkSpeed"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx MaxPcieLinkSpeed = new ShellSelectionRelayCommand(null, UpdateMaxPcieLinkSpeed)
    {
      LabelTitle = LocalizedStrings.MaxPcieLinkSpeedLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionMaxPcieLinkSpeedCommand"),
      Weight = MaxPcieLinkSpeedWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update <see cref="VisionSymbols.CurrentPcieLinkSpeed"/> to display based on the selection.
    /// </summary>
    public static readonly ICommandEx CurrentPcieLinkSpeed = new ShellSelectionRelayCommand(null, UpdateCurrentPcieLinkSpeed)
    {
      LabelTitle = LocalizedStrings.CurrentPcieLinkSpeedLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionCurrentPcieLinkSpeedCommand"),
      Weight = CurrentPcieLinkSpeedWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Updates the <see cref="VisionSymbols.PciBus"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdatePciBus(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      // The bus number is stored as an unsigned integer and formatted with the current culture. A
      // missing value gives empty text, which the helper shows as not available. A real bus number
      // of 0 still prints as "0" and is not treated as missing.
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // TryGetValue with uint only succeeds when the stored value has that type; a value stored
        // as another type falls through to empty text.
        return x.TryGetValue<uint>(VisionSymbols.PciBus, out var value) ? value.ToString(CultureInfo.CurrentCulture) : string.Empty;
      });
    }

    /// <summary>
    /// Updates the <see cref="VisionSymbols.PciDevice"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdatePciDevice(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      // The device number follows the same rules as the bus number: a uint shown in the current
      // culture, and empty text when the value is absent or has another type.
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        return x.TryGetValue<uint>(VisionSymbols.PciDevice, out var value) ? value.ToString(CultureInfo.CurrentCulture) : string.Empty;
      });
    }

    /// <summary>
    /// Updates <see cref="VisionSymbols.SignalType"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateSignalType(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // Signal type is stored as ready-made text and shown unchanged; empty stored text displays
        // as not available just as a missing value does.
        return x.TryGetValue<string>(VisionSymbols.SignalType, out var value) ? value : string.Empty;
      });
    }

    /// <summary>
    /// Updates the <see cref="VisionSymbols.OnBoardMemory"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateOnBoardMemory(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // On-board memory is read as a string, so any unit or formatting comes from whatever
        // stored it; this code adds none.
        return x.TryGetValue<string>(VisionSymbols.OnBoardMemory, out var value) ? value : string.Empty;
      });
    }

    /// <summary>
    /// Updates the <see cref="VisionSymbols.MaxPcieLaneWidth"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateMaxPcieLaneWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // Lane widths and link speeds are read as strings, not numbers, so changing the stored
        // type to a numeric one would make TryGetValue fail and every field would show not
        // available.
        return x.TryGetValue<string>(VisionSymbols.MaxPcieLaneWidth, out var value) ? value : string.Empty;
      });
    }

    /// <summary>
    /// Updates the <see cref="VisionSymbols.CurrentPcieLaneWidth"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateCurrentPcieLaneWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // The current lane width is read separately from the maximum, so either one can be missing
        // and show not available while the other shows a value.
        return x.TryGetValue<string>(VisionSymbols.CurrentPcieLaneWidth, out var value) ? value : string.Empty;
      });
    }

    /// <summary>
    /// Updates the <see cref="VisionSymbols.MaxPcieLinkSpeed"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateMaxPcieLinkSpeed(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // The maximum link speed is shown exactly as stored, with no parsing or unit conversion.
        return x.TryGetValue<string>(VisionSymbols.MaxPcieLinkSpeed, out var value) ? value : string.Empty;
      });
    }

    /// <summary>
    /// Updates the <see cref="VisionSymbols.CurrentPcieLinkSpeed"/>.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateCurrentPcieLinkSpeed(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // The current link speed is independent of the maximum; nothing here checks that the
        // current value stays at or below the maximum.
        return x.TryGetValue<string>(VisionSymbols.CurrentPcieLinkSpeed, out var value) ? value : string.Empty;
      });
    }
  }
}
