/*
 * Registers catalog entries for a set of C Series modules, one region per model number. Each
 * region holds a function-kind item, built through CSeriesModuleBuilder.BuildCSeriesModuleFunction
 * under an XML name of the form NI_nnnn.Function. For every model except NI 9242 there is also a
 * form-factor item, built through CSeriesModuleBuilder.BuildCSeriesModule under the bare NI_nnnn
 * name and tagged with hardware identifier metadata. The classes hold no instance state and differ
 * only in their names and constants, so adding a model means copying a region and changing its
 * class names, typeof arguments and constants together.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    #region NI 9242

    /// <summary>
    /// Exports the function item with public catalog access. The typeof argument names this class
    /// itself, and every item in the file follows that pattern, so a copied region needs it changed
    /// along with the class name.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9242FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9242FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Computed once when the type initializes. LocalName is a const and is fixed at compile
        /// time, so declaring it after this field does no harm. Example: "NI_9242" + ".Function"
        /// gives the local name NI_9242.Function in the CRIO system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <summary>
        /// Passed unchanged to the builder and also used as the stem of Name above.
        /// </summary>
        private const string LocalName = "NI_9242";
        /// <summary>
        /// Holds the model number without the NI_ prefix. It is a separate literal, not derived
        /// from LocalName, so an edit to one leaves the other as it was.
        /// </summary>
        private const string ModelName = "9242";

        /// <summary>
        /// Keeps no state and only forwards its constants, so all construction work happens inside
        /// CSeriesModuleBuilder.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Argument order is builder, local name, model name. Both strings have the same type,
            // so swapping them would still compile.
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    #endregion

    #region NI 9244

    /// <summary>
    /// Same export pattern as the NI 9242 item, with the type argument pointing at this class.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9244FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9244FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Yields NI_9244.Function. XName values with equal namespace and local name compare equal,
        /// so this suffix is what keeps the name apart from the module item's NI_9244 below.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9244";
        private const string ModelName = "9244";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// A form-factor item. Besides the catalog export, it carries hardware identifier metadata
    /// built from two leading arguments and this class's ProductId. The two leading arguments are
    /// the same in every module item in this file.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9244ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9244ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// Uses LocalName with no suffix, so the module and function items of one model share a
        /// stem but never a full name.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9244";
        /// <summary>
        /// Passed to the attribute above. Attribute arguments must be compile-time constants, which
        /// is why this is a const and not a static readonly field.
        /// </summary>
        private const int ProductId = 30440;

        /// <summary>
        /// Unlike the function item's Build, this one passes only the local name. No model string
        /// reaches BuildCSeriesModule.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9246

    /// <summary>
    /// Function item for NI 9246. Its shape is identical to the other function items; only the
    /// class name and strings differ.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9246FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9246FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9246.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9246";
        private const string ModelName = "9246";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9246. It pairs with the function item above only through the shared
    /// LocalName value; no code here links the two classes directly.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9246ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9246ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9246";
        /// <summary>
        /// No two module items in this file share a ProductId. A copied region that keeps an old
        /// value would tag two models with the same identifier.
        /// </summary>
        private const int ProductId = 30691;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9263

    /// <summary>
    /// Function item for NI 9263. The export attribute again passes this class's own type.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9263FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9263FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Public static readonly, so callers can refer to the catalog name without creating an
        /// instance of the item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9263";
        /// <summary>
        /// The string "9263" matches the digits of LocalName. Nothing checks that match; it holds
        /// only because both literals were written that way.
        /// </summary>
        private const string ModelName = "9263";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9263, using the same two leading metadata arguments as the others.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9263ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9263ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9263";
        /// <summary>
        /// The ProductId this model's module item passes to the attribute.
        /// </summary>
        private const int ProductId = 28839;

        public void Build(ICatalogItemBuilder builder)
        {
            // Build receives the builder from the catalog caller and returns nothing. Any result
            // is left in the builder by BuildCSeriesModule.
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9264

    /// <summary>
    /// Function item for NI 9264.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9264FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9264FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9264";
        private const string ModelName = "9264";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9264.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9264ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9264ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9264";
        /// <summary>
        /// Differs from the other module items only in this value and LocalName.
        /// </summary>
        private const int ProductId = 29430;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9265

    /// <summary>
    /// Function item for NI 9265.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9265FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9265FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9265.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9265";
        private const string ModelName = "9265";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9265.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9265ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9265ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9265";
        /// <summary>
        /// Value carried into the hardware identifier metadata for this model.
        /// </summary>
        private const int ProductId = 28972;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9266

    /// <summary>
    /// Function item for NI 9266.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9266FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9266FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9266";
        /// <summary>
        /// The model string passed as the third builder argument.
        /// </summary>
        private const string ModelName = "9266";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9266.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9266ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9266ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9266";
        /// <summary>
        /// ProductId for NI 9266. It is the largest value in the file, though nothing here depends
        /// on the order of these values.
        /// </summary>
        private const int ProductId = 30863;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9269

    /// <summary>
    /// Function item for NI 9269.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9269FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9269FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9269.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9269";
        private const string ModelName = "9269";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9269.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9269ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9269ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9269";
        /// <summary>
        /// ProductId for NI 9269.
        /// </summary>
        private const int ProductId = 29717;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9375

    /// <summary>
    /// Function item for NI 9375, the only model in the file whose number starts with 93. It is
    /// built exactly like the others.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9375FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9375FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9375";
        /// <summary>
        /// "9375" is the model string for this item.
        /// </summary>
        private const string ModelName = "9375";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9375.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9375ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9375ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9375";
        /// <summary>
        /// ProductId for NI 9375.
        /// </summary>
        private const int ProductId = 29444;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9401

    /// <summary>
    /// Function item for NI 9401.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9401FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9401FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9401";
        /// <summary>
        /// The model string for NI 9401.
        /// </summary>
        private const string ModelName = "9401";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9401.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9401ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9401ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9401";
        /// <summary>
        /// This value and NI 9403's are adjacent numbers, but each is its own literal. Changing one
        /// does not shift the other.
        /// </summary>
        private const int ProductId = 28976;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9403

    /// <summary>
    /// Function item for NI 9403.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9403FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9403FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9403.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9403";
        private const string ModelName = "9403";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9403.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9403ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9403ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9403";
        /// <summary>
        /// ProductId for NI 9403.
        /// </summary>
        private const int ProductId = 28977;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9411

    /// <summary>
    /// Function item for NI 9411.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9411FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9411FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9411";
        /// <summary>
        /// "9411" is the model string for this item.
        /// </summary>
        private const string ModelName = "9411";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9411.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9411ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9411ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9411";
        /// <summary>
        /// ProductId for NI 9411.
        /// </summary>
        private const int ProductId = 28829;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9423

    /// <summary>
    /// Function item for NI 9423.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9423FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9423FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9423.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9423";
        private const string ModelName = "9423";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9423.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9423ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9423ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9423";
        /// <summary>
        /// ProductId for NI 9423.
        /// </summary>
        private const int ProductId = 28830;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9425

    /// <summary>
    /// Function item for NI 9425.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9425FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9425FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9425";
        /// <summary>
        /// "9425" is the model string for this item.
        /// </summary>
        private const string ModelName = "9425";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9425.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9425ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9425ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9425";
        /// <summary>
        /// ProductId for NI 9425.
        /// </summary>
        private const int ProductId = 28975;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9426

    /// <summary>
    /// Function item for NI 9426.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9426FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9426FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9426.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9426";
        private const string ModelName = "9426";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9426.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9426ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9426ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9426";
        /// <summary>
        /// ProductId for NI 9426.
        /// </summary>
        private const int ProductId = 29546;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9474

    /// <summary>
    /// Function item for NI 9474.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9474FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9474FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9474";
        /// <summary>
        /// "9474" is the model string for this item.
        /// </summary>
        private const string ModelName = "9474";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9474.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9474ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9474ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9474";
        /// <summary>
        /// ProductId for NI 9474.
        /// </summary>
        private const int ProductId = 28832;

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion

    #region NI 9476

    /// <summary>
    /// Function item for NI 9476, the last region in the file.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9476FunctionCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class NI9476FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Gives NI_9476.Function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9476";
        /// <summary>
        /// "9476" is the model string for this item.
        /// </summary>
        private const string ModelName = "9476";

        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }

    /// <summary>
    /// Module item for NI 9476. Like every module item here, it is built from the same builder call
    /// and attribute shape as the rest.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9476ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9476ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private const string LocalName = "NI_9476";
        /// <summary>
        /// ProductId for NI 9476, passed to the attribute like the others.
        /// </summary>
        private const int ProductId = 28979;

        public void Build(ICatalogItemBuilder builder)
        {
            // Same delegation as every other module item. Any per-model difference in the built
            // entry can come only from the local name passed here.
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }

    #endregion
}
