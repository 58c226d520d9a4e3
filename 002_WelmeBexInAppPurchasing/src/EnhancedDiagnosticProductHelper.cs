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
        private static readonly string FordName = "Ford";
        private static readonly string FordLincolnMercuryName = "Ford/Lincoln/Mercury";
        private static readonly string MazdaName = "Mazda";
        private static readonly string ToyotaName = "Toyota";
        private static readonly string ToyotaLexusScionName = "Toyota/Lexus/Scion";
        private static readonly string NissanName = "Nissan";
        private static readonly string NissanInfinitiName = "Nissan/Infiniti";
        private static readonly string FcaName = "FCA";
        private static readonly string FcaChryslerDodgeJeepRamFIATAlfaRomeoName = "Chrysler/Dodge/Jeep/Ram/FIAT/Alfa-Romeo";
        private static readonly string MitsubishiName = "Mitsubishi";
        internal static readonly string GMName = "GM";
        internal static readonly string HondaName = "Honda";
        internal static readonly string HondaAcuraName = "Honda/Acura";
        internal static readonly string HyundaiName = "Hyundai";
        internal static readonly string HyundaiKiaName = "Hyundai/Kia";
        /// <summary>
        /// Each manufacturer's supported model years form a pair; keep the minimum at or below the
        /// maximum.
        /// </summary>
        internal static readonly int FordMinYear = 1996;
        internal static readonly int FordMaxYear = 2024;
        internal static readonly int MazdaMinYear = 2002;
        internal static readonly int MazdaMaxYear = 2024;
        internal static readonly int NissanMinYear = 2000;
        internal static readonly int NissanMaxYear = 2024;
        internal static readonly int ToyotaMinYear = 1996;
        internal static readonly int ToyotaMaxYear = 2024;
        internal static readonly int FcaMinYear = 2004;
        internal static readonly int FcaMaxYear = 2024;
        internal static readonly int MitsubishiMinYear = 2006;
        internal static readonly int MitsubishiMaxYear = 2024;
        /// <summary>
        /// Shared prefix for the in-app product identifiers.
        /// </summary>
        internal static readonly string BundleIdentifier = "com.welmebex.diagnostics";
        /// <summary>
        /// Controls whether a product covering every model year is offered alongside the per-year
        /// products.
        /// </summary>
        private static readonly bool IncludeAllModelYearAddOn = false;
        /// <summary>
        /// Source metadata from which ProductCategories is built; it must be populated before
        /// InitializeInAppProductIdentifiers runs, or Select throws.
        /// </summary>
        private static readonly List<InAppProductMetadataCategory> ProductMetadataCategories = new()
        {
            CreateCategory(FordLincolnMercuryName, FordMinYear, FordMaxYear, year => new FordInAppProductMetadata(year)),
            CreateCategory(MazdaName, MazdaMinYear, MazdaMaxYear, year => new MazdaInAppProductMetadata(year)),
            CreateCategory(ToyotaLexusScionName, ToyotaMinYear, ToyotaMaxYear, year => new ToyotaInAppProductMetadata(year)),
            CreateCategory(NissanInfinitiName, NissanMinYear, NissanMaxYear, year => new NissanInAppProductMetadata(year)),
            CreateCategory(FcaChryslerDodgeJeepRamFIATAlfaRomeoName, FcaMinYear, FcaMaxYear, year => new FcaInAppProductMetadata(year)),
            CreateCategory(MitsubishiName, MitsubishiMinYear, MitsubishiMaxYear, year => new MitsubishiInAppProductMetadata(year))
        };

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
                    metadataCategory.Restrictions,
                    metadataCategory.HasDownloadableContent,
                    metadataCategory.UsesSharedDatabase))
                .ToList();

            // Published only after the whole list is built, so readers never see a partly built
            // list.
            ProductCategories = productCategories;
        }

        /// <summary>
        /// A category of one add-on per model year, newest first
        /// </summary>
        private static InAppProductMetadataCategory CreateCategory(string name, int minYear, int maxYear, Func<int, InAppProductMetadata> createProduct)
            => new InAppProductMetadataCategory(name,
                                                $"Enhanced OEM diagnostics for {name} vehicles, one add-on per model year.",
                                                Enumerable.Range(minYear, maxYear - minYear + 1).Reverse().Select(createProduct).ToList(),
                                                hasDownloadableContent: true);

        /// <summary>
        /// The metadata of a product, or null for an identifier that no category holds
        /// </summary>
        internal static InAppProductMetadata GetProductMetadata(string productIdentifier)
            => ProductMetadataCategories.SelectMany(category => category.Products).FirstOrDefault(product => product.Identifier == productIdentifier);

        /// <summary>
        /// The products whose model years and manufacturers cover the vehicle
        /// </summary>
        internal static IEnumerable<string> GetProductIdentifiersForYearAndMake(int year, string make)
            => ProductMetadataCategories.SelectMany(category => category.Products)
                                        .Where(product => (product.YearMax == 0 ? product.YearMin == year : product.YearMin <= year && year <= product.YearMax)
                                                          && product.Manufacturers.Contains(make, StringComparer.OrdinalIgnoreCase))
                                        .Select(product => product.Identifier);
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
