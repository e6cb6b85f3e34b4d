/*
 * Defines five cRIO chassis catalog entries, each a class exported to the catalog by attributes
 * that attach a hardware identifier built from its ProductId, manual hardware detection and
 * embedded-controller platform support. Each Build call forwards the class constants plus fixed
 * numeric and boolean arguments to the shared CrioChassisBuilder.BuildCrioChassis, which fills the
 * given ICatalogItemBuilder, so the classes differ only in those values. Each static Name joins
 * LocalName with the cRIO persistence namespace into an XName. The unsupported-chassis entry is
 * exported with Excluded access, unlike the four model entries.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.Linq;
using System.Xml.Linq;



namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9055) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9055CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, ProductId)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioChassis9055CatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        /// <summary>
        /// Read both by the hardware identifier attribute on the class and by Build, so changing it
        /// alters the hardware match and the built catalog item together.
        /// </summary>
        private const int ProductId = 31275;
        /// <summary>
        /// Passed as the first argument to BuildCrioChassis; LocalName repeats it after the cRIO-
        /// prefix, the same form CrioChassisInfo builds for CatalogName, so keep the two in step.
        /// </summary>
        private const string ModelNumber = @"9055";
        /// <summary>
        /// Zero in every entry here; it is forwarded as the final argument of BuildCrioChassis.
        /// </summary>
        private const int BusType = 0;
        private const string LocalName = @"cRIO-9055";

        /// <summary>The XName for this process.</summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSymbols.CrioModelPersistenceNamespace);
        #endregion


		#region Methods
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Passes 4 and 2 as the numeric arguments, while the 9056, 9057 and 9058 entries pass
            // 8 as the first of them.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 2, true, true, false, BusType);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9056) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9056CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, ProductId)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioChassis9056CatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        /// <summary>
        /// Like every ProductId here, also consumed by the class's hardware identifier attribute.
        /// </summary>
        private const int ProductId = 31199;
        private const string ModelNumber = @"9056";
        private const int BusType = 0;
        private const string LocalName = @"cRIO-9056";

        /// <summary>The XName for this process.</summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSymbols.CrioModelPersistenceNamespace);
        #endregion


		#region Methods
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Differs from the 9057 call only in the second numeric argument, 1 instead of 2,
            // apart from the model number and product ID.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 1, true, true, false, BusType);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9057) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9057CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, ProductId)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioChassis9057CatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        private const int ProductId = 31200;
        private const string ModelNumber = @"9057";
        private const int BusType = 0;
        private const string LocalName = @"cRIO-9057";

        /// <summary>The XName for this process.</summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSymbols.CrioModelPersistenceNamespace);
        #endregion


		#region Methods
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Same arguments as the 9058 entry apart from ModelNumber and ProductId, so the two
            // chassis are built alike.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, false, BusType);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9058) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9058CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, ProductId)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioChassis9058CatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        private const int ProductId = 31274;
        private const string ModelNumber = @"9058";
        private const int BusType = 0;
        private const string LocalName = @"cRIO-9058";

        /// <summary>The XName for this process.</summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSymbols.CrioModelPersistenceNamespace);
        #endregion


		#region Methods
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Matches the 9057 call; only the constants above tell the two items apart.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, false, BusType);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioUnsupportedChassis) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioUnsupportedChassisCatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Excluded)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, ProductId)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioUnsupportedChassisCatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        /// <summary>
        /// Shared with the hardware identifier attribute, as in the model entries, although this
        /// class is excluded from the catalog by the AccessModifier on its export attribute.
        /// </summary>
        private const int ProductId = 36848;
        /// <summary>
        /// Not numeric, unlike the other entries; it still yields LocalName after the cRIO- prefix.
        /// </summary>
        private const string ModelNumber = @"UnsupportedChassis";
        private const int BusType = 0;
        private const string LocalName = @"cRIO-UnsupportedChassis";

        /// <summary>The XName for this process.</summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSymbols.CrioModelPersistenceNamespace);
        #endregion


		#region Methods
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Passes 0 as the second numeric argument and false for the first two booleans, where
            // every other entry passes 1 or 2 and true, true; the third boolean is false
            // throughout.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 0, false, false, false, BusType);
		}
		#endregion
	}		
}
