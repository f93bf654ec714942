using System.Collections.Generic;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesign.Resources;
using NationalInstruments.Vision.SystemDesign.SystemModel;
using System.Net;


namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
  /// <summary>
  /// Commands for Vision Ethernet devices.
  /// </summary>
  /// <remarks>
  /// These are very similar to the <see cref="NetworkDisplayCommands"/>.
  /// </remarks>
  public static class VisionEthernetDisplayCommands
  {
    #region Constants

    /// <summary>
    /// Weights order the fields in the panel, so hostname sits just above the IPv4 address; keep
    /// new weights between or outside these to place fields deliberately.
    /// </summary>
    private const double HostnameWeight = 0.11;
    private const double IpAddressWeight = 0.12;

    #endregion

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update Hostnames based on the selection.
    /// </summary>
    public static readonly ICommandEx HostnameCommand = new ShellSelectionRelayCommand(null, UpdateDisplayHostname)
    {
      LabelTitle = LocalizedStrings.HostnameLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionHostnameCommand"),
      Weight = HostnameWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Gets an <see cref="ICommandEx"/> to update IP addresses based on the selection.
    /// </summary>
    public static readonly ICommandEx IPv4Command = new ShellSelectionRelayCommand(null, UpdateDisplayIpAddress)
    {
      LabelTitle = LocalizedStrings.IPv4Label,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionIPAddressCommand"),
      Weight = IpAddressWeight,
      MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
      SupportsEmptySelection = false,
      UIType = "textBox"
    };

    /// <summary>
    /// Updates the edit box command that displays the Hostname of the target.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateDisplayHostname(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      // Only the first selected item is read, which matches multiple selection being disabled for
      // this command.
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // A missing hostname becomes empty text, which the helper turns into the not-available
        // marker.
        return x.TryGetValue<string>(VisionSymbols.Hostname, out var value) ? value : string.Empty;
      });
    }

    /// <summary>
    /// Updates the edit box command that displays the IPv4 address of the target.
    /// </summary>
    /// <param name="parameter">Command parameter.</param>
    /// <param name="selection">View model.</param>
    /// <param name="host">Composition host.</param>
    /// <param name="site">Document edit site.</param>
    /// <returns>Returns <see langword="true" />.</returns>
    private static bool UpdateDisplayIpAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      return parameter.UpdateStaticTextField(selection.GetFirstSelectedSystemModelContent(), x =>
      {
        // The value is read as an IPAddress and shown through its ToString form, so an IPv4 value
        // appears in dotted form, e.g. 10.0.0.5. A missing address gives empty text.
        return x.TryGetValue<IPAddress>(NetworkConfigurationSymbols.IPv4Address, out var value) ? value.ToString() : string.Empty;
      });
    }
  }
}
