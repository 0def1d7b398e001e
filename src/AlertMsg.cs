using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using SocketLabs.InjectionApi;
using Telerik.Blazor.Components.Upload;


namespace ElneNor.Shared.Models
{
    /// <summary>
    /// Request model shared by the alert UI and API: service and author, template and merge fields,
    /// attachments, test/resend mode and the recipient list, plus the send response fields.
    /// </summary>
    public class AlertMsg
    {
        //#region Store Constant Values
        public const string AlertName = "Notification";
        /// <summary>
        /// Fallback instructions for users when sending through this tool is unavailable.
        /// </summary>
        public const string AlertBackupSendMessge = "If an emergency, please use the SocketLabs Marketing Center to send the Notification.";
        public const string AlertBackupViewSubscribers = "If an emergency, please use the SocketLabs Server to view the Notification recipients.";
        public const string AlertBackupVerifySentMessage = "If an emergency, please contact systems support and/or check the SocketLabs reporting as to if the Notification was successfully sent.";

        //#region API Constant Strings
        public const string sApiGetTemplatesUrl = "/api/AlertMsg/Templates/{IssServiceId}";
        /// <summary>
        /// Base forms have no placeholder so callers append the id themselves, e.g.
        /// sApiGetTemplatesUrlBase + 12 gives "/api/AlertMsg/Templates/12".
        /// </summary>
        public const string sApiGetTemplatesUrlBase = "/api/AlertMsg/Templates/";
        public const string sApiSendAlertMsgUrl = "/api/AlertMsg/SendAlert";
        public const string sApiSyncDistListUrl = "/api/AlertMsg/SyncDistList/{IssServiceId}";
        public const string sApiGetLastAlertByTypeUrl = "/api/AlertMsg/GetLastAlertByType";
        public const string sApiGetServicesUrl = "/api/AlertMsg/GetIssServices/";
        public const string sApiGetDistributionListUrl = "/api/AlertMsg/GetIssServiceDistList/";
        public const string sApiListValueByTypeUrl = "/api/ListValue/GetByType/{ListValueType}";
        public const string sApiListValueByTypeUrlBase = "/api/ListValue/GetByType/";
        public const string sApiGetListValueByIdUrl = "/api/ListValue/GetByTypeAndId/{ListValueType}/{ListValueId}";
        public const string sApiGetListValueByIdUrlBase = "/api/ListValue/GetByTypeAndId/";
        public const string sApiGetAppInfoUrl = "/api/AppInfo/GetAppInfo/";
        //#endregion

        //#region Editor Settings Constants
        public const int iMAX_TEXT_MSG_LENGTH = 150;
        public const string sEDITOR_HEIGHT_COMMENTARY = "70vh";
        public const string sEDITOR_HEIGHT_SHORT_MESSAGE_UPDATE = "30vh";
        //#endregion

        //#region Known API Return Codes
        public const string API_VALID_RESPONSE_CODE = "100";
        public const string API_INVALID_PARAMETERS_PASSED_TO_CALL = "200";
        public const string API_NOT_FOUND_RESPONSE_CODE = "250";
        public const string API_NO_SERVICES_FOUND_FOR_EMPLOYEE = "300";
        public const string API_NO_DATA_FOUND_FOR_REQUEST = "305";
        public const string API_INTERNAL_EXCEPTION = "500";
        public const string API_INVALID_USER_AZURE_OID = "510";
        public const string API_USER_NOT_FOUND_FOR_AZURE_OID = "511";
        public const string API_INVALID_USER_SERVICE_NOT_RUNNING = "520";
        public const string API_INVALID_TRADE_TEMPLATE_DATA = "530";
        //#endregion

        //#region Store Known List Values (could go in the program but putting in the AlertMsg Class)
        public const int LV_TEST_OR_RESEND_IND_TEST_ID = 1;
        public const string LV_TEST_OR_RESEND_IND_TEST_LV = "Send Test Notification";
        /// <summary>
        /// Compared against AlertUseCode.ToUpper(), so this value has to stay upper case for the
        /// match to succeed.
        /// </summary>
        public const string LV_TEST_OR_RESEND_IND_TEST_UseCode = "TEST";
        public const int LV_TEST_OR_RESEND_IND_RESEND_ID = 2;
        public const string LV_TEST_OR_RESEND_IND_RESEND_LV = "Resend to Subscriber(s)";
        public const string LV_TEST_OR_RESEND_IND_RESEND_UseCode = "RESEND";
        public const int LV_TEST_OR_RESEND_IND_VIEW_ID = 3;
        public const string LV_TEST_OR_RESEND_IND_VIEW_LV = "View Subscribers";
        public const string LV_TEST_OR_RESEND_IND_VIEW_UseCode = "VIEW";
        //#endregion

