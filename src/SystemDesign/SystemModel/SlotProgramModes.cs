using System;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// The program modes of a C Series module slot (NI System Configuration's module program mode values).
    /// </summary>
    [Flags]
    public enum SlotProgramModes
    {
        /// <summary>No program mode.</summary>
        None = 0,

        /// <summary>The module is accessed by the real-time CPU.</summary>
        RealTimeCpu = 1,

        /// <summary>The module is accessed through the real-time scan engine.</summary>
        RealTimeScan = 2,

        /// <summary>The module is accessed by LabVIEW FPGA.</summary>
        LabVIEWFpga = 4,
    }
}
