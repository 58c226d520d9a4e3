/*
 * Maps each member of the nested Column enum to a name string decoded from StringTable. The static
 * constructor fills one read-only field per enum member, once, before GetName or any field is
 * first used, so every later lookup returns the cached string without decoding again. GetName is
 * the single way in. The ColumnName and TableName attributes call it so that entity classes and
 * properties can name their tables and columns by enum value rather than by literal string.
 */
namespace Catalog
{
    internal class ColumnMap
    {
        /// <summary>
        /// One cached name per Column member, set only in the static constructor and never changed
        /// afterwards, because static readonly fields can be assigned only there or in their
        /// initializers.
        /// </summary>
        static readonly System.String revisionColumn;
        static readonly System.String titleColumn;
        static readonly System.String authorColumn;
        static readonly System.String publisherColumn;
        static readonly System.String summaryColumn;
        static readonly System.String keywordColumn;
        static readonly System.String languageColumn;
        static readonly System.String ownerColumn;
        static readonly System.String idColumn;
        static readonly System.String nameColumn;
        static readonly System.String emailColumn;
        static readonly System.String ageColumn;
        static readonly System.String scoreColumn;
        static readonly System.String vehicleColumn;
        static readonly System.String makeColumn;
        static readonly System.String phoneColumn;
        static readonly System.String yearColumn;
        static readonly System.String mileageColumn;
        static readonly System.String colorColumn;
        static readonly System.String categoryColumn;
        static readonly System.String descriptionColumn;
        static readonly System.String priceColumn;
        static readonly System.String seatsColumn;
        static readonly System.String doorsColumn;

        /// <summary>
        /// Runs once, before the first access to ColumnMap, so all 24 names are decoded together.
        /// If any decode call throws, type initialization fails and every later use of ColumnMap
        /// raises TypeInitializationException rather than retrying.
        /// </summary>
        static ColumnMap()
        {
            revisionColumn = StringTable.DecodeTextAt1426Len34();
            titleColumn = StringTable.DecodeTextAt792Len22();
            authorColumn = StringTable.DecodeTextAt342Len14();
            publisherColumn = StringTable.DecodeTextAt320Len36();
            summaryColumn = StringTable.DecodeTextAt970Len40();
            keywordColumn = StringTable.DecodeTextAt414Len34();
            languageColumn = StringTable.DecodeTextAt1208Len32();
            ownerColumn = StringTable.DecodeTextAt520Len38();
            idColumn = StringTable.DecodeTextAt776Len4();
            nameColumn = StringTable.DecodeTextAt1398Len6();
            emailColumn = StringTable.DecodeTextAt514Len6();
            ageColumn = StringTable.DecodeTextAt1112Len42();
            scoreColumn = StringTable.DecodeTextAt474Len28();
            vehicleColumn = StringTable.DecodeTextAt1384Len14();
            makeColumn = StringTable.DecodeTextAt1010Len40();
            phoneColumn = StringTable.DecodeTextAt378Len6();
            yearColumn = StringTable.DecodeTextAt378Len18();
            mileageColumn = StringTable.DecodeTextAt1404Len8();
            colorColumn = StringTable.DecodeTextAt1240Len8();
            categoryColumn = StringTable.DecodeTextAt1050Len10();
            descriptionColumn = StringTable.DecodeTextAt814Len12();
            priceColumn = StringTable.DecodeTextAt622Len22();
            seatsColumn = StringTable.DecodeTextAt356Len22();
            doorsColumn = StringTable.DecodeTextAt1346Len38();
        }

        /// <summary>
        /// Returns the cached name through a switch with one case per enum member. Because the enum
        /// is backed by an int, a cast such as (Column)99 compiles, reaches the default branch and
        /// throws instead of returning null.
        /// </summary>
        internal static System.String GetName(Column column)
        {
            switch (column)
            {
                case Column.Revision:
                    return revisionColumn;
                case Column.Title:
                    return titleColumn;
                case Column.Author:
                    return authorColumn;
                case Column.Publisher:
                    return publisherColumn;
                case Column.Summary:
                    return summaryColumn;
                case Column.Keyword:
                    return keywordColumn;
                case Column.Language:
                    return languageColumn;
                case Column.Owner:
                    return ownerColumn;
                case Column.Id:
                    return idColumn;
                case Column.Name:
                    return nameColumn;
                case Column.Email:
                    return emailColumn;
                case Column.Age:
                    return ageColumn;
                case Column.Score:
                    return scoreColumn;
                case Column.Vehicle:
                    return vehicleColumn;
                case Column.Make:
                    return makeColumn;
                case Column.Phone:
                    return phoneColumn;
                case Column.Year:
                    return yearColumn;
                case Column.Mileage:
                    return mileageColumn;
                case Column.Color:
                    return colorColumn;
                case Column.Category:
                    return categoryColumn;
                case Column.Description:
                    return descriptionColumn;
                case Column.Price:
                    return priceColumn;
                case Column.Seats:
                    return seatsColumn;
                case Column.Doors:
                    return doorsColumn;
                // A new enum member with no case here also lands in this branch, so adding a
                // member needs a field, a decode line in the static constructor and a case.
                default:
                    throw new System.Exception(StringTable.DecodeTextAt258Len62());
            }
        }

        /// <summary>
        /// Members take implicit values 0 through 23 in declaration order. Attributes receive these
        /// constants because attribute arguments must be compile-time constants, while the names
        /// only exist after decoding at run time.
        /// </summary>
        internal enum Column
        {
            Revision,
            Title,
            Author,
            Publisher,
            Summary,
            Keyword,
            Language,
            Owner,
            Id,
            Name,
            Email,
            Age,
            Score,
            Vehicle,
            Make,
            Phone,
            Year,
            Mileage,
            Color,
            Category,
            Description,
            Price,
            Seats,
            Doors,
        }
    }
}
