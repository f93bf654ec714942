/*
 * Sets hardware alias display so that generated names are never shown for the content this service
 * handles.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    public class VisionHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        protected override void GetHardwareAliasDisplaySettingsCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            // The setting is applied without inspecting the content, and the base Core method is
            // not called.
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.NeverShowGeneratedName;
        }
    }
}
