/*
 * Models the JSON bodies an email service posts to the webhook route, together with the rules for
 * which events get handled. SlEventWebhook is a flat record for failures, complaints and
 * confirmation flags. Its static lists sort incoming Type and FailureType strings into those to
 * process, those to disable and those to remove. SlEventWebhookGeneric, SlWebhookFailure,
 * SlWebhookComplaint and SlWebhookUnsubscribe are per-event shapes that share the Data and Meta
 * classes for tags and key/value metadata.
 */
using System;
using System.Collections.Generic;

namespace ElneNor.Shared.Models
{
    public class SlEventWebhook
    {
        /// <summary>
        /// Relative route starting with a slash, with no host part.
        /// </summary>
        public const string sApiPostSlWebhook = "/api/SlWebhook";

        /// <summary>
        /// The two event Type values admitted by LiSlWebhookToProcess.
        /// </summary>
        public const string sTypeEmailSendComplaint = "Complaint";
        public const string sTypeEmailSendFailed = "Failed";

        public const string sFailureType_Temporary = "Temporary";
        public const string sFailureType_Permanent = "Permanent";
        public const string sFailureType_Warning = "Warning";
        public const string sFailureType_Suppressed = "Suppressed";
        public const string sFailureType_Complaint = "Complaint";

        /// <summary>
        /// Numeric failure-code constants; each Start/End pair gives the two ends of a code range.
        /// </summary>
        public const int iFailureType_Failure_Code_Permanent = 2999;

        public const int iFailureType_Failure_Code_Warning_Start = 3004;
        public const int iFailureType_Failure_Code_Warning_End = 3999;

        public const int iFailureType_Failure_Code_Content_Invalid_Start = 1002;
        public const int iFailureType_Failure_Code_Content_Invalid_End = 1999;

        public const int iFailureType_Failure_Code_Unknown = 9999;

        public const string sFailureCode_InavlidEmailReason = "Error: Invalid user address";
        public const string sFailureCode_InavlidEmailCode = "550 -";  // Invalid user

        public string Type { get; set; }

        public string FailureType { get; set; }

        /// <summary>
        /// The failure code appears in two forms: FailureCode as text and iFailureCode as a
        /// nullable number.
        /// </summary>
        public string FailureCode { get; set; }

        public int? iFailureCode { get; set; }

        public string Reason { get; set; }

        public string RemoteMta { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public int? Length { get; set; }

        /// <summary>
        /// Kept as the raw payload string; nothing here parses it.
        /// </summary>
        public string DateTime { get; set; }

        public string MailingId { get; set; }

        public string MessageId { get; set; }

        public string Address { get; set; }

        // Email confirm fields
        public bool? IsEmailConfirmFailure { get; set; }

        // Payment confirm fields
        public bool? IsPaymentConfirmation { get; set; }

        public int? PaymentId { get; set; }

        // Subscription confirm fields
        public bool? IsSubscriptionConfirmation { get; set; }

        public int? SubscriptionId { get; set; }

        // Order confirm fields
        public bool? IsOrderConfirmation { get; set; }

        public int? OrderLineId { get; set; }

        // Complaint fields
        public string ComplaintDomain { get; set; }

        // System
        public int? ServerId { get; set; }

        public string SecretKey { get; set; }


        public SlEventWebhook()
        {
        }

        /// <summary>
        /// Static, mutable list fields, so all code shares the same instances and any caller can
        /// change them at run time.
        /// </summary>
        public static List<string> LiSlWebhookToProcess = new List<string>() { sTypeEmailSendFailed, sTypeEmailSendComplaint };
        /// <summary>
        /// sTypeEmailSendComplaint and sFailureType_Complaint both hold "Complaint", so this list
        /// matches that failure type either way. The disable and remove lists split this set with
        /// no overlap: Suppressed and Complaint only disable, and Permanent removes. Temporary and
        /// Warning appear in none of the lists.
        /// </summary>
        public static List<string> LiSlFailureTypesToProcess = new List<string>() { sFailureType_Permanent, sFailureType_Suppressed, sTypeEmailSendComplaint };
        public static List<string> LiSlFailureTypesToDisable = new List<string>() { sFailureType_Suppressed, sTypeEmailSendComplaint };  // only disable
        public static List<string> LiSlFailureTypesToRemove = new List<string>() { sFailureType_Permanent };

        // Failure codes for Invalid Email addresses - SocketLabs FAILURE_CODES.md at https://github.com/socketlabs/documentation (Email Failure Notifications | Socket Labs Documentation
        public static List<int> LiSlFailureCodeInvalidEmail = new List<int>() { 2001, 2002, 2003, 2004 };
    }

