/*
 * Validates and proposes hardware aliases for a CompactRIO chassis. A name must first pass a local
 * character-pattern check before the base service applies its own checks, and a new chassis is
 * always offered "cRIO1" as its default alias.
 */
using System.Text.RegularExpressions;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    internal class CrioChassisHardwareAliasService : HardwareAliasService
    {
        internal const string DefaultCrioChassisName = "cRIO1";
        /// <summary>
        /// Requires a leading letter or digit followed only by letters, digits or underscores. For
        /// example, "cRIO1" and "9_a" match, while "_a", "my-rio" and the empty string do not.
        /// </summary>
        private Regex _validNameRegex = new Regex("^[A-Za-z0-9][A-Za-z0-9_]*$");

        public override bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
        {
            // A pattern failure returns at once, so the base validation never runs for it. A null
            // alias makes Regex.IsMatch throw ArgumentNullException.
            if (!this._validNameRegex.IsMatch(hardwareAlias))
            {
                message = LocalizedStrings.InvalidChassisDeviceName;
                return false;
            }
                
            return base.ValidateHardwareAlias(hardwareAlias, content, out message);
        }

        public override string GetDefaultHardwareAlias(ISystemModelContent content)
        {
            // The same constant is returned whatever the content, so any uniqueness handling is
            // left to callers.
            return DefaultCrioChassisName;
        }
    }
}
