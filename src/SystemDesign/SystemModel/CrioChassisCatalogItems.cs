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
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, 31275)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioChassis9055CatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        private const int ProductId = 31275;
        private const string ModelNumber = @"9055";
        private const int BusType = 0;
        private const string LocalName = @"cRIO-9055";

        /// <summary>The XName for this process.</summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSymbols.CrioModelPersistenceNamespace);
        #endregion


		#region Methods
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(CrioChassis9055CatalogItem.ModelNumber, CrioChassis9055CatalogItem.ProductId, (ICatalogBuilderHelper)builder, 4, 2, true, true, false, 0);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9056) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9056CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, 31199)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioChassis9056CatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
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
            CrioChassisBuilder.BuildCrioChassis(CrioChassis9056CatalogItem.ModelNumber, CrioChassis9056CatalogItem.ProductId, (ICatalogBuilderHelper)builder, 8, 1, true, true, false, 0);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9057) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9057CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, 31200)]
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
            CrioChassisBuilder.BuildCrioChassis(CrioChassis9057CatalogItem.ModelNumber, CrioChassis9057CatalogItem.ProductId, (ICatalogBuilderHelper)builder, 8, 2, true, true, false, 0);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioChassis9058) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioChassis9058CatalogItem))]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, 31274)]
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
            CrioChassisBuilder.BuildCrioChassis(CrioChassis9058CatalogItem.ModelNumber, CrioChassis9058CatalogItem.ProductId, (ICatalogBuilderHelper)builder, 8, 2, true, true, false, 0);
		}
		#endregion
	}
	
		
	/// <summary>Chassis for cRIO Catalog Item.</summary>
	/// <remarks>Generated from CrioModelRoot.xml (Catalog.CrioUnsupportedChassis) - User edits will be discarded.</remarks>  
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(CrioUnsupportedChassisCatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Excluded)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(0, 0, 36848)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.Manual)]
	[NationalInstruments.SystemManagement.WithPlatformSupportMetadataAttribute(NationalInstruments.SystemManagement.PlatformSupportType.EmbeddedController)]
	public class CrioUnsupportedChassisCatalogItem : ICatalogItemExport<CrioChassisKind>
	{
		#region Constants		
        private const int ProductId = 36848;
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
            CrioChassisBuilder.BuildCrioChassis(CrioUnsupportedChassisCatalogItem.ModelNumber, CrioUnsupportedChassisCatalogItem.ProductId, (ICatalogBuilderHelper)builder, 4, 0, false, false, false, 0);
		}
		#endregion
	}		
}
