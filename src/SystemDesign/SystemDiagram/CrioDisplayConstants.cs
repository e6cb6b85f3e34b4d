using System.Xml.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Displaying constants for Compact RIO
    /// </summary>
    public static class CrioDisplayConstants
    {
        /// <summary>
        /// Used for prototype of unsupported chassis message, the chassis reported from the target is unsupported.
        /// </summary>
        public const string UnsupportedChassisName = "crio-UnsupportedChassis";

        /// <summary>
        /// CompactRio Platform UniqueId. This is for display category in palette view.
        /// </summary>
        public static readonly XName CrioPlatformUniqueId =
            (XNamespace)"http://www.ni.com/CompactRio/SystemDiagram" + "Compact_RIO_Devices";

        /// <summary>
        /// RSeries Platform UniqueId. This is for display category in palette view.
        /// </summary>
        public static readonly XName RSeriesPlatformUniqueId =
            (XNamespace)"http://www.ni.com/CompactRio/SystemDiagram" + "R_Series_Boards";

        /// <summary>
        /// CSeries Platform UniqueId. This is for display category in palette view.
        /// </summary>
        public static readonly XName CSeriesPlatformUniqueId =
            (XNamespace)"http://www.ni.com/CompactRio/SystemDiagram" + "C_Series_Modules";
    }
}
