/*
 * Describes one service: its author, SocketLabs flags, trade symbols, templates and cached
 * distribution list, plus response fields from the last call. Three default-text properties read
 * their private backing values and return built-in text when a value is blank. The remaining
 * members build what the UI shows: a display label, export file names and the template names
 * offered for selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using SocketLabs.InjectionApi;

namespace ElneNor.Shared.Models
{
    public class WebService
    {
        public int? ServiceId { get; set; }
        public string ServiceName { get; set; } = string.Empty;
        public int? AuthorId { get; set; }
        public string AuthorName { get; set; } = string.Empty;
        public string AuthorLastName { get; set; } = string.Empty;
        public bool? IsSocketLabsUsingTemplates { get; set; } = false;
        public bool? IsSocketLabsUsingSeparateTextDistList { get; set; } = false;
        public List<WebTradeSymbol> LiTradeSymbols { get; set; } = new List<WebTradeSymbol>();
        public List<SLApiTemplate> LiSlTemplates { get; set; } = new List<SLApiTemplate>();
        public bool? IsServiceTextingEnabled { get; set; } = true;
        public bool? IsExportingEmailDistList { get; set; } = false;
        public bool? IsExportingTextDistList { get; set; } = false;
        public bool? IsRetrievingActiveSubscriberDistList { get; set; } = false;
        public List<WebBulkRecipient> LiDistributionList { get; set; } = new List<WebBulkRecipient>();
        public DateTime? dtDistListRetrieved { get; set; }
        public List<AlertTemplate> LiAlertTemplates { get; set; } = new List<AlertTemplate>();
        /// <summary>
        /// Private backing values for the Default* properties. Null, empty or whitespace-only
        /// counts as unset.
        /// </summary>
        private string _DefaultEmailSubject { get; set; }
        private string _DefaultTextSubject { get; set; }
        private string _DefaultTextMessage { get; set; }


        /// <summary>
        /// ISS - Response Code to determine if possible issues
        /// </summary>
        public string ISS_response_code { get; set; }
        /// <summary>
        /// SL - Response Code from Send Response
        /// </summary>
        public SendResponse response_code { get; set; }
        /// <summary>
        /// SL - System Message of the response of the message
        /// </summary>
        public string response_system_message { get; set; }
        /// <summary>
        /// SL - User Message of the response of the message
        /// </summary>
        public string response_user_message { get; set; }

        public WebService() { }


        /// <summary>
        /// NotMapped keeps this computed label out of entity mapping.
        /// </summary>
        [NotMapped]
        public string UiDescription
        {
            get
            {
                // Example: ServiceName "Swing", ServiceId 12 and AuthorLastName "Doe" give "Swing
                // (ID: 12  Author: Doe)". A null ServiceId leaves the ID part empty.
                return $"{ServiceName}  (ID: {ServiceId}  Author: {AuthorLastName})";
            }
        }

        public string DefaultEmailSubject
        {
            get
            {
                // Blank stored values fall back to the fixed subject. The text "@DateMonth_DD" is
                // returned literally, as written.
                if (string.IsNullOrWhiteSpace(_DefaultEmailSubject))
                {
                    return "New Alert for @DateMonth_DD";
                }
                else
                    return _DefaultEmailSubject;
            }
            set
            {
                // The value is stored as given. Setting an empty string brings back the fallback
                // on the next read.
                _DefaultEmailSubject = value;
            }
        }
        public string DefaultTextSubject
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_DefaultTextSubject))
                {
                    return "New Alert for @DateMonth_DD";
                }
                else
                    return _DefaultTextSubject;
            }
            set
            {
                _DefaultTextSubject = value;
            }
        }
        public string DefaultTextMessage
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_DefaultTextMessage))
                {
                    // This fallback is rebuilt on every read from the current AuthorName and
                    // ServiceName, so it follows later changes to either one.
                    return $"Hi, it's {AuthorName}. I've sent a new Alert for {ServiceName}.  Please check your email for details.";
                }
                else
                    return _DefaultTextMessage;
            }
            set
            {
                _DefaultTextMessage = value;
            }
        }
        /// <summary>
        /// Function to prepare service-based filenames for distribution lists by ServiceId_DistList_ServiceName
        /// Note: Spaces replaced with underlines.
        /// </summary>
        /// <param name="IsExportingEmailDistList"></param>
        /// <returns></returns>
        public string FileNameCsv(bool IsExportingEmailDistList)
        {
            // Only spaces are replaced, and no extension is added. The argument, not the property
            // of the same name, picks "Email" or "Text". Example: ServiceId 7, ServiceName "Swing
            // Trades", true gives "7_EmailCsvDistList_Swing_Trades".
            string sTempName = ServiceName == null ? "" : ServiceName.Replace(" ", "_");
            string sTempListType = IsExportingEmailDistList ? "Email" : "Text";
            return $"{ServiceId}_{sTempListType}CsvDistList_{sTempName}";
        }

        /// <summary>
        /// Function to retrieve Template Names
        /// </summary>
        /// <returns>List of string(TemplateNames) (or an empty list)</returns>
        public List<string> GetTemplateNames()
        {
            List<string> LiResults = new List<string>();

            // Templates with a null name or the no-parameters template id are skipped, and
            // Distinct collapses names shared by several templates. A null or empty
            // LiAlertTemplates returns a new empty list, never null.
            if (LiAlertTemplates != null && LiAlertTemplates.Count > 0)
            {
                //  SocketLabs Templates removing "n/a" type Templates
                LiResults = LiAlertTemplates.Where(i => i.TemplateName != null && i.Id != AlertTemplate.TYPE_SendTemplateNoParameters_Id).Select(i => i.TemplateName).Distinct().ToList<string>();

                //  Return an empty list
                if (LiResults == null) { LiResults = new List<string>(); }
            }

            return LiResults;
        }

        [NotMapped]
        public string FileNameExcelDistList
        {
            get
            {
                string sTempName = ServiceName == null ? "" : ServiceName.Replace(" ", "_");
                // Same naming as FileNameCsv, but with no list type. Example: ServiceId 7, "Swing
                // Trades" gives "7_AllDistList_Swing_Trades".
                return $"{ServiceId}_AllDistList_{sTempName}";
            }
        }
    }
}
