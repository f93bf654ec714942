/*
 * Maps Vision system-model kinds to the diagram services they use, through one Build call that
 * registers each service with the helper. MEF creates a single shared instance of the builder. The
 * hardware alias service and the command services are each built once and reused across several
 * kinds, so those kinds share one service object.
 */
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.Design;
using System.ComponentModel.Composition;

namespace NationalInstruments.Vision.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Builder class which defines the Vision kinds mapping.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel")]
    public class VisionSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds the process services for Vision.
        /// </summary>
        /// <param name="helper">An instance of <see cref="IProcessServiceBuilderHelper"/> used to build the process services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Only the CameraLink connector port kind gets selectable port content services.
            helper.RegisterSelectablePortContentServices<CameraLinkConnectorPortKind>();

            // One alias display instance serves all five frame grabber and camera kinds below.
            var hardwareAliasService = new VisionHardwareAliasDisplayService();
            helper.RegisterService<HardwareAliasDisplayService, PCIeFrameGrabberModuleKind>(hardwareAliasService);
            helper.RegisterService<HardwareAliasDisplayService, PXIeFrameGrabberModuleKind>(hardwareAliasService);
            helper.RegisterService<HardwareAliasDisplayService, EthernetCameraKind>(hardwareAliasService);
            helper.RegisterService<HardwareAliasDisplayService, UsbCameraKind>(hardwareAliasService);
            helper.RegisterService<HardwareAliasDisplayService, BuiltInCameraKind>(hardwareAliasService);

            // Register a special content service for getting commands and displaying them in a special order.
            var frameGrabberCommands = new FrameGrabberCommandContentService();
            // EthernetCameraKind is registered under CommandContentService twice, with this
            // service and then with the no-documentation service below, so keep that order in mind
            // when editing either registration.
            var ethernetCameraCommands = new EthernetCameraCommandContentService();
            helper.RegisterService<CommandContentService, PCIeFrameGrabberModuleKind>(frameGrabberCommands);
            helper.RegisterService<CommandContentService, PXIeFrameGrabberModuleKind>(frameGrabberCommands);
            helper.RegisterService<CommandContentService, EthernetCameraKind>(ethernetCameraCommands);

            // USB and built-in cameras get only this command service.
            var noDocumentationCommandService = new NoDocumentationCommandContentService();
            helper.RegisterService<CommandContentService, EthernetCameraKind>(noDocumentationCommandService);
            helper.RegisterService<CommandContentService, UsbCameraKind>(noDocumentationCommandService);
            helper.RegisterService<CommandContentService, BuiltInCameraKind>(noDocumentationCommandService);
        }
    }
}
