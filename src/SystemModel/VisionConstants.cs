namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Vision style constants
    /// </summary>
    internal static class VisionConstants
    {
        /// <summary>
        /// Expert name for ni-imaqdx package.
        /// </summary>
        internal const string NiImaqDxSystemApiExpertName = "niimaqdx";

        /// <summary>
        /// Expert name for ni-imaq package.
        /// </summary>
        internal const string NiImaqSystemApiExpertName = "niimaq";

        /// <summary>
        /// Driver package name for ni-imaqdx package.
        /// </summary>
        internal const string NiImaqDxDriverPackageName = "ni-imaqdx";

        /// <summary>
        /// Runtime package name for ni-imaqdx package.
        /// </summary>
        internal const string NiImaqDxRuntimePackageName = "ni-imaqdx-runtime";

        /// <summary>
        /// The help domain for any documentation.
        /// </summary>
        internal const string VisionSystemDesignerHelpDomain = "NI.Vision.Design";

        /// <summary>
        /// The command id to use for PCI bus. 
        /// </summary>
        internal const string PciBusCommandId = "VisionPciBusCommand";

        /// <summary>
        /// The command id to use for PCI device. 
        /// </summary>
        internal const string PciDeviceCommandId = "VisionPciDeviceCommand";

        /// <summary>
        /// The command id to use for signal type. 
        /// </summary>
        internal const string SignalTypeCommandId = "VisionSignalTypeCommand";

        /// <summary>
        /// The command id to use for onboard memory. 
        /// </summary>
        internal const string OnBoardMemoryCommandId = "VisionOnBoardMemoryCommand";

        /// <summary>
        /// The command id to use for maximum pcie lane width. 
        /// </summary>
        internal const string MaxPcieLaneWidthCommandId = "VisionMaxPcieLaneWidthCommand";

        /// <summary>
        /// The command id to use for current pcie lane width. 
        /// </summary>
        internal const string CurrentPcieLaneWidthCommandId = "VisionCurrentPcieLaneWidthCommand";

        /// <summary>
        /// The command id to use for maximum pcie link speed. 
        /// </summary>
        internal const string MaxPcieLinkSpeedCommandId = "VisionMaxPcieLinkSpeedCommand";

        /// <summary>
        /// The command id to use for current pcie link speed. 
        /// </summary>
        internal const string CurrentPcieLinkSpeedCommandId = "VisionCurrentPcieLinkSpeedCommand";

        /// <summary>
        /// The command id to use for host name. 
        /// </summary>
        internal const string HostnameCommandId = "VisionHostnameCommand";

        /// <summary>
        /// The command id to use for IP Address. 
        /// </summary>
        internal const string IpAddressCommandId = "VisionIPAddressCommand";

        /// <summary>
        /// The URI path for the port associated vision camera frame grabber icon for small size.
        /// </summary>
        internal const string UsbCameraSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/MachineVisionUSB_16x16.xml";

        /// <summary>
        /// The URI path for the port associated vision camera frame grabber icon for part size.
        /// </summary>
        internal const string UsbCameraPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/MachineVisionUSB40x40.xml";

        /// <summary>
        /// The URI path for the port associated vision camera frame grabber icon for large size.
        /// </summary>
        internal const string UsbCameraIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/IconView_MachineVisionUSB160x160.xml";

        /// <summary>
        /// The URI path for the port associated vision camera frame grabber icon for small size.
        /// </summary>
        internal const string EthernetCameraSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SmartCameraGiGE_16x16.xml";

        /// <summary>
        /// The URI path for the port associated ethernet camera frame grabber icon for part size.
        /// </summary>
        internal const string EthernetCameraPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SmartCameraGiGE40x40.xml";

        /// <summary>
        /// The URI path for the port associated ethernet camera frame grabber icon for large size.
        /// </summary>
        internal const string EthernetCameraIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/IconView_MachineVisionEthernet160x160.xml";

        /// <summary>
        /// The URI path for the port associated builtin camera frame grabber icon for small size.
        /// </summary>
        internal const string BuiltInCameraSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera_16x16.xml";

        /// <summary>
        /// The URI path for the port associated builtin camera frame grabber icon for part size.
        /// </summary>
        internal const string BuiltInCameraPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera24x24.xml";

        /// <summary>
        /// The URI path for the port associated builtin camera frame grabber icon for large size.
        /// </summary>
        internal const string BuiltInCameraIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/SimulatedCamera40x40.xml";

        /// <summary>
        /// The URI path for the port associated frame grabber icon for small size.
        /// </summary>
        internal const string CameraLinkConnectorSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink_16x16.xml";

        /// <summary>
        /// The URI path for the port associated frame grabber icon for large size.
        /// </summary>
        internal const string CameraLinkConnectorIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/CameraLink40x40.xml";

        /// <summary>
        /// The URI path for frame grabber camera link icon for small size.
        /// </summary>
        internal const string FrameGrabberCameraLinkSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink_16x16.xml";

        /// <summary>
        /// The URI path for frame grabber camera link icon for part size.
        /// </summary>
        internal const string FrameGrabberCameraLinkPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink24x24.xml";

        /// <summary>
        /// The URI path for frame grabber camera link icon for large size.
        /// </summary>
        internal const string FrameGrabberCameraLinkIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesign.Plugin;component/Resources/NineGridImages/FrameGrabberCameraLink40x40.xml";

        /// <summary>
        /// Simulated bus value returned from IMAQdx API. ASCII hex value for ' sim'.
        /// </summary>
        internal const int ImaqDxSimulatedBus = 0x2073696D;

        /// <summary>
        /// Direct Show bus value returned from IMAQdx API. ASCII hex value for 'dshw'.
        /// </summary>
        internal const int ImaqDxDirectShowBus = 0x64736877;
    }
}
