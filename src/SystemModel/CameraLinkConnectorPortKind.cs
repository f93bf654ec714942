using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesign.SystemModel
{
    /// <summary>
    /// Models connectors on cameras that utilize the CameraLink connector port.
    /// </summary>
    [ExportKind(typeof(CameraLinkConnectorPortKind))]
    public class CameraLinkConnectorPortKind : ConnectorPortKind
    {
        /// <summary>
        /// The name of the kind of connector.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Vision.CameraLinkConnector", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");
    }
}