        //#region Date and DateTime Formats
        public const string sDefDateMonthDayFormat = "MMMM d";
        public const string sDefDateMMDayFormat = "MM/dd";
        //#endregion

        //#region Common Error Messaging
        public const string sERR_SYS_ADMIN = "Please report this to the System Administrator.";
        //#endregion
        //#endregion


        //#region Carriage Return Constants
        public static string sCharCR = System.Convert.ToString(Convert.ToChar(13));
        public static string sCharLF = System.Convert.ToString(Convert.ToChar(10));
        public static string sCharLFDouble = sCharLF + sCharLF;
        public static string sCharCRLF = sCharCR + sCharLF;
        public static string sCharCRLFWithSpaces = " " + sCharCR + sCharLF + " ";
        /// <summary>
        /// Character 11 is the vertical tab, which stands in here for Shift+Enter.
        /// </summary>
        public static char sCharShiftEnter = Convert.ToChar(11);
        public static string sCharCRLFDouble = " " + sCharCR + sCharLF + sCharCR + sCharLF + " ";
        public static string sCharHtmlBreak = " <br> ";
        //#endregion

        /// <summary>
        /// ISS - webTrade ID
        /// </summary>
        public int? TradeId { get; set; }
        /// <summary>
        /// ISS - webTradeCommentary ID
        /// </summary>
        public int? TradeCommentaryId { get; set; }
        /// <summary>
        /// ISS - service ID
        /// </summary>
        public int? ServiceId { get; set; }
        /// <summary>
        /// ISS - service Name
        /// </summary>
        public string ServiceName { get; set; }
        /// <summary>
        /// ISS - Author Employee ID
        /// </summary>
        public int? AuthorId { get; set; }

        /// <summary>
        /// Uploaded files. Value holds the file name and is the key used to match on add and
        /// remove; Id numbering starts at 1.
        /// </summary>
        public List<FieldAndValue>? LiAttachments { get; set; }
        /// <summary>
        /// ISS - Author Employee "FirstName LastName"
        /// </summary>
        public string AuthorName { get; set; }
        /// <summary>
        /// SocketLabs - Template ID
        /// </summary>
        public int? AlertTemplateId { get; set; }
        /// <summary>
        /// ISS ListValue - WebTrd - WebTradeCommentary
        /// </summary>
        public string? AlertDestTable { get; set; }
        /// <summary>
        /// ISS Listvalue - Known Values of Trade | TradeActivation | TradeTarget1 | TradeTarget2 | TradeTarget3 | TradeTargetFinal| TradeStopLoss | TradeDailyUpdate | TradeWeeklyUpdate | BriefMessage
        /// </summary>
        public string? AlertUseCode { get; set; }
        /// <summary>
        /// SocketLabs - ApiTemplate ID
        /// </summary>
        public int? TemplateId { get; set; }
        /// <summary>
        /// SocketLabs - API Template Name
        /// </summary>
        public string? TemplateName { get; set; }
        /// <summary>
        /// ISS - number of fields being passed to SocketLabs
        /// </summary>
        public int FieldCount { get; set; } = 0;
        /// <summary>
        /// SocketLabs - URL for emergency access to template
        /// </summary>
        public string TemplateUrl { get; set; }
        /// <summary>
        /// ISS - Flag whether the service is using SocketLabs Templates
        /// </summary>
        public bool IsServiceUsingTemplates { get; set; }
        /// <summary>
        /// ISS - Flag whether the service will send a text message
        /// </summary>
        public bool IsServiceSendingASeparateTextMsg { get; set; }
        /// <summary>
        /// ISS - Flag whether a Previous Request was selected
        /// </summary>
        public bool IsPreviousRequestLoaded { get; set; }
        /// <summary>
        /// ISS - Store previous template for check when template is being changed
        /// </summary>
        public int iPreviousTemplateId { get; set; }
        /// <summary>
        /// ISS - What is the total Message Count across Email and Text.
        /// </summary>
        public int iMessageCountTotal { get; set; } = 0;
        /// <summary>
        /// ISS - email Message Count.
        /// </summary>
        public int iMessageCountEmail { get; set; } = 0;
        /// <summary>
        /// ISS - text Message Count.
        /// </summary>
        public int iMessageCountText { get; set; } = 0;
        /// <summary>
        /// SocketLabs - API Message ID
        /// </summary>
        public string? MessageId { get; set; }
        /// <summary>
        /// SocketLabs - API Mailing ID
        /// </summary>
        public string? MailingId { get; set; }
        /// <summary>
        /// SocketLabs - Subject for Email
        /// </summary>
        public string? EmailSubject { get; set; }
        /// <summary>
        /// SocketLabs - Subject for Text message
        /// </summary>
        public string? TextSubject { get; set; }
        /// <summary>
        /// ISS Flag for override whether to send the text even if the service doesn't allow it
        /// </summary>
        public bool IsTextingEnabledOverride { get; set; }

