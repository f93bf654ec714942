/*
 * Decides, for each discovered resource carrying the niimaqdx tag, whether to create system model
 * content and which catalog item to use. Both exported services read the resource's property bag
 * from the back end and run their own ShouldCreateContent filter. Only when the filter passes do
 * they ask the creation context to build content, passing a catalog name and the driver's item
 * name. BuiltInDeviceDiscoveryCreationService accepts simulated and DirectShow devices that have
 * no host bus. ThirdPartyDiscoveryCreationService maps USB and TCP/IP devices to USB or Ethernet
 * camera catalog items. VisionCustomTags holds extra attribute tags that are read here and by the
 * resource change service.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Vision.SystemDesign.SystemModel;

#pragma warning disable 1591
namespace NationalInstruments.Vision.SystemDesign.SystemManagement
{
    /// <summary>
    /// Exported to MEF as a shared discovery creation service; the SupportedTags metadata array and
    /// the SupportedTags property both list niimaqdx.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("SupportedTags", new[]{ "niimaqdx" })]
    internal sealed class BuiltInDeviceDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        public IEnumerable<string> SupportedTags => new[] { "niimaqdx" };

        public void CreateContentForResource(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IDiscoveryCreationContext helper)
        {
            // The bag may be null; ShouldCreateContent then returns false and nothing is created.
            var properties = backEnd.GetBagForResource(resource);

            string deviceName;
            // deviceName is used only when the filter passes; on failure it may hold empty text,
            // or a driver name that was read before a later check rejected the device.
            if (ShouldCreateContent(properties, out deviceName))
            {
                // Every accepted resource here gets the built-in camera catalog item, passed
                // together with the driver item name.
                helper.CreateContentForResource(resource, BuiltInCameraCatalogItem.Name, deviceName);
            }
        }

        /// <summary>
        /// Method that returns whether to create a resource
        ///     returns false if it should not create the resource
        /// </summary>
        bool ShouldCreateContent(IReadOnlyPropertyBag bag, out string resourceName)
        {
            // Set first so the out parameter is defined on every early return.
            resourceName = string.Empty;
            // All six properties must be present before any is read through the indexer below; the
            // ImaqDx bus-type tag is required only by this filter, not by the third-party one.
            if (bag == null
                || !bag.ContainsProperty(AttributeTag.IsProductNI)
                || !bag.ContainsProperty(AttributeTag.IsPresentStatus)
                || !bag.ContainsProperty(AttributeTag.ConnectsToBusType)
                || !bag.ContainsProperty(AttributeTag.ItemIsDevice)
                || !bag.ContainsProperty(AttributeTag.DriverItemName0)
                || !bag.ContainsProperty(VisionCustomTags.ImaqDxBusType))
            {
                return false;
            }

            var isProductNiCreatedForDevice = (bool)bag[AttributeTag.IsProductNI];

            // Stored as integers, so they are unboxed to int and then viewed as the enum types.
            var isPresentStatus = (IsPresentStatus)(int)bag[AttributeTag.IsPresentStatus];

            var busType = (AttrBusType)(int)bag[AttributeTag.ConnectsToBusType];

            bool isItemDevice = (bool)bag[AttributeTag.ItemIsDevice];

            resourceName = (string)bag[AttributeTag.DriverItemName0];

            var imaqDxBusType = (int)bag[VisionCustomTags.ImaqDxBusType];

            // Rejects NI products, devices marked not present, devices on any host bus and items
            // that are not devices; a camera reporting BUS_USB, for example, stops here and is
            // left to the third-party service.
            if (isProductNiCreatedForDevice
                || isPresentStatus == IsPresentStatus.NotPresent
                || busType != AttrBusType.BUS_NO_BUS
                || !isItemDevice)
            {
                return false;
            }

            // Only handle these cases, and fail in the rest.
            return imaqDxBusType == VisionConstants.ImaqDxSimulatedBus
                || imaqDxBusType == VisionConstants.ImaqDxDirectShowBus;
        }
    }

    /// <summary>
    /// Exported with the same tag as the built-in service, so both see the same resources; the
    /// built-in filter needs BUS_NO_BUS while this one needs BUS_USB or BUS_TCPIP, which keeps
    /// their matches apart.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("SupportedTags", new[] { "niimaqdx" })]
    internal sealed class ThirdPartyDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        public IEnumerable<string> SupportedTags => new[] { "niimaqdx" };

        public void CreateContentForResource(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IDiscoveryCreationContext helper)
        {
            var properties = backEnd.GetBagForResource(resource);

            XName catalogName;
            string deviceName;
            // catalogName stays null unless the filter returns true, so it is passed on only when
            // it is set.
            if (ShouldCreateContent(properties, out catalogName, out deviceName))
            {
                helper.CreateContentForResource(resource, catalogName, deviceName);
            }
        }

        /// <summary>
        /// Method that returns whether to create a resource
        ///     returns false if it should not create the resource
        /// </summary>
        bool ShouldCreateContent(
            IReadOnlyPropertyBag bag,
            out XName catalogName,
            out string resourceName)
        {
            catalogName = null;
            resourceName = string.Empty;
            // The same presence checks as the built-in filter, without the ImaqDx bus-type tag.
            if (bag == null
                || !bag.ContainsProperty(AttributeTag.IsProductNI)
                || !bag.ContainsProperty(AttributeTag.IsPresentStatus)
                || !bag.ContainsProperty(AttributeTag.ConnectsToBusType)
                || !bag.ContainsProperty(AttributeTag.ItemIsDevice)
                || !bag.ContainsProperty(AttributeTag.DriverItemName0))
            {
                return false;
            }

            var isProductNiCreatedForDevice = (bool)bag[AttributeTag.IsProductNI];

            var isPresentStatus = (IsPresentStatus)(int)bag[AttributeTag.IsPresentStatus];

            var busType = (AttrBusType)(int)bag[AttributeTag.ConnectsToBusType];

            bool isItemDevice = (bool)bag[AttributeTag.ItemIsDevice];

            resourceName = (string)bag[AttributeTag.DriverItemName0];

            // Bus type is left out of this test because the switch below decides it.
            if (isProductNiCreatedForDevice
                || isPresentStatus == IsPresentStatus.NotPresent
                || !isItemDevice)
            {
                return false;
            }

            // BUS_USB maps to a USB camera and BUS_TCPIP to an Ethernet camera; any other bus
            // type, including BUS_NO_BUS, creates nothing.
            switch (busType)
            {
                case AttrBusType.BUS_USB:
                    catalogName = UsbCameraCatalogItem.Name;
                    return true;

                case AttrBusType.BUS_TCPIP:
                    catalogName = EthernetCameraCatalogItem.Name;
                    return true;

                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Attribute tags that are not members of AttributeTag; each one pairs an identifier with the
    /// type of value the bag stores under it.
    /// </summary>
    internal class VisionCustomTags
    {
        /// <summary>
        /// Read as an int by the built-in discovery filter and compared with the simulated and
        /// DirectShow bus constants.
        /// </summary>
        public static readonly AttributeTag ImaqDxBusType = new AttributeTag(0x07009000, PropertyType.Int32);
        /// <summary>
        /// These string-valued tags are copied into the matching Vision symbols by
        /// VisionSystemApiResourceChangeService.
        /// </summary>
        public static readonly AttributeTag SignalType = new AttributeTag(0x0700E000, PropertyType.String);
        public static readonly AttributeTag OnBoardMemory = new AttributeTag(0x0700F000, PropertyType.String);
        public static readonly AttributeTag MaxPcieLaneWidth = new AttributeTag(0x07010000, PropertyType.String);
        public static readonly AttributeTag CurrentPcieLaneWidth = new AttributeTag(0x07011000, PropertyType.String);
        public static readonly AttributeTag MaxPcieLinkSpeed = new AttributeTag(0x07012000, PropertyType.String);
        public static readonly AttributeTag CurrentPcieLinkSpeed = new AttributeTag(0x07013000, PropertyType.String);
    }
}
