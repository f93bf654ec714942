/*
 * Declares the Vision feature toggle and exposes it under the Vision category through the class
 * attributes. Its full key is a compile-time constant, so catalog items can name it in their
 * RequiredFeatureToggle metadata. The toggle's state is read through a static cache created when
 * the class's statics initialize.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Class for defining Vision FeatureToggles.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle("Vision", "Vision HardwareConfigurationUtility Support", VisionFeatureToggles.VisionHardwareConfigurationUtilitySupport, CodeReadiness.Preview)]
    public class VisionFeatureToggles : FeatureTogglesProvider<VisionFeatureToggles>
    {
        #region Feature Toggles

        /// <summary>
        /// Every toggle key is this prefix plus a suffix: VisionHardwareConfigurationUtilitySupport
        /// becomes "NI.Vision.FeatureToggles.VisionHardwareConfigurationUtilitySupport". Changing
        /// the prefix changes the key that every catalog item's metadata refers to.
        /// </summary>
        private const string FeaturePrefix = "NI.Vision.FeatureToggles.";
        private const string VisionCategory = "Vision";

        #region VisionHardwareConfigurationUtilitySupport
        /// <summary>
        /// Feature toggle to enable Vision HardwareConfigurationUtility Support
        /// </summary>
        public const string VisionHardwareConfigurationUtilitySupport = FeaturePrefix + "VisionHardwareConfigurationUtilitySupport";
        /// <summary>
        /// Built once from the full key during static initialization.
        /// IsVisionHardwareConfigurationUtilitySupportEnabled only returns this cache's IsEnabled.
        /// </summary>
        private static readonly FeatureToggleValueCache _visionHardwareConfigurationUtilitySupport = CreateFeatureToggleValueCache(VisionHardwareConfigurationUtilitySupport);
        /// <summary>
        /// Gets whether Vision HardwareConfigurationUtility Support is enabled or not.
        /// </summary>
        public static bool IsVisionHardwareConfigurationUtilitySupportEnabled => _visionHardwareConfigurationUtilitySupport.IsEnabled;
        #endregion
      #endregion
    }
}
