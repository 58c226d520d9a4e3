/*
 * Shares one HttpClient across the process, created on the first access to Client. The thread-safe
 * Lazy means concurrent first calls still build only one client.
 */
using System;
using System.Net.Http;
using Catalog;

namespace App.Http
{
    /// <summary>
    /// Http Client 
    /// </summary>
    public static class SharedHttp
    {
        /// <summary>
        /// HttpClient
        /// </summary>
        public static HttpClient Client => client.Value;

        private static readonly Lazy<HttpClient> client = new Lazy<HttpClient>(() => new HttpClient(), true);

    }
}