        /// <summary>
        /// ISS. Alert Type - which loads corresponding Listvalue record (AlertCode and AlertType).
        /// </summary>
        public string? AlertType { get; set; }
        /// <summary>
        /// ISS. Test or Resend the Notification (added to allow testing)
        /// </summary>
        public int? TestOrResendAlertInd { get; set; }
        /// <summary>
        /// ISS. Non-Rich Text Message to send
        /// </summary>
        public string? TextMessage { get; set; }
        /// <summary>
        /// ISS. SocketLabs - State the active template and associated attributes.
        /// </summary>
        public AlertTemplate? SelectedAlertTemplate { get; set; }
        /// <summary>
        /// Starts hidden; callers decide when the rich-text body is shown.
        /// </summary>
        public bool IsMessageBodyVisible { get; set; } = false;
        /// <summary>
        /// ISS. Message Body (rich text) to send (HTML encoded)
        /// </summary>
        public string? MessageBody { get; set; }
        /// <summary>
        /// ISS. Trade.Symbol (in lieu of Id) for communicating with user
        /// </summary>
        public string? SymbolNameDisp { get; set; }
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
        /// <summary>
        /// ISS. Initialize dictionary to hold fields and values. The EmailMergeData key is the field name and the value is the replacement value for the field.
        /// </summary>
        public Dictionary<string, string> EmailMergeData { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// ISS Value + Label Pair - which contains all of the Field and Values for an Entry
        /// </summary>
        public List<FieldAndValue> LiAlertTemplateDataCustomized { get; set; } = new List<FieldAndValue>();

        /// <summary>
        /// ISS - Flag for completion of request
        /// </summary>
        public bool IsEmailSuccessfullySent { get; set; } = true;
        /// <summary>
        /// ISS - Store the Distribution List before selecting "Test or Resend selected.
        /// </summary>
        public List<WebBulkRecipient> LiDistributionList { get; set; } = new List<WebBulkRecipient>();
        /// <summary>
        /// Defaults to true and ClearServiceProperties sets it back to true, so texting is opted in
        /// unless a caller turns it off.
        /// </summary>
        public bool IsUserSendingText { get; set; } = true;
        public string EditorHeight { get; set; } = sEDITOR_HEIGHT_COMMENTARY;
        /// <summary>
        /// Flag on whether reloading the previously selected Alert
        /// </summary>
        public bool IsLoadingPreviousAlert { get; set; } = true;
        /// <summary>
        /// This is a public field, not a property, so binding or serialization may handle it
        /// differently from EditorHeight.
        /// </summary>
        public string EditorHeightDefault = sEDITOR_HEIGHT_COMMENTARY;
        /// <summary>
        /// Flag on whether attachments are allowed
        /// </summary>
        public bool? IsAttachmentsAllowed { get; set; } = false;
        /// <summary>
        /// Flag on whether the Entry Fields are visibile for this service
        /// </summary>
        public bool? IsEntryFieldsVisible { get; set; } = false;

        public void ResetEmailMergeData()
        {
            // Replaces the dictionary instead of clearing it, so any reference held to the old
            // dictionary keeps its entries.
            EmailMergeData = new Dictionary<string, string>();
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate field name, so each merge field may be added only
        /// once per request.
        /// </summary>
        public void AddEmailMergeItem(string psFieldName, string psFieldValue)
        {
            if(EmailMergeData == null)
            {
                ResetEmailMergeData();
            }
            EmailMergeData.Add(psFieldName, psFieldValue);
        }

        /// <summary>
        /// Function to Add a File to Uploaded Attachment for the Request
        /// </summary>
        /// <param name="pLiUploadedFiles"></param>
        /// <returns></returns>
        public Tuple<bool, string> AddAttachment(List<UploadFileInfo> pLiUploadedFiles)
        {
            bool bResult = true;
            string sResultMsg = string.Empty;
            int iHighId = 0;

            try
            {
                if(LiAttachments == null)
                {
                    LiAttachments = new List<FieldAndValue>();
                }

                // On an empty list Max over int? returns null, so numbering starts from 0; the
                // first attachment becomes Attachment1.
                iHighId = LiAttachments.Max(i => i.Id) ?? 0;
                if(iHighId < 0)
                {
                    iHighId = 0;
                }

                foreach(UploadFileInfo loopUploadFile in pLiUploadedFiles)
                {
                    //  The Value is the URL for the actual download
                    string sKey = loopUploadFile.Name??"";

                    // Matching is on Value, the file name, so uploading the same name again is
                    // ignored instead of duplicated.
                    var iFindIndex = LiAttachments.FindIndex(i => i.Value == sKey);
                    FieldAndValue? selItem = null;
                    if(iFindIndex < 0)
                    {
                        //#region Create new FileAndValue
                        iHighId++;
                        selItem = new FieldAndValue();
                        selItem.Id = iHighId;
                        // Label and Name use the sequential id, e.g. the third file becomes
                        // "Attachment3".
                        selItem.Label = $"Attachment{selItem.Id}";
                        selItem.Name = $"Attachment{selItem.Id}";
                        selItem.Value = sKey;
                        selItem.MergeFieldName = loopUploadFile.Name??"";
                        selItem.IsAttachment = true;

                        LiAttachments.Add (selItem);
                    }
                }
            }
            catch(Exception ex)
            {
                bResult = false;
                sResultMsg = "Exception - " + ex.Message + " - occurred adding the Uploaded File to the Alert Request. Please report this to the System Administrator.";
            }

            return new Tuple<bool, string> (bResult, sResultMsg);
        }
        /// <summary>
        /// Function to Remove a File to Uploaded Attachment for the Request
        /// </summary>
        /// <param name="pLiUploadedFiles"></param>
        /// <returns></returns>
        public Tuple<bool, string, int> RemoveAttachment(List<UploadFileInfo> pLiUploadedFiles)
        {
            bool bResult = true;
            string sResultMsg = "File(s) Removed from Request:  " + System.Environment.NewLine;
            int iItemsRemovedCount = 0;
            int iHighId = 0;
            int iFindIndex = -1;

            try
            {
                //  Set Listvalues to blank to prevent possible issues in case attribute is null
                if (LiAttachments == null) { LiAttachments = new List<FieldAndValue>(); }

                foreach(UploadFileInfo loopUploadFile in pLiUploadedFiles)
                {
                    //  The Value is the URL for the actual download
                    string sKey = loopUploadFile.Name ?? "";

                    // Only the first match is removed, which is enough because AddAttachment never
                    // stores duplicate names.
                    iFindIndex = LiAttachments.FindIndex(i => i.Value == sKey);
                    if (iFindIndex >= 0)
                    {
                        sResultMsg = $"{sResultMsg} {loopUploadFile.Name} {System.Environment.NewLine}";

                        iItemsRemovedCount++;

                        LiAttachments.RemoveAt(iFindIndex);
                    }

                }

                // Renumbering keeps the ids contiguous from 1. For example, removing Attachment1
                // of three makes the old 2 and 3 become Attachment1 and Attachment2. Label is not
                // renamed.
                if (LiAttachments != null && LiAttachments.Count > 0)
                {
                    foreach (FieldAndValue loopField in LiAttachments)
                    {
                        iHighId++;

                        loopField.Id = iHighId;
                        loopField.Name = $"Attachment{loopField.Id}";
                    }
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                sResultMsg = "Exception - " + ex.Message + " - occurred removing the Uploaded File to the Alert Request. Please report this to the System Administrator.";
            }

            return new Tuple<bool, string,int>(bResult, sResultMsg, iItemsRemovedCount);
        }

    /// <summary>
    /// ISS - Function to grab Symbol of sent trade for webTrd or webTradeCommentary
    /// </summary>
    /// <returns></returns>
    public Tuple<bool, string, string, string, string> GetTradeSymbol()
        {
            bool bResult = true;
            string sResultMsg = string.Empty;
            string sSymbolNameDisp = string.Empty;
            string sSymbol = string.Empty;
            string sTradingSymbol = string.Empty;
            FieldAndValue? selItem = null;

            try
            {
                if (LiAlertTemplateDataCustomized == null || LiAlertTemplateDataCustomized.Count == 0)
                {
                    bResult = false; sResultMsg = string.Empty;
                }
                else
                {
                    //#region Retrieve Trade.Symbol (in lieu of Id) for communicating with user
                    selItem = LiAlertTemplateDataCustomized.Find(i => i.Name == "SymbolName");
                    if (selItem != null) { sSymbolNameDisp = selItem.Value; }
                    //#endregion

                    //#region Retrieve Trade.Symbol for Options
                    selItem = LiAlertTemplateDataCustomized.Find(i => i.Name == "Symbol");
                    if (selItem == null) { bResult = false; sResultMsg = string.Empty; sSymbol = string.Empty; }
                    else { sSymbol = selItem.Value; }
                    //#endregion

                    //#region Retrieve Trade.Symbol for Actual Trade
                    selItem = LiAlertTemplateDataCustomized.Find(i => i.Name == "EntrySymbol" || i.Name == "ExitSymbol");
                    if (selItem == null) { bResult = false; sResultMsg = string.Empty; sTradingSymbol = string.Empty; }
                    else { sTradingSymbol = selItem.Value; }
                    //#endregion
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                sResultMsg = $"Exception {ex.Message} occurred. [ElneNor.Shared.Models.AlertMsg. {sERR_SYS_ADMIN}]";
            }

            return new Tuple<bool, string, string, string, string>(bResult, sResultMsg, sSymbol, sTradingSymbol, sSymbolNameDisp);
        }

        /// <summary>
        /// ISS - Function to Set Symbol in Listvalue to the Service's Trade.Symbol (in lieu of Id)
        /// </summary>
        /// <param name="psSymbol">Symbol for Options</param>
        /// <param name="psTradeSymbol">Symbol for the Actual Trade</param>
        /// <param name="psSymbolName">Symbol Name for communicating with user</param>
        /// <returns>Tuple [bool(pass/fail), string(error message)]</returns>
        public Tuple<bool, string> SetTradeSymbol(string psSymbol, string psTradeSymbol,  string psSymbolName )
        {
            bool bResult = true;
            string sResultMsg = string.Empty;
            FieldAndValue? selItem = null;

            try
            {
                if (LiAlertTemplateDataCustomized == null || LiAlertTemplateDataCustomized.Count == 0)
                {
                    bResult = false;
                }
                else
                {
                    //#region Set Trade.Symbol (in lieu of Id) for communicating with user
                    selItem = LiAlertTemplateDataCustomized.Find(i => i.Name == "SymbolName");
                    if (selItem == null) { bResult = false; }
                    else { selItem.Value = psSymbolName; }
                    //#endregion

                    //#region Set Trade.Symbol for Options
                    selItem = LiAlertTemplateDataCustomized.Find(i => i.Name == "Symbol");
                    if (selItem == null) { bResult = false; }
                    else { selItem.Value = psSymbol; }
                    //#endregion

                    //#region Set Trade.Symbol for Actual Trade
                    selItem = LiAlertTemplateDataCustomized.Find(i => i.Name == "EntrySymbol" || i.Name == "ExitSymbol");
                    if (selItem == null) { bResult = false; }
                    else { selItem.Value = psTradeSymbol; }
                    //#endregion
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                sResultMsg = $"Exception {ex.Message} occurred. [ElneNor.Shared.Models.AlertMsg. {sERR_SYS_ADMIN}]";
            }

            return new Tuple<bool, string>(bResult, sResultMsg);
        }
    

        /// <summary>
        /// Function to retrieve a message stating how many selected recipients the Alert is sent to
        /// </summary>
        /// <returns></returns>
        public string? GetSelectedRecipientMsg()
        {
            string? sMsg = null;
            int iSelectedCount = 0;
            int iTestOrResendAlertInd = TestOrResendAlertInd ?? 0;

            if (LiDistributionList != null)
            {
                iSelectedCount = LiDistributionList.FindAll(i => i.IsSelected == true).Count;
            }

            if (!string.IsNullOrWhiteSpace(AlertUseCode) && AlertUseCode.ToUpper() == LV_TEST_OR_RESEND_IND_TEST_UseCode)
            {
                sMsg = $"Test Alert to {iSelectedCount} subscribers.  Overriding the Active Subscriber Distribution List with Selected Recipients.";
            }
            else if (iTestOrResendAlertInd > 0)
            {
                switch (iTestOrResendAlertInd)
                {
                    //  Users selected Test Notificaiton
                    case LV_TEST_OR_RESEND_IND_TEST_ID:
                        sMsg = $"Test Alert to {iSelectedCount} subscribers.  Overriding the Active Subscriber Distribution List with Selected Recipients.";
                        break;
                    //  Users selected Resend to Active Subscribers
                    case LV_TEST_OR_RESEND_IND_RESEND_ID:
                        sMsg = $"Resend Alert to {iSelectedCount} subscribers. Overriding the Active Subscriber Distribution List with Selected Recipients.";
                        break;
                    //  View Subscribers
                    case LV_TEST_OR_RESEND_IND_VIEW_ID:
                        sMsg = null;
                        break;
                    //  Had saved not black, but would be nice to notify users of what's being done here.
                    default:
                        
                        if (!string.IsNullOrWhiteSpace(AlertUseCode) && AlertUseCode.ToUpper() == LV_TEST_OR_RESEND_IND_TEST_UseCode)
                        {
                            sMsg = $"Test Alert to {iSelectedCount} subscribers. Overriding the Active Subscriber Distribution List with Selected Recipients.";
                        }
                        else
                        {
                            sMsg = $"Unknown Type of Special Alert to {iSelectedCount} subscribers. Overriding the Active Subscriber Distribution List with Selected Recipients.";
                        }
                        break;
                }
            }

            return sMsg;
        }

        /// <summary>
        /// Function to determine whether recipient selection is required when
        ///     sending to the Service Mailing Lists
        /// </summary>
        /// <returns></returns>
        public bool IsRecipentSelectionRequired()
        {
            bool bResult = false;
            int iTestOrResendAlertInd = TestOrResendAlertInd??0;

            if(!string.IsNullOrWhiteSpace(AlertUseCode) && AlertUseCode.ToUpper() == LV_TEST_OR_RESEND_IND_TEST_UseCode)
            {
                bResult = true;
            }
            else
            {
                switch (iTestOrResendAlertInd)
                {
                    //  Test or Resend
                    case LV_TEST_OR_RESEND_IND_TEST_ID:
                    case LV_TEST_OR_RESEND_IND_RESEND_ID:
                        bResult = true;
                        break;
                    default:
                        bResult = false;
                        break;
                }
            }

            return bResult;
        }
        /// <summary>
        /// Function to determine whether the recipients are to be visible (select recipients or view list)
        /// </summary>
        /// <returns></returns>
        public bool IsRecipentsVisible()
        {
            bool bResult = false;
            int iTestOrResendAlertInd = TestOrResendAlertInd ?? 0;

            if (!string.IsNullOrWhiteSpace(AlertUseCode) && AlertUseCode.ToUpper() == LV_TEST_OR_RESEND_IND_TEST_UseCode)
            {
                bResult = true;
            }
            else
            {
                switch (iTestOrResendAlertInd)
                {
                    //  Test or Resend or View
                    case LV_TEST_OR_RESEND_IND_TEST_ID:
                    case LV_TEST_OR_RESEND_IND_RESEND_ID:
                    case LV_TEST_OR_RESEND_IND_VIEW_ID:
                        bResult = true;
                        break;
                    default:
                        bResult = false;
                        break;
                }
            }

            return bResult;
        }
        /// <summary>
        /// Function to determine if at least one recipient is selected.
        /// </summary>
        /// <returns></returns>
        public bool IsRecipientsSelected()
        {
            bool bResult = false;
            int iSelectedCount = 0;

            //#region Retrieve Items that are selected
            if (LiDistributionList != null)
            {
                iSelectedCount += LiDistributionList.FindAll(i => i.IsSelected == true).Count();
            }
            //#endregion

            if (iSelectedCount > 0)
            {
                bResult = true;
            }

            return bResult;
        }
        /// <summary>
        /// Function to determine whether the Alert is a Test
        /// </summary>
        /// <returns></returns>
        public bool IsTestAlert()
        {
            bool bResult = false;
            int iTestOrResendAlertInd = TestOrResendAlertInd ?? 0;

            if (!string.IsNullOrWhiteSpace(AlertUseCode) && AlertUseCode.ToUpper() == LV_TEST_OR_RESEND_IND_TEST_UseCode)
            {
                bResult = true;
            }
            else
            {
                if (iTestOrResendAlertInd == LV_TEST_OR_RESEND_IND_TEST_ID)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Function to determine whether the Alert is a Test or Resend
        /// </summary>
        /// <returns></returns>
        public bool IsTestOrResendAlert()
        {
            bool bResult = false;
            int iTestOrResendAlertInd = TestOrResendAlertInd ?? 0;

            if (!string.IsNullOrWhiteSpace(AlertUseCode) && AlertUseCode.ToUpper() == LV_TEST_OR_RESEND_IND_TEST_UseCode)
            {
                bResult = true;
            }
            else
            {
                if (iTestOrResendAlertInd == LV_TEST_OR_RESEND_IND_TEST_ID)
                {
                    bResult = true;
                }
                else if (iTestOrResendAlertInd == LV_TEST_OR_RESEND_IND_RESEND_ID)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Option to determine if/whether only a message is being sent. This indicates that there was no body, only a message in this instance. Relevant when state of database (e.g., Trade) has not changed and still need to send an Alert.
        /// </summary>
        [NotMapped]
        public bool IsSendingBriefMessage
        {
            get
            {
                bool bResult = false;
                // The brief-message template id counts like no template. Both conditions must hold:
                // no usable id and a blank TemplateName.
                if ((TemplateId ?? 0) <= 0 || (TemplateId ?? 0) == AlertTemplate.TYPE_SendBriefMessage_Id)
                {
                    //  No template identified or Brief message
                    if (string.IsNullOrWhiteSpace(TemplateName))
                    {
                        bResult = true;
                    }
                }
                return bResult;
            }
        }
        public string AlertMessagePrefix
        {
            get
            {
                // One-letter prefix: T for Trade, C for TradeCommentary, U for anything else,
                // including null.
                string sResult = "U";
                if (!string.IsNullOrWhiteSpace(AlertDestTable))
                {
                    if (AlertDestTable == "Trade")
                    {
                        sResult = "T";
                    }
                    else if (AlertDestTable == "TradeCommentary")
                    {
                        sResult = "C";
                    }
                }

                return sResult;
            }
        }

        /// <summary>
        /// Puts the model back into Brief Message mode for a new service selection. Always returns
        /// true.
        /// </summary>
        public bool ClearServiceProperties()
        {
            IsEntryFieldsVisible = false;
            ServiceId = 0;
            ServiceName = string.Empty;
            AuthorId = 0;
            AuthorName = string.Empty;
            IsServiceUsingTemplates = false;
            IsServiceSendingASeparateTextMsg = false;
            IsUserSendingText = true;
            TextMessage = string.Empty;
            TextSubject = string.Empty;
            EmailSubject = string.Empty;
            AlertType = "Send Brief Message";
            AlertUseCode = "BriefMessage";
            EditorHeight = sEDITOR_HEIGHT_SHORT_MESSAGE_UPDATE;
            TemplateId = 0;
            TemplateName = string.Empty;
            LiDistributionList = new List<WebBulkRecipient>();
            LiAttachments = new List<FieldAndValue>();

            return true;
        }
    }
}
