using SocketLabs.InjectionApi;
using System;
using System.Linq;

namespace ElneNor.Shared.Models
{
    /// <summary>
    /// Alert definition per service and type, also carrying the SocketLabs send result.
    /// </summary>
    public class AlertEntry
    {
        public AlertEntry()
        {
        }
        public AlertEntry(int piServiceId, string psAlertType)
        {
            ServiceId = piServiceId;
            AlertType = psAlertType;
        }
        public AlertEntry(int piServiceId, string psAlertType, string psAlertDestTable, int piAlertTemplateid, string psAlertTemplateUseCode)
        {
            ServiceId = piServiceId;
            AlertType = psAlertType;
            DestTable = psAlertDestTable;
            AlertTemplateId = piAlertTemplateid;
            AlertTemplateUseCode = psAlertTemplateUseCode;
        }
        public int? AlertTemplateId { get; set; }
        public int? ServiceId { get; set; } = 0;
        public string? DestTable { get; set; }
        public string EmailSubject { get; set; } = string.Empty;
        public string TextSubject { get; set; } = string.Empty;
        public string TextMessage { get; set; } = string.Empty;
        public bool? IsMessageBodyVisible { get; set; } = false;
        public string? MessageBody { get; set; } = string.Empty;
        public bool? IsAttachmentsAllowed { get; set; } = false;
        public string? AlertType { get; set; }
        public string? AlertTemplateUseCode { get; set; }
        public bool? IsTestOrResend { get; set; } = false;
        public string? TemplateData { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue rather than null, so "not set" has to be checked against
        /// MinValue.
        /// </summary>
        public DateTime? TradeAlertDts { get; set; } = DateTime.MinValue;

        //#region SocketLabs Response from Post Request
        /// <summary>
        /// SL - Template Name
        /// </summary>
        public string? SlTemplateName { get; set; }
        /// <summary>
        /// SL - Internal Code returned.
        /// </summary>
        public string? ISS_response_code { get; set; }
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
        //#endregion
    }
}
