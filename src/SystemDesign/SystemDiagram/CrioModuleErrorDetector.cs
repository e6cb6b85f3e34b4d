/*
 * Flags a module whose slot program mode is not valid for it by attaching a resource error to the
 * process. Errors are reported only for invalid LabVIEWFpga and RealTimeScan modes; an invalid
 * mode of any other kind, such as RealTimeCpu, passes without a report.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Validates that a given module actually supports the current SlotProgramMode, and reports an error if it doesn't.
    /// </summary>
    public class CrioModuleErrorDetector : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            var mode = SlotProgramModeService.GetSlotProgramMode(process);
            bool isValidProgramMode = CompactRioUtilities.IsValidProgramMode(process, mode);

            if (!isValidProgramMode && mode == SlotProgramModes.LabVIEWFpga)
            {
                // The cast assumes every checked process is also system model content; otherwise
                // it throws InvalidCastException.
                reporter.SetErrorOnResource((ISystemModelContent)process, CrioErrorMessage.ModuleDoesNotSupportFPGA);
            }
            else if (!isValidProgramMode && mode == SlotProgramModes.RealTimeScan)
            {
                reporter.SetErrorOnResource((ISystemModelContent)process, CrioErrorMessage.ModuleDoesNotSupportRealTimeScanMode);
            }
        }
    }
}
