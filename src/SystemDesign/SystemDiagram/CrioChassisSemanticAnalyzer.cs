/*
 * Reports an unsupported-chassis error when the content's model name equals
 * CrioDisplayConstants.UnsupportedChassisName, ignoring case.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    public class CrioChassisSemanticAnalyzer : ErrorDetector
    {
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // The process must be ISystemModelContent, or the cast throws. The comparison is
            // ordinal and ignores case, so casing differences still match.
            if (((ISystemModelContent)process).GetValue<string>(Symbols.ModelName).Equals(CrioDisplayConstants.UnsupportedChassisName, StringComparison.OrdinalIgnoreCase))
            {
                reporter.SetErrorOnResource((ISystemModelContent)process, CrioErrorMessage.UnsupportedCompactRioChassis);
            }
        }
    }
}
