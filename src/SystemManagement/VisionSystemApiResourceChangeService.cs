/*
 * Copies discovered hardware properties into Vision system model symbols whenever a resource's
 * property bag is read. The constructor builds two tag-to-symbol maps, split by value type.
 * UpdateContentFromBag first handles the IP address with a parse step, then passes each map
 * through one generic helper. A deployment check limits which change modes are accepted. The
 * service builder shares one instance across several hardware kinds, and the maps are only read
 * after construction.
 */
namespace NationalInstruments.Vision.SystemDesign.SystemManagement
{
    #region Namespace Using Directives

    using System.Collections.Generic;
    using System.Net;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using NationalInstruments.Vision.SystemDesign.SystemModel;

    #endregion

    #pragma warning disable 1591
    internal class VisionSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// String-valued tags, including the hostname that the Ethernet camera configuration pane
        /// shows read-only.
        /// </summary>
        private readonly Dictionary<AttributeTag, DynamicPropertySymbol<string>> _visionTagToSymbolMapTypeString;

        /// <summary>
        /// Unsigned-integer PCI/PXI bus and device numbers.
        /// </summary>
        private readonly Dictionary<AttributeTag, DynamicPropertySymbol<uint>> _visionTagToSymbolMapTypeUInt;

        public VisionSystemApiResourceChangeService()
        {
            // A duplicate key in either collection initializer throws when the service is
            // constructed.
            _visionTagToSymbolMapTypeString = new Dictionary
                <AttributeTag, DynamicPropertySymbol<string>>
                {
                    { VisionCustomTags.SignalType, VisionSymbols.SignalType },
                    { VisionCustomTags.OnBoardMemory, VisionSymbols.OnBoardMemory },
                    { VisionCustomTags.MaxPcieLaneWidth, VisionSymbols.MaxPcieLaneWidth },
                    { VisionCustomTags.CurrentPcieLaneWidth, VisionSymbols.CurrentPcieLaneWidth },
                    { VisionCustomTags.MaxPcieLinkSpeed, VisionSymbols.MaxPcieLinkSpeed },
                    { VisionCustomTags.CurrentPcieLinkSpeed, VisionSymbols.CurrentPcieLinkSpeed },
                    { AttributeTag.TcpPrimaryHostname, VisionSymbols.Hostname }
                };

            _visionTagToSymbolMapTypeUInt = new Dictionary
                <AttributeTag, DynamicPropertySymbol<uint>>
                {
                    { AttributeTag.PciPxiBus, VisionSymbols.PciBus },
                    { AttributeTag.PciPxiDevice, VisionSymbols.PciDevice }
                };
        }

        #region Methods

        /// <summary>
        /// The IP address gets its own call because the bag holds text while the symbol holds an
        /// IPAddress; text that does not parse becomes null.
        /// </summary>
        protected override void UpdateContentFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext helper)
        {
            // Call helper for IP address
            helper.UpdateSymbolFromBag(
                bag,
                AttributeTag.TcpAddrIP0,
                NetworkConfigurationSymbols.IPv4Address,
                content,
                x => ParseIpAddress((string)x));

            // Each map uses a single converter, so every tag in a map must hold a value of that
            // map's type.
            ModifyContentForResourceHelper(helper, bag, _visionTagToSymbolMapTypeString, content, x => (string)x);

            ModifyContentForResourceHelper(helper, bag, _visionTagToSymbolMapTypeUInt, content, x => (uint)x);
        }

        protected override void ApplyChangeToBag(
            ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag,
            IResourceChangeContext helper)
        {
            // Currently not used
        }

        /// <summary>
        /// Only mapping an existing resource or creating one in the definitive target context is
        /// supported; every other mode returns false.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return mode == ResourceChangeMode.MapExistingResourceInDefinitiveTargetContext ||
                mode == ResourceChangeMode.CreateResourceInDefinitiveTargetContext;
        }
        #endregion

        private void ModifyContentForResourceHelper<T>(
            IDiscoveryModificationContext helper,
            IReadOnlyPropertyBag bag,
            Dictionary<AttributeTag, DynamicPropertySymbol<T>> mappingData,
            ISystemModelContent content,
            System.Func<SysProperty, T> converter)
        {
            // Entries are updated independently, so the dictionary's enumeration order does not
            // matter.
            foreach (var kvp in mappingData)
            {
                helper.UpdateSymbolFromBag(bag, kvp.Key, kvp.Value, content, converter);
            }
        }

        private static IPAddress ParseIpAddress(string source)
        {
            IPAddress parsedResult;
            return !IPAddress.TryParse(source, out parsedResult) ? null : parsedResult;
        }
    }
}
