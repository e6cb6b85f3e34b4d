using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
	/// <summary>IO module function on a cRIO chassis.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CrioIOModuleFunction) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CrioIOModuleFunctionKind))]
	public class CrioIOModuleFunctionKind : ModuleFunctionKind
	{
		#region Constants
        /// <summary>The XName for the Crio IO Module Function Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CrioIoModuleFunction", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>A cRIO chassis containing one or more IO Modules in which at least one IO Module function exists.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CrioChassis) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CrioChassisKind))]
	public class CrioChassisKind : ChassisKind
	{
		#region Constants
        /// <summary>The XName for the Crio Chassis Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CrioChassis", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>The CRIO system controller. Not present on all CRIO chassis models.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CrioSystemController) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CrioSystemControllerKind))]
	public class CrioSystemControllerKind : DeviceKind
	{
		#region Constants
        /// <summary>The XName for the Crio System Controller Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CrioSystemControllerKind", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>The CRIO chassis models that have a single USB port.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CrioUsbDevice) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CrioUsbDeviceKind))]
	public class CrioUsbDeviceKind : DeviceKind
	{
		#region Constants
        /// <summary>The XName for the Crio Usb Device Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CrioUsbDevice", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>The CRIO FPGA chip.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CrioFpga) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CrioFpgaKind))]
	public class CrioFpgaKind : DeviceKind
	{
		#region Constants
        /// <summary>The XName for the Crio Fpga Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CrioFpga", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CrioTargetCompilationResults) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CrioTargetCompilationResultsKind))]
	public class CrioTargetCompilationResultsKind : ProcessKind
	{
		#region Constants
        /// <summary>The XName for the Crio Target Compilation Results Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CrioTargetCompilationResults", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>An R series DAQ or eDAQ Board. It derives from a Crio IO Module Function.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.RSeriesBoard) - User edits will be discarded.</remarks>
	[ExportKind(typeof(RSeriesBoardKind))]
	public class RSeriesBoardKind : CrioIOModuleFunctionKind
	{
		#region Constants
        /// <summary>The XName for the R Series Board Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.RSeriesBoard", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>A kind to group multiple boards into on the same CRIO chassis to represent a combo module with multiple functions existing on the same module board.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.RSeriesBoardFormFactor) - User edits will be discarded.</remarks>
	[ExportKind(typeof(RSeriesBoardFormFactorKind))]
	public class RSeriesBoardFormFactorKind : ModuleKind
	{
		#region Constants
        /// <summary>The XName for the R Series Board Form Factor Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.RSeriesBoardFormFactor", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>A container representing the physical IO modules connected to a user's cRIO system.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.RSeriesIOContainer) - User edits will be discarded.</remarks>
	[ExportKind(typeof(RSeriesIOContainerKind))]
	public class RSeriesIOContainerKind : ProcessKind
	{
		#region Constants
        /// <summary>The XName for the R Series IO Container Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.RSeriesIoContainer", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>An C series module function on a cRIO chassis.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CSeriesModuleFunction) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CSeriesModuleFunctionKind))]
	public class CSeriesModuleFunctionKind : CrioIOModuleFunctionKind
	{
		#region Constants
        /// <summary>The XName for the C Series Module Function Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CSeriesModuleFunction", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>A kind to group multiple modules into on the same CRIO chassis to represent a combo module with multiple functions existing on the same module.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CSeriesModuleFormFactor) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CSeriesModuleFormFactorKind))]
	public class CSeriesModuleFormFactorKind : ModuleKind
	{
		#region Constants
        /// <summary>The XName for the C Series Module Form Factor Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Process.CSeriesModuleFormFactor", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}
	/// <summary>A C series connector kind.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Kind.CSeriesConnectorPort) - User edits will be discarded.</remarks>
	[ExportKind(typeof(CSeriesConnectorPortKind))]
	public class CSeriesConnectorPortKind : ConnectorPortKind
	{
		#region Constants
        /// <summary>The XName for the C Series Connector Port Kind.</summary>
        public static readonly KindName Name = KindName.Get( "Port.CSeriesConnector", CrioSymbols.CrioModelPersistenceNamespace); 
		#endregion
	}		
}
