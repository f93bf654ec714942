/*
 * Describes the two NI-IMAQdx software packages that the service builder hands to a
 * required-software service for frame grabber kinds.
 */
using NationalInstruments.SystemManagement;
using NationalInstruments.Vision.SystemDesign.Resources;

namespace NationalInstruments.Vision.SystemDesign.SystemManagement
{
    /// <summary>
    /// This class defines the package dependencies for Vision product
    /// </summary>
    static class VisionPackageData
    {
        /// <summary>
        /// Marked required with a minimum version; OR-ing the platform flags marks it for both
        /// 64-bit and 32-bit Windows 7.
        /// </summary>
        public static HardwareDriverPackageInfo NiImaqDxDriverPackage =
            HardwareDriverPackageInfo.CreateBuilder("ni-imaqdx", LocalizedStrings.NiImaqDxDriverPackageDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("18.0")
                .WithSupportedPlatforms(PlatformSupportType.Windows7_64 | PlatformSupportType.Windows7_32)
                .Build();

        /// <summary>
        /// Same settings as the driver package, except that only the 32-bit Windows 7 flag is set.
        /// </summary>
        public static HardwareDriverPackageInfo NiImaqDxRuntimePackage =
            HardwareDriverPackageInfo.CreateBuilder("ni-imaqdx-runtime", LocalizedStrings.NiImqDxRuntimePackageDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("18.0")
                .WithSupportedPlatforms(PlatformSupportType.Windows7_32)
                .Build();
    }
}
