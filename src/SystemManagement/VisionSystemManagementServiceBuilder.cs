/*
 * Registers Vision services for the PCIe and PXIe frame grabber kinds and the Ethernet camera kind
 * under the Vision system model namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Vision.SystemDesign.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemManagement
{
    /// <summary>
    /// A ProcessServiceBuilder to register services for Vision system model elements.
    /// </summary>
    [ProcessServiceBuilder(VisionSystemModelNamespaceSchema.ParsableNamespaceName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisionSystemManagementServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One required-software service lists both IMAQdx packages and is shared by the two
            // frame grabber kinds; the Ethernet camera kind gets no required-software service
            // here.
            var imaqdxPackageService = new SimpleRequiredSoftwareService(new[]
            {
                VisionPackageData.NiImaqDxDriverPackage,
                VisionPackageData.NiImaqDxRuntimePackage
            });

            helper.RegisterService<RequiredSoftwareService, PCIeFrameGrabberModuleKind>(imaqdxPackageService);
            helper.RegisterService<RequiredSoftwareService, PXIeFrameGrabberModuleKind>(imaqdxPackageService);

            // A single change service instance serves all three kinds; its state is limited to the
            // read-only maps built in its constructor.
            var visionSystemApiResourceChangeService = new VisionSystemApiResourceChangeService();

            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<PCIeFrameGrabberModuleKind>(helper, visionSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<PXIeFrameGrabberModuleKind>(helper, visionSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<EthernetCameraKind>(helper, visionSystemApiResourceChangeService);
        }
    }
}
