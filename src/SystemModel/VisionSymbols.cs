using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// The Vision Symbols.
    /// </summary>
    [ExportSymbols(VisionSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class VisionSymbols : SymbolsExport
    {
        /// <summary>
        /// Every symbol below is keyed by this namespace, and the schema exports the same string,
        /// so changing it leaves property values already saved under the old name unmatched.
        /// </summary>
        private static readonly System.Xml.Linq.XNamespace _xmlNamespace = VisionSystemModelNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// The PCI/PXI bus number (not auto detected devices)
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PciBus = DynamicPropertySymbol.CreateBuilder<uint>("PciBus", _xmlNamespace)
            .WithDefaultValue(0u)
            .WithSerializer(PropertySerializers.UnsignedIntegerSerializer).ToSymbol();

        /// <summary>
        /// The PCI/PXI device number (not auto detected devices)
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PciDevice = DynamicPropertySymbol.CreateBuilder<uint>("PciDevice", _xmlNamespace)
            .WithDefaultValue(0u)
            .WithSerializer(PropertySerializers.UnsignedIntegerSerializer).ToSymbol();

        /// <summary>
        /// The signal type.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SignalType = DynamicPropertySymbol.CreateBuilder<string>("SignalType", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// The amount of onboard memory for the camera.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> OnBoardMemory = DynamicPropertySymbol.CreateBuilder<string>("OnBoardMemory", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// For PCIe devices, the max lane width of the link (e.g. x4)
        /// </summary>
        public static readonly DynamicPropertySymbol<string> MaxPcieLaneWidth = DynamicPropertySymbol.CreateBuilder<string>("MaxPcieLaneWidth", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// For PCIe devices, the actual lane width of the link (e.g. x4)
        /// </summary>
        public static readonly DynamicPropertySymbol<string> CurrentPcieLaneWidth = DynamicPropertySymbol.CreateBuilder<string>("CurrentPcieLaneWidth", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// For PCIe devices, the max link speed of the link (e.g. 250 MB/sec)
        /// </summary>
        public static readonly DynamicPropertySymbol<string> MaxPcieLinkSpeed = DynamicPropertySymbol.CreateBuilder<string>("MaxPcieLinkSpeed", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// For PCIe devices, the actual link speed of the link (e.g. 250 MB/sec)
        /// </summary>
        public static readonly DynamicPropertySymbol<string> CurrentPcieLinkSpeed = DynamicPropertySymbol.CreateBuilder<string>("CurrentPcieLinkSpeed", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// For network devices, the hostname of the device.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Hostname = DynamicPropertySymbol.CreateBuilder<string>("Hostname", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();
    }
}
