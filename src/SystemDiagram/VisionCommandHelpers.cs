using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
  /// <summary>
  /// Helper methods for Vision commands.
  /// </summary>
  internal static class VisionCommandHelpers
  {
    /// <summary>
    /// Updates the <see cref="TextCommandParameter"/> based on the given <see cref="ISystemModelContent"/> item using the given function to extract the string from the <see cref="ISystemModelContent"/>. If the extracted text is empty, <see cref="SystemDiagramConstants.UserValueNotAvailable"/> is displayed.
    /// </summary>
    /// <remarks>
    /// If the input is the embedded view of a device symbol, the text is pulled from the device discovery content instead.
    /// </remarks>
    /// <param name="parameter">Parameter to update.</param>
    /// <param name="content"><see cref="ISystemModelContent"/> item to extract the <see cref="string"/> from.</param>
    /// <param name="getTextValue">Function to extract the string from the <see cref="ISystemModelContent"/> item.</param>
    /// <returns>Returns <see langword="true"/>.</returns>
    internal static bool UpdateStaticTextField(this ICommandParameter parameter, ISystemModelContent? content, Func<ISystemModelContent, string> getTextValue)
    {
      // The shown device may be an embedded view, so the text is read from its matching discovery
      // content when one exists, and from the content itself otherwise.
      var result = NationalInstruments.SystemManagement.DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(content);
      // A null result leaves the field untouched rather than clearing it, so it keeps whatever
      // text it last held.
      if (result is not null)
      {
        var value = getTextValue(result);
        // Since this plugin is setting commands with "textBox" UIType,
        // the framework validates the set value against the used validator.
        string valueToWrite = (string.IsNullOrEmpty(value)) ? SystemDiagramConstants.UserValueNotAvailable : value;
        // Empty text is never written; the not-available constant stands in so the text box always
        // has a value to validate.
        TextCommandParameter.SetText(parameter, valueToWrite);
      }

      // The result is true even when nothing was written, so callers cannot tell whether the field
      // changed.
      return true;
    }
  }
}
