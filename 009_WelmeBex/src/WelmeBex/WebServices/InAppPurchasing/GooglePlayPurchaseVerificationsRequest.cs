/*
 * Models a batch verification exchange for Google Play purchases. The request side holds one entry
 * per purchase, with its product, token, package, payload, signature, data and hashed device id.
 * The response side returns one entry per purchase with an IsVerified flag. Each class keeps a
 * nested XmlNodes table of its element names, and the batch classes also name their root and
 * Verifications elements. ProductIdentifier, PurchaseToken and PackageName appear on both sides,
 * so a response entry carries the same three values that identify a purchase in the request.
 */
using System.Collections.Generic;

namespace WelmeBex.WebServices.InAppPurchasing
{
    /// <summary>
    /// One purchase to verify. Every property is a settable string with no checks, so null or empty
    /// values pass through unchanged.
    /// </summary>
    public class GooglePlayPurchaseVerificationRequest
    {
        private static class XmlNodes
        {
            internal static readonly string ProductIdentifier = "ProductIdentifier";
            internal static readonly string PurchaseToken = "PurchaseToken";
            internal static readonly string PackageName = "PackageName";
            internal static readonly string DeveloperPayload = "DeveloperPayload";
            internal static readonly string Signature = "Signature";
            internal static readonly string Data = "Data";
            internal static readonly string HashedDeviceId = "HashedDeviceId";
        }

        private string          m_productIdentifier;
        private string          m_purchaseToken;
        private string          m_packageName;
        private string          m_developerPayload;
        private string          m_signature;
        private string          m_data;
        private string          m_hashedDeviceId;

        public string ProductIdentifier { get; set; }
        public string PurchaseToken { get; set; }
        public string PackageName { get; set; }
        public string DeveloperPayload { get; set; }
        public string Signature { get; set; }
        public string Data { get; set; }
        public string HashedDeviceId { get; set; }
    }

    /// <summary>
    /// Wraps a list of purchase entries. The list is null until a caller assigns one.
    /// </summary>
    public class GooglePlayPurchaseVerificationsRequest
    {
        private static class XmlNodes
        {
            internal static readonly string GooglePlayPurchaseVerificationsRequest = "GooglePlayPurchaseVerificationsRequest";
            internal static readonly string Verifications = "Verifications";
        }

        private List<GooglePlayPurchaseVerificationRequest>    m_verifications;

        public List<GooglePlayPurchaseVerificationRequest> Verifications { get; set; }
    }

    /// <summary>
    /// Because the properties are init-only, a verification result can be filled only in an object
    /// initializer or constructor and stays fixed after that.
    /// </summary>
    public class GooglePlayPurchaseVerificationResponse
    {
        private static class XmlNodes
        {
            internal static readonly string ProductIdentifier = "ProductIdentifier";
            internal static readonly string PurchaseToken = "PurchaseToken";
            internal static readonly string PackageName = "PackageName";
            internal static readonly string IsVerified = "IsVerified";
        }

        private readonly string m_productIdentifier;
        private readonly string m_purchaseToken;
        private readonly string m_packageName;
        private readonly bool m_isVerified;

        public string ProductIdentifier { get; init; }
        public string PurchaseToken { get; init; }
        public string PackageName { get; init; }
        /// <summary>
        /// A bool defaults to false, so an entry built without setting IsVerified reads as not
        /// verified.
        /// </summary>
        public bool IsVerified { get; init; }
    }

    public class GooglePlayPurchaseVerificationsResponse
    {
        private static class XmlNodes
        {
            internal static readonly string GooglePlayPurchaseVerificationsResponse = "GooglePlayPurchaseVerificationsResponse";
            internal static readonly string Verifications = "Verifications";
        }

        private readonly List<GooglePlayPurchaseVerificationResponse> m_verifications;
        
        public List<GooglePlayPurchaseVerificationResponse> Verifications { get; }
    }
}
