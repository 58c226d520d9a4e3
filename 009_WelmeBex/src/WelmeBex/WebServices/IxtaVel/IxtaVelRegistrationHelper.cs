/*
 * Keeps two private values for the registration service: its address and the application/xml
 * content type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace WelmeBex.WebServices.IxtaVel
{
    public static class IxtaVelRegistrationHelper
    {
        private static readonly string WebServiceUrl = "https://tools.registration.example/router/webservices.dll"; 
        private static readonly string XmlContentType = "application/xml";
    }
}
