using NationalInstruments.CommonModel;
using NationalInstruments.Resources;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Error messages for cRIO devices.
    /// </summary>
    internal static class CrioErrorMessage
    {
        /// <summary>
        /// The target resource dictionary name containing cRIO builds.
        /// </summary>
        public const string ResourceDictionaryName = "CrioChassisMessages";

        /// <summary>
        /// Each descriptor uses its own field name as the message key in the CrioChassisMessages
        /// dictionary. Renaming a field changes its key, so the resource entry must be renamed to
        /// match.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey) =>
            new MessageDescriptor(ResourceDictionaryName, messageKey);

        /// <summary>
        /// The chassis on the target cRIO device is not supported.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedCompactRioChassis = CreateMessageDescriptor(nameof(UnsupportedCompactRioChassis));

        /// <summary>
        ///  Module doesn't support FPGA.
        /// </summary>
        public static readonly MessageDescriptor ModuleDoesNotSupportFPGA = CreateMessageDescriptor(nameof(ModuleDoesNotSupportFPGA));

        /// <summary>
        /// Module doesn't support real-time scan mode.
        /// </summary>
        public static readonly MessageDescriptor ModuleDoesNotSupportRealTimeScanMode = CreateMessageDescriptor(nameof(ModuleDoesNotSupportRealTimeScanMode));
    }
}
