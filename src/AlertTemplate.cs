/*
 * Models an alert template and fills it in place for two built-in send modes: a brief message and
 * a custom template without parameters. Each Set...Properties method overwrites identity,
 * ownership and message fields, and gives its mode a fixed Id just below int.MaxValue. Field
 * definitions live in LiTemplateData and reach the TemplateData text only when SetTemplateData
 * serializes them, so TemplateData goes stale after any list edit until that call runs.
 * ReplaceParameters is a static helper that turns the @-tokens defined here into the current date,
 * author and symbols; the brief-message methods put one such token into EmailSubject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace ElneNor.Shared.Models
{
    public class AlertTemplate
    {
        /// <summary>
        /// Upper bound for template type ids; the two built-in type ids are int.MaxValue - 1 and
        /// int.MaxValue - 2, the top of the int range.
        /// </summary>
        public const int Type_ID_Max = int.MaxValue;
        public const string OWNER_TABLE_SERVICE = "Service";

        public const string DEST_TABLE_Trade = "Trade";
        public const string DEST_TABLE_TradeCommentary = "TradeCommentary";

        public const int TYPE_SendBriefMessage_Id = int.MaxValue - 1;
        public const string TYPE_SendBriefMessage = "Send Brief Message";
        public const string TYPE_SendBriefMessage_Label = "Sending a brief message";
        public const string TYPE_SendBriefMessage_UseCode = "BriefMessage";

        public const int TYPE_SendTemplateNoParameters_Id = int.MaxValue - 2;
        public const string TYPE_SendTemplateNoParameters = "Send Custom Template";
        public const string TYPE_SendTemplateNoParametesrUseCode = "SocketLabsTemplate";

        /// <summary>
        /// Tokens resolved by ReplaceParameters: the date tokens become DateTime.Now in a fixed
        /// pattern, and the symbol and author tokens become the caller's text.
        /// </summary>
        public const string SUBJECT_PARM_DateMonth_DD = "@DateMonth_DD";
        public const string SUBJECT_PARM_DateMon_DD = "@DateMon_DD";
        public const string SUBJECT_PARM_DateMM_DD = "@DateMM_DD";
        public const string SUBJECT_PARM_DateMM_DD_YY_Dash = "@DateMM-DD-YY";
        public const string SUBJECT_PARM_DateMM_DD_YY_Slash = "@DateMM_DD_YY";
        public const string SUBJECT_PARM_Symbol = "@Symbol";
        public const string SUBJECT_PARM_TradeSymbol = "@TradeSymbol";

        public const string SUBJECT_PARM_AuthorName = "@Author";


        public int Id { get; set; }

        public int? OwnerId { get; set; }

        public string Type { get; set; } = string.Empty;
        public string Desc { get; set; } = string.Empty;
        public string TemplateName { get; set; } = string.Empty;
        public string OwnerTable { get; set; } = string.Empty;
        public string DestTable { get; set; } = string.Empty;
        public string DestColumn { get; set; } = string.Empty;
        /// <summary>
        /// A new template starts active.
        /// </summary>
        public bool ActiveInd { get; set; } = true;
        public string TemplateData { get; set; } = string.Empty;
        public string EmailSubject { get; set; } = string.Empty;
        public string TextSubject { get; set; } = string.Empty;
        public string TextMessage { get; set; } = string.Empty;
        public string MessageBody { get; set; } = string.Empty;
        public bool AttachmentInd { get; set; } = false;
        public bool MessageBodyInd { get; set; } = false;
        public string UseCode { get; set; } = string.Empty;

        /// <summary>
        /// Both stamps take local DateTime.Now when the object is constructed, and nothing in this
        /// class refreshes UpdatedDts afterwards.
        /// </summary>
        public DateTime CreatedDts { get; set; } = DateTime.Now;
        public DateTime UpdatedDts { get; set; } = DateTime.Now;

        /// <summary>
        /// In-memory field list; TemplateData holds its JSON form only after SetTemplateData has
        /// run.
        /// </summary>
        public List<FieldAndValue> LiTemplateData { get; set; } = new List<FieldAndValue>();

        public AlertTemplate()
        {
        }

       /// <summary>
       /// Excluded from database mapping. For Id 7, Type "Send Custom Template" and TemplateName
       /// "Promo" it yields "[7] Send Custom Template (TemplateName: Promo)"; an empty name leaves
       /// "(TemplateName: )".
       /// </summary>
       [NotMapped]
        public string UiDescription
        {
            get
            {
                return $"[{this.Id}] {this.Type} (TemplateName: {this.TemplateName})";
            }
        }

        /// <summary>
        /// Overwrites Id, type, owner and message fields for the brief-message mode. A null
        /// psServiceName becomes an empty TextSubject. A null psAuthorName concatenates as empty
        /// text, giving "Hi, it's .  A notification...". TemplateData, MessageBody and
        /// LiTemplateData are left as they were.
        /// </summary>
        public void SetTextOnlyProperties(int piOwnerId, string psServiceName, string psAuthorName)
        {
            this.Id = AlertTemplate.TYPE_SendBriefMessage_Id;
            this.Type = AlertTemplate.TYPE_SendBriefMessage;
            this.Desc = AlertTemplate.TYPE_SendBriefMessage;
            this.TemplateName = string.Empty;

            this.OwnerId = piOwnerId;
            this.OwnerTable = OWNER_TABLE_SERVICE;
            this.DestTable = AlertTemplate.DEST_TABLE_TradeCommentary;
            this.ActiveInd = true;
            // The subject keeps the @DateMonth_DD token, which ReplaceParameters swaps for the
            // full month name and two-digit day.
            this.EmailSubject = "Update for " + SUBJECT_PARM_DateMonth_DD;
            this.TextSubject = psServiceName ?? "";
            this.TextMessage = "Hi, it's " + psAuthorName + ".  A notification was just sent. Please check your email for details.";
            this.UseCode = AlertTemplate.TYPE_SendBriefMessage_UseCode;
            this.MessageBodyInd = true;
            this.AttachmentInd = false;
        }

        /// <summary>
        /// Same brief-message setup as SetTextOnlyProperties, but each text comes from the
        /// service's defaults and falls back when a default is null, empty or whitespace. poService
        /// must not be null, because ServiceId and DefaultTextMessage are read without the
        /// null-conditional operator.
        /// </summary>
        public void SetShortMessageProperties(WebService poService)
        {
            this.Id = AlertTemplate.TYPE_SendBriefMessage_Id;
            this.Type = AlertTemplate.TYPE_SendBriefMessage;
            this.Desc = AlertTemplate.TYPE_SendBriefMessage;
            this.UseCode = AlertTemplate.TYPE_SendBriefMessage_UseCode;
            this.TemplateName = string.Empty;

            this.OwnerId = poService.ServiceId;
            this.OwnerTable = OWNER_TABLE_SERVICE;
            this.DestTable = AlertTemplate.DEST_TABLE_TradeCommentary;
            this.ActiveInd = true;
            this.EmailSubject = string.IsNullOrWhiteSpace(poService?.DefaultEmailSubject)
                           ? "Update for " + SUBJECT_PARM_DateMonth_DD : poService?.DefaultEmailSubject;

            // Falls back to "New Update" when the service has no usable default text subject.
            this.TextSubject = !string.IsNullOrWhiteSpace(poService?.DefaultTextSubject)
                ? poService?.DefaultTextSubject : "New Update";
            // Without a default message, the sender is AuthorName, or ServiceName when the author
            // is blank. For example, AuthorName "" and ServiceName "Daily" give "Hi, it's Daily.
            // A notification...".
            if (string.IsNullOrWhiteSpace(poService.DefaultTextMessage))
            {
                string sSenderName = string.IsNullOrWhiteSpace(poService?.AuthorName) ? poService?.ServiceName : poService?.AuthorName;
                this.TextMessage = "Hi, it's " + sSenderName + ".  A notification was just sent. Please check your email for details.";
            }
            else
            {
                this.TextMessage = poService.DefaultTextMessage;
            }

            this.UseCode = AlertTemplate.TYPE_SendBriefMessage_UseCode;
            this.MessageBodyInd = true;
            this.AttachmentInd = false;
        }

        /// <summary>
        /// Sets the custom-template mode: Id becomes int.MaxValue - 2 and TemplateName takes the
        /// given name. Subject and message texts are copied from the service with no fallbacks, so
        /// they, and OwnerId, become null when poService is null. MessageBodyInd and AttachmentInd
        /// keep their earlier values.
        /// </summary>
        public void SetCustomTemplateProperties(WebService poService, int piSlTemplateId, string psSlTemplateName)
        {
            this.Id = AlertTemplate.TYPE_SendTemplateNoParameters_Id;
            this.Type = AlertTemplate.TYPE_SendTemplateNoParameters;
            this.Desc = AlertTemplate.TYPE_SendTemplateNoParameters;
            this.TemplateName = psSlTemplateName;

            this.OwnerId = poService?.ServiceId;
            this.OwnerTable = OWNER_TABLE_SERVICE;
            this.DestTable = AlertTemplate.DEST_TABLE_TradeCommentary;
            this.ActiveInd = true;
            this.EmailSubject = poService?.DefaultEmailSubject;
            this.TextSubject = poService?.DefaultTextSubject;
            this.TextMessage = poService?.DefaultTextMessage;
            this.UseCode = AlertTemplate.TYPE_SendTemplateNoParametesrUseCode;
        }

        /// <summary>
        /// Serializes LiTemplateData into TemplateData and returns (success, message), with an
        /// empty message on success. A null or empty list sets TemplateData to null rather than to
        /// an empty JSON list. Exceptions are caught and returned as false plus a text that
        /// includes UiDescription, so they do not propagate.
        /// </summary>
        public Tuple<bool, string> SetTemplateData()
        {
            bool bOk = true;
            string sRtnMsg = string.Empty;

            int iCount = 0;
            string jsonString = string.Empty;

            try
            {
                if (this.LiTemplateData == null || this.LiTemplateData.Count == 0)
                {
                    this.TemplateData = null;
                }
                else
                {
                    // Renumbers the fields 1..n in list order, overwriting earlier Ids; for
                    // example, Ids 4, null, 9 become 1, 2, 3. The FieldAndValue objects themselves
                    // are changed, so the change is seen by every holder of the list.
                    foreach (FieldAndValue loopField in LiTemplateData)
                    {
                        iCount++;
                        loopField.Id = iCount;
                    }
                    // The wrapper makes the JSON an object of the form {"LiTemplateData":[...]}
                    // rather than a bare array; by default System.Text.Json writes property names
                    // exactly as declared.
                    AlertTemplateDataList ato = new AlertTemplateDataList
                    {
                        LiTemplateData = this.LiTemplateData
                    };

                    jsonString = System.Text.Json.JsonSerializer.Serialize(ato);
                    this.TemplateData = jsonString;
                }
            }
            catch (Exception ex)
            {
                bOk = false;
                sRtnMsg = $"Exception - {ex.Message} in AlertTemplate.SetTemplateData for {this.UiDescription}.  Please report this to the System Administrator.";
            }

            return Tuple.Create(bOk, sRtnMsg);

        }


        /// <summary>
        /// Returns string.Empty for null, empty or whitespace input. Date tokens are formatted from
        /// DateTime.Now with the current culture. A null author or symbol leaves its token in the
        /// text, while an empty string removes the token.
        /// </summary>
        public static string ReplaceParameters(string psStingWithParms, string psAuthor, string psSymbol, string psTradeSymbol)
        {
            string? sNewStr = string.Empty;

            string? sSLMonthDD = DateTime.Now.ToString("MMMM dd");
            string? sSlMonDD = DateTime.Now.ToString("MMM dd");
            string? sSlMM_DD = DateTime.Now.ToString("MM/dd");
            string? sSlMM_DD_YY_Dash = DateTime.Now.ToString("MM-dd-yy");
            string? sSlMM_DD_YY_Slash = DateTime.Now.ToString("MM/dd/yy");

            if (!string.IsNullOrWhiteSpace(psStingWithParms))
            {
                // Order matters because @DateMM_DD is a prefix of @DateMM_DD_YY, so the longer
                // token is replaced first. In the other order, @DateMM_DD_YY would become the
                // MM/dd text followed by a literal "_YY". @DateMon_DD is not a prefix of
                // @DateMonth_DD, so those two do not collide.
                sNewStr = psStingWithParms.Replace(SUBJECT_PARM_DateMonth_DD, sSLMonthDD)
                                          .Replace(SUBJECT_PARM_DateMon_DD, sSlMonDD)
                                          .Replace(SUBJECT_PARM_DateMM_DD_YY_Slash, sSlMM_DD_YY_Slash)
                                          .Replace(SUBJECT_PARM_DateMM_DD, sSlMM_DD)
                                          .Replace(SUBJECT_PARM_DateMM_DD_YY_Dash, sSlMM_DD_YY_Dash);

                if (psAuthor != null)
                {
                    sNewStr = sNewStr.Replace(SUBJECT_PARM_AuthorName, psAuthor);
                }

                // The text "@Symbol" does not occur inside "@TradeSymbol", so replacing @Symbol
                // first leaves the trade token intact.
                if (psSymbol != null)
                {
                    sNewStr = sNewStr.Replace(SUBJECT_PARM_Symbol, psSymbol);
                }

                if (psTradeSymbol != null)
                {
                    sNewStr = sNewStr.Replace(SUBJECT_PARM_TradeSymbol, psTradeSymbol);
                }
            }
            return sNewStr;
        }
    }

    /// <summary>
    /// Serialization root used by SetTemplateData; its single property becomes the only key of the
    /// JSON object.
    /// </summary>
    public class AlertTemplateDataList
    {
        public List<FieldAndValue> LiTemplateData { get; set; } = new List<FieldAndValue>();
    }
}
