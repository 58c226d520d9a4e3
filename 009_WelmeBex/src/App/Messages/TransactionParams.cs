/*
 * Defines the authenticated request type. SignedRequest gives XmlRequestBase its fixed RootName
 * and content element. In WriteExtra it wraps the AuthInfo held in its own Header inside an extra
 * element, which AuthInfo.WriteAuth fills with the user name, the password and an optional token.
 */
using System.Xml;
using App.Signing;
using Catalog;

namespace App.Messages
{
    /// <summary>
    /// Authentication data
    /// </summary>
    public class AuthInfo
    {
        private string userName;
        private string password;
        private string token;

        public string UserName { get => this.userName; set => this.userName = value; }
        public string Password { get => password; set => password = value; }
        public string Token { get => token; set => token = value; }

        internal void WriteAuth(XmlWriter writer)
        {
            writer.WriteStartElement(AuthElementNames.UserNameElement);
            writer.WriteString(UserName);
            writer.WriteEndElement();

            writer.WriteStartElement(AuthElementNames.PasswordElement);
            writer.WriteString(Password);
            writer.WriteEndElement();
            // The user name and password elements are always written. The token element appears
            // only when Token is neither null nor empty.
            if (!string.IsNullOrEmpty(Token))
            {
                writer.WriteStartElement(AuthElementNames.TokenElement);
                writer.WriteString(Token);
                writer.WriteEndElement();
            }
        }

        private static class AuthElementNames
        {
            internal static readonly string UserNameElement = (string)StringTable.DecodeTextAt578Len26();
            internal static readonly string PasswordElement = (string)StringTable.DecodeTextAt228Len30();
            /// <summary>
            /// Uses the same StringTable entry as the Id element in XmlRequestBase, so the token
            /// and id elements share one name.
            /// </summary>
            internal static readonly string TokenElement = (string)StringTable.DecodeTextAt208Len20();
        }
    }

    /// <summary>
    /// Request carrying authentication data.
    /// </summary>
    public class SignedRequest : XmlRequestBase
    {
        private static readonly string Name = (string)StringTable.DecodeTextAt1194Len14();
        private AuthInfo header;

        /// <inheritdoc />
        public override string RootName => Name;

        /// <inheritdoc />
        protected override string ContentElementName => SignedRequestNames.ContentElement;

        /// <summary>
        /// Hides the base string Header. XmlRequestBase.WriteXml still writes the base string, so
        /// this AuthInfo reaches the XML only through WriteExtra.
        /// </summary>
        public new AuthInfo Header { get => header; set => header = value; }

        /// <inheritdoc />
        protected override void WriteExtra(XmlWriter writer)
        {
            writer.WriteStartElement(SignedRequestNames.AuthElement);
            // Header must be set before ToXml; if it is null, this call throws
            // NullReferenceException.
            Header.WriteAuth(writer);
            writer.WriteEndElement();
        }

        private static class SignedRequestNames
        {
            internal static readonly string ContentElement = (string)StringTable.DecodeTextAt1060Len52();
            internal static readonly string AuthElement = (string)StringTable.DecodeTextAt928Len10();
        }
    }
}