    /// <summary>
    /// A looser shape that takes failure and complaint fields together. It has both FromAddress and
    /// From, and both Address and To, so payloads using either name bind.
    /// </summary>
    public class SlEventWebhookGeneric
    {
        public string Type { get; set; }

        // Failures only
        public string FailureType { get; set; }
        /// <summary>
        /// A nullable int here, unlike the string FailureCode in SlEventWebhook.
        /// </summary>
        public int? FailureCode { get; set; }

        // Complaint Only
        public string FblType { get; set; }

        // Shared type fields
        public string BounceStatus { get; set; }
        public string DiagnosticCode { get; set; }

        public string Reason { get; set; }

        public string RemoteMta { get; set; }

        public string FromAddress {get;set;}
        public string From { get; set; }

        public string Address {get;set;}
        public string To { get; set; }

        public int?    Length { get; set; }

        public string DateTime { get; set; }

        public string MailingId { get; set; }

        public string MessageId { get; set; }

        public int? ServerId { get; set; }

        public string SecretKey { get; set; }

        public Data Data { get; set; }
    }

    // Failure
    public class SlWebhookFailure
    {
        public string Type { get; set; }

        public string BounceStatus { get; set; }
        public string DiagnosticCode { get; set; }
        public string FromAddress { get; set; }
        public int? FailureCode { get; set; }

        public string FailureType { get; set; }

        public string Reason { get; set; }

        public string RemoteMta { get; set; }

        /// <summary>
        /// Nullable, so a missing date stays null. The complaint and unsubscribe classes use a
        /// non-nullable DateTime, which stays DateTime.MinValue when the payload omits it.
        /// </summary>
        public DateTime? DateTime { get; set; }
        public string MailingId { get; set; }
        public string MessageId { get; set; }
        public string Address { get; set; }
        public int? ServerId { get; set; }

        public string SecretKey { get; set; }

        public Data Data { get; set; }
    }

    public class SlWebhookComplaint
    {
        public string Type { get; set; }
        public string FblType { get; set; }
        public string UserAgent { get; set; }

        public string From { get; set; }
        public string To { get; set; }
        public int? Length { get; set; }

        public DateTime DateTime { get; set; }

        public string MailingId { get; set; }

        public string MessageId { get; set; }
        public string Address { get; set; }
        public int? ServerId { get; set; }
        public string SecretKey { get; set; }

        public Data Data { get; set; }

    }

    public class SlWebhookUnsubscribe
    {
        public string TrackingType { get; set; }
        public string Type { get; set; }
        public string ClientIp { get; set; }
        public string Url { get; set; }

        public string UserAgent { get; set; }
        public DateTime DateTime { get; set; }

        public string MailingId { get; set; }

        public string MessageId { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Non-nullable, so an absent ServerId reads as 0.
        /// </summary>
        public int ServerId { get; set; }
        public string SecretKey { get; set; }

        public Data Data { get; set; }

    }
    /// <summary>
    /// Shared payload extras: Meta holds key/value pairs and Tags holds plain strings. Either array
    /// stays null when the payload omits it.
    /// </summary>
    public class Data
    {
        public Meta[] Meta { get; set; }
        public string[] Tags { get; set; }
    }

    public class Meta
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
