/*
 * Holds one user's request context: principal name, Azure OID and role, with the authors, services
 * and trade symbols loaded for that user. It also carries the response code and messages of the
 * last call. GetSymbol is the only lookup, and it searches LiTradeSymbols by symbol text.
 */
using SocketLabs.InjectionApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElneNor.Shared.Models
{
    public class ServiceRequest
    {
        public List<int> LiAuthorId { get; set; } = new List<int>();
        public List<WebService> LiWebServices { get; set; } = new List<WebService>();
        public List<WebTradeSymbol> LiTradeSymbols { get; set; } = new List<WebTradeSymbol>();
        public string UserPrincipalName { get; set; }
        public string AzureOid { get; set; }
        public string UserRole { get; set; }
        public string ISS_response_code { get; set; }
        public SendResponse response_code { get; set; }
        public string response_system_message { get; set; }
        public string response_user_message { get; set; }

        public ServiceRequest()
        {

        }
        public ServiceRequest(string psPrincipalUserName)
        {
            UserPrincipalName = psPrincipalUserName;
        }
        public ServiceRequest(string psPrincipalUserName, string psAzureOid)
        {
            UserPrincipalName = psPrincipalUserName;
            AzureOid = psAzureOid;
        }

        /// <summary>
        /// Function to retrieve Symbol from LiTradeSymbols
        /// </summary>
        /// <param name="psSymbol"></param>
        /// <returns></returns>
        public WebTradeSymbol? GetSymbol(string? psSymbol)
        {
            WebTradeSymbol? selItem = null;

            try
            {
                // Blank input, or a null or empty LiTradeSymbols, returns null without searching.
                if (!string.IsNullOrWhiteSpace(psSymbol) && LiTradeSymbols != null && LiTradeSymbols.Count > 0)
                {
                    // Only the argument is trimmed before the case-insensitive compare, so " ABC"
                    // and "abc" both match a stored "ABC". Entries with a null Symbol never match.
                    // With duplicates, the first one wins.
                    selItem = LiTradeSymbols.FirstOrDefault(i => i.Symbol?.ToUpper() == psSymbol.Trim().ToUpper());
                }
            }
            catch(Exception ex)
            {
                // Any exception also yields null, so callers see the same result as "not found".
                selItem = null;
            }

            return selItem;
        }
    }
}
