using System.Xml.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    #region cRIO-generic

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(CrioGenericModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class CrioGenericModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// Unlike the NI stems, this one has no "NI_" prefix and is not a model number. The
        /// function item below also uses it as its model name. The @ prefix changes nothing, since
        /// the text has no backslashes or quotes.
        /// </summary>
        private const string LocalName = @"cRIO-generic";
        /// <summary>
        /// Product ID for cRIO-generic
        /// </summary>
        private const int ProductId = 65491;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Only LocalName reaches the builder. ProductId is used solely through the class
            // attribute, which is why it must be a const.
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(CrioGenericFunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class CrioGenericFunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// This duplicates CrioGenericModuleCatalogItem.LocalName; renaming one without the other
        /// splits the pair. The function Name becomes "cRIO-generic.Function".
        /// </summary>
        private const string LocalName = @"cRIO-generic";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // There is no ModelName here. LocalName fills both arguments, so the model passed is
            // "cRIO-generic" rather than a number as in the NI items.
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, LocalName);
        }
    }
    #endregion
    #region NI-9201

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9201ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9201ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// Declared before Name here, unlike in CSeriesModuleCatalogItems.cs. Because it is a
        /// const, declaration order does not affect the Name initializer either way.
        /// </summary>
        private const string LocalName = @"NI_9201";
        /// <summary>
        /// Product ID for NI 9201
        /// </summary>
        private const int ProductId = 28836;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The module path takes only LocalName. The model number "9201" is used only by the
            // function item.
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9201FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9201FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Must match NI9201ModuleCatalogItem.LocalName. The module Name is "NI_9201" and the
        /// function Name is "NI_9201.Function".
        /// </summary>
        private const string LocalName = @"NI_9201";
        /// <summary>
        /// LocalName without its "NI_" prefix; keep the two in step when editing.
        /// </summary>
        private const string ModelName = @"9201";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Receives both stem and model number, unlike the module path.
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9203

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9203ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9203ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// Shared stem for the NI 9203 pair. Its ProductId, read by the attribute, must stay a
        /// compile-time constant.
        /// </summary>
        private const string LocalName = @"NI_9203";
        /// <summary>
        /// Product ID for NI 9203
        /// </summary>
        private const int ProductId = 28969;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9203FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9203FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// The function Name becomes "NI_9203.Function".
        /// </summary>
        private const string LocalName = @"NI_9203";
        /// <summary>
        /// "9203" is LocalName without "NI_".
        /// </summary>
        private const string ModelName = @"9203";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9205

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9205ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9205ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9205. Its module Name is "NI_9205".
        /// </summary>
        private const string LocalName = @"NI_9205";
        /// <summary>
        /// Product ID for NI 9205
        /// </summary>
        private const int ProductId = 29771;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9205FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9205FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Must equal NI9205ModuleCatalogItem.LocalName; the function Name is "NI_9205.Function".
        /// </summary>
        private const string LocalName = @"NI_9205";
        private const string ModelName = @"9205";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9206

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9206ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9206ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9206. The attribute reads this class's const ProductId.
        /// </summary>
        private const string LocalName = @"NI_9206";
        /// <summary>
        /// Product ID for NI 9206
        /// </summary>
        private const int ProductId = 29163;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9206FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9206FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        private const string LocalName = @"NI_9206";
        /// <summary>
        /// "9206" is the stem minus "NI_" and is passed as the model argument.
        /// </summary>
        private const string ModelName = @"9206";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9209

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9209ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9209ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9209. Only ProductId distinguishes this module's attribute from the
        /// others.
        /// </summary>
        private const string LocalName = @"NI_9209";
        /// <summary>
        /// Product ID for NI 9209
        /// </summary>
        private const int ProductId = 30707;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9209FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9209FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Must match the NI 9209 module stem; the function Name is "NI_9209.Function".
        /// </summary>
        private const string LocalName = @"NI_9209";
        private const string ModelName = @"9209";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9210

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9210ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9210ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9210. Its module Name is "NI_9210".
        /// </summary>
        private const string LocalName = @"NI_9210";
        /// <summary>
        /// Product ID for NI 9210
        /// </summary>
        private const int ProductId = 30897;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9210FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9210FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        private const string LocalName = @"NI_9210";
        /// <summary>
        /// "9210" is passed with the stem to the function builder.
        /// </summary>
        private const string ModelName = @"9210";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9211

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9211ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9211ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9211. Its ProductId is consumed only through the class attribute.
        /// </summary>
        private const string LocalName = @"NI_9211";
        /// <summary>
        /// Product ID for NI 9211
        /// </summary>
        private const int ProductId = 28835;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9211FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9211FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Must match the module stem; the function Name is "NI_9211.Function".
        /// </summary>
        private const string LocalName = @"NI_9211";
        private const string ModelName = @"9211";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9213

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9213ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9213ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9213. Its module Name is "NI_9213".
        /// </summary>
        private const string LocalName = @"NI_9213";
        /// <summary>
        /// Product ID for NI 9213
        /// </summary>
        private const int ProductId = 29603;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9213FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9213FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        private const string LocalName = @"NI_9213";
        /// <summary>
        /// "9213" is the stem without "NI_".
        /// </summary>
        private const string ModelName = @"9213";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9214

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9214ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9214ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9214. The attribute needs ProductId as a constant.
        /// </summary>
        private const string LocalName = @"NI_9214";
        /// <summary>
        /// Product ID for NI 9214
        /// </summary>
        private const int ProductId = 29934;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9214FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9214FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Must match the module stem; the function Name is "NI_9214.Function".
        /// </summary>
        private const string LocalName = @"NI_9214";
        private const string ModelName = @"9214";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
    #region NI-9215

    /// <summary>
    /// Catalog item for connector
    /// </summary>
    [ExportItemToCatalog(typeof(NI9215ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9215ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// The stem for NI 9215. Its module Name is "NI_9215".
        /// </summary>
        private const string LocalName = @"NI_9215";
        /// <summary>
        /// Product ID for NI 9215
        /// </summary>
        private const int ProductId = 28838;
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    /// <summary>
    /// Catalog item for connector function
    /// </summary>
    [ExportItemToCatalog(typeof(NI9215FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9215FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        private const string LocalName = @"NI_9215";
        /// <summary>
        /// "9215" is the stem minus "NI_"; change both together.
        /// </summary>
        private const string ModelName = @"9215";
        /// <summary>
        /// The XML name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + @".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
    #endregion
}
