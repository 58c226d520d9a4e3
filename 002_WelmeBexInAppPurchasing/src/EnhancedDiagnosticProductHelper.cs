using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// Defines the enhanced diagnostic add-on products and the categories they are grouped in
    /// </summary>
    public static class EnhancedDiagnosticProductHelper
    {
        /// <summary>
        /// Display names for each manufacturer group, kept in one place for reuse in product and
        /// category text.
        /// </summary>
        private static readonly string FordName;
        private static readonly string FordLincolnMercuryName;
        private static readonly string MazdaName;
        private static readonly string ToyotaName;
        private static readonly string ToyotaLexusScionName;
        private static readonly string NissanName;
        private static readonly string NissanInfinitiName;
        private static readonly string FcaName;
        private static readonly string FcaChryslerDodgeJeepRamFIATAlfaRomeoName;
        private static readonly string MitsubishiName;
        internal static readonly string GMName;
        internal static readonly string HondaName;
        internal static readonly string HondaAcuraName;
        internal static readonly string HyundaiName;
        internal static readonly string HyundaiKiaName;
        /// <summary>
        /// Each manufacturer's supported model years form a pair; keep the minimum at or below the
        /// maximum.
        /// </summary>
        internal static readonly int FordMinYear;
        internal static readonly int FordMaxYear;
        internal static readonly int MazdaMinYear;
        internal static readonly int MazdaMaxYear;
        internal static readonly int NissanMinYear;
        internal static readonly int NissanMaxYear;
        internal static readonly int ToyotaMinYear;
        internal static readonly int ToyotaMaxYear;
        internal static readonly int FcaMinYear;
        internal static readonly int FcaMaxYear;
        internal static readonly int MitsubishiMinYear;
        internal static readonly int MitsubishiMaxYear;
        /// <summary>
        /// Shared prefix for the in-app product identifiers.
        /// </summary>
        internal static readonly string BundleIdentifier;
        /// <summary>
        /// Controls whether a product covering every model year is offered alongside the per-year
        /// products.
        /// </summary>
        private static readonly bool IncludeAllModelYearAddOn;
        /// <summary>
        /// Source metadata from which ProductCategories is built; it must be populated before
        /// InitializeInAppProductIdentifiers runs, or Select throws.
        /// </summary>
        private static readonly List<InAppProductMetadataCategory> ProductMetadataCategories;

        /// <summary>
        /// Stays null until InitializeInAppProductIdentifiers runs; callers must initialize before
        /// reading.
        /// </summary>
        private static List<InAppProductIdentifierCategory> _productCategories;

        /// <summary>
        /// List of known product categories.
        /// Product categories determine how we present products to the
        /// end user in the UI.
        /// </summary>
        internal static List<InAppProductIdentifierCategory> ProductCategories
        {
            get => _productCategories;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => _productCategories = value;
        }

        /// <summary>
        /// Builds the product categories from the product metadata
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeInAppProductIdentifiers()
        {
            // Initialization runs only once; later calls keep the first list. There is no lock, so
            // two threads calling at the same time may each build a list.
            if (ProductCategories is not null)
            {
                return;
            }

            // Each metadata category becomes an identifier category that keeps only product
            // identifiers, in their original order; the remaining flags and text are copied as
            // they are.
            List<InAppProductIdentifierCategory> productCategories = ProductMetadataCategories.Select(metadataCategory => new InAppProductIdentifierCategory(metadataCategory.Name,
                    metadataCategory.Description,
                    metadataCategory.Products.Select(product => product.Identifier).ToList(),
                    metadataCategory.HasDownloadableContent,
                    metadataCategory.UsesSharedDatabase,
                    metadataCategory.Restrictions))
                .ToList();

            // Published only after the whole list is built, so readers never see a partly built
            // list.
            ProductCategories = productCategories;
        }
    }

    /// <summary>
    /// A product category which represents a logical grouping of in-app purchases
    /// </summary>
    internal class InAppProductMetadataCategory
    {
        /// <summary>
        /// Every field is readonly, so a category cannot change after it is built.
        /// </summary>
        private readonly string _name;
        private readonly string _description;
        private readonly List<InAppProductMetadata> _products;
        private readonly string _restrictions;
        private readonly bool _usesSharedDatabase;
        private readonly bool _hasDownloadableContent;

        /// <summary>
        /// A product category which represents a logical grouping of in-app purchases
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal InAppProductMetadataCategory(string name,
                                              string description,
                                              List<InAppProductMetadata> products,
                                              bool hasDownloadableContent,
                                              bool usesSharedDatabase = false)
        {
            // This constructor never sets restrictions, so Restrictions stays null for these
            // categories.
            _name = name;
            _description = description;
            _products = products;
            _usesSharedDatabase = usesSharedDatabase;
            _hasDownloadableContent = hasDownloadableContent;
        }

        /// <summary>
        /// A product category which represents a logical grouping of in-app purchases
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal InAppProductMetadataCategory(string name,
                                              string description,
                                              List<InAppProductMetadata> products,
                                              bool hasDownloadableContent,
                                              string restrictions)
        {
            // This constructor never sets the shared-database flag, so UsesSharedDatabase stays
            // false for restricted categories.
            _name = name;
            _description = description;
            _products = products;
            _restrictions = restrictions;
            _hasDownloadableContent = hasDownloadableContent;
        }

        /// <summary>
        /// User visible category name
        /// </summary>
        internal string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _name;
        }

        /// <summary>
        /// User-visible category description
        /// </summary>
        internal string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _description;
        }

        /// <summary>
        /// List of metadata for each product in a category
        /// </summary>
        internal List<InAppProductMetadata> Products
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _products;
        }

        /// <summary>
        /// User-visible restrictions for category
        /// </summary>
        internal string Restrictions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _restrictions;
        }

        /// <summary>
        /// Indicates the consumable/entitlement for this product identifier
        /// targets a shared database such that if this product identifier is fulfilled,
        /// it can be applied to other categories (i.e. All Ford and Enhanced Diagnostic Apps)
        /// </summary>
        internal bool UsesSharedDatabase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _usesSharedDatabase;
        }

        /// <summary>
        /// Indicates whether the fulfilled in-app purchase should trigger a download of
        /// downloadable content.
        /// Entitlements don't have downloadable content, but they do have products that need to be downloaded
        /// </summary>
        internal bool HasDownloadableContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _hasDownloadableContent;
        }
    }
}
