/*
 * Pins down AlertMsg behaviour with xUnit: attachment numbering and removal, and the trade symbol
 * kept among the customized template fields. It also covers the email merge dictionary, and how
 * the test-or-resend indicator and use code decide whether recipients are required and shown and
 * what summary is printed. The last group checks how ClearServiceProperties, TemplateId,
 * TemplateName and AlertDestTable set the alert's mode and prefix.
 */
using System;
using System.Collections.Generic;
using ElneNor.Shared.Models;
using Telerik.Blazor.Components.Upload;

namespace ElneNor.Shared.Models.Tests
{
    public class AlertMsgTests
    {
        /// <summary>
        /// Wraps each name in an UploadFileInfo, the upload type that AddAttachment and
        /// RemoveAttachment take as a list.
        /// </summary>
        private static List<UploadFileInfo> Files(params string[] psNames)
        {
            return new List<string>(psNames).ConvertAll(s => new UploadFileInfo { Name = s });
        }

        /// <summary>
        /// Builds the three customized fields that GetTradeSymbol and SetTradeSymbol look up:
        /// SymbolName, Symbol, and the trade symbol under the caller's field name. This lets the
        /// same data be tried as EntrySymbol or ExitSymbol.
        /// </summary>
        private static List<FieldAndValue> TradeFields(string psTradeFieldName)
        {
            return new List<FieldAndValue>
            {
                new FieldAndValue("SymbolName", "Acme Corp"),
                new FieldAndValue("Symbol", "ABC"),
                new FieldAndValue(psTradeFieldName, "ABC 250117C")
            };
        }

        //#region Attachments
        [Fact]
        public void AddAndRemoveAttachment_NumbersFilesAndRenumbersAfterRemoval()
        {
            AlertMsg oAlert = new AlertMsg();

            Assert.True(oAlert.AddAttachment(Files("a.pdf", "b.pdf", "c.pdf")).Item1);
            // Adding a name that is already attached still reports success but adds nothing, which
            // is why three attachments, not four, are expected below.
            Assert.True(oAlert.AddAttachment(Files("b.pdf")).Item1);
            Assert.Equal(new[] { "Attachment1", "Attachment2", "Attachment3" }, oAlert.LiAttachments.ConvertAll(i => i.Name));
            Assert.Equal(new[] { "a.pdf", "b.pdf", "c.pdf" }, oAlert.LiAttachments.ConvertAll(i => i.Value));
            Assert.True(oAlert.LiAttachments[0].IsAttachment);

            // x.pdf was never attached, so only one file is removed: Item3 counts the removals,
            // and Item2 names the removed file.
            Tuple<bool, string, int> tRemoved = oAlert.RemoveAttachment(Files("a.pdf", "x.pdf"));

            Assert.True(tRemoved.Item1);
            Assert.Equal(1, tRemoved.Item3);
            Assert.Contains("a.pdf", tRemoved.Item2);
            Assert.Equal(new[] { "b.pdf", "c.pdf" }, oAlert.LiAttachments.ConvertAll(i => i.Value));
            // Removal renumbers the files that remain from 1 in list order, so b.pdf moves from Id
            // 2 to 1 and c.pdf from 3 to 2, and their names follow.
            Assert.Equal(new int?[] { 1, 2 }, oAlert.LiAttachments.ConvertAll(i => i.Id));
            Assert.Equal(new[] { "Attachment1", "Attachment2" }, oAlert.LiAttachments.ConvertAll(i => i.Name));
        }

        [Fact]
        public void AddAttachment_ContinuesAfterHighestId()
        {
            // Seeds a single attachment with Id 5, so numbering is seen to continue after the
            // highest Id (5 + 1 = 6) rather than after the number of entries.
            AlertMsg oAlert = new AlertMsg { LiAttachments = new List<FieldAndValue> { new FieldAndValue(5, "Attachment5", "old.pdf", "Attachment5") } };

            oAlert.AddAttachment(Files("new.pdf"));

            Assert.Equal(6, oAlert.LiAttachments[1].Id);
            Assert.Equal("Attachment6", oAlert.LiAttachments[1].Name);
        }

        [Fact]
        public void AddAndRemoveAttachment_NullFileListReturnsFalseWithMessage()
        {
            AlertMsg oAlert = new AlertMsg();

            Tuple<bool, string> tAdded = oAlert.AddAttachment(null);
            Tuple<bool, string, int> tRemoved = oAlert.RemoveAttachment(null);

            Assert.False(tAdded.Item1);
            Assert.Contains("adding the Uploaded File", tAdded.Item2);
            Assert.False(tRemoved.Item1);
            Assert.Contains("removing the Uploaded File", tRemoved.Item2);
        }
        //#endregion

        //#region Trade symbol in the alert's fields
        [Fact]
        public void GetAndSetTradeSymbol_ReadAndWriteTheFields()
        {
            // SetTradeSymbol takes symbol, trade symbol and symbol name in that order.
            // GetTradeSymbol returns them in the same order, after the success flag and an empty
            // message.
            AlertMsg oAlert = new AlertMsg { LiAlertTemplateDataCustomized = TradeFields("EntrySymbol") };

            Tuple<bool, string> tSet = oAlert.SetTradeSymbol("XYZ", "XYZ 250117P", "Xyz Inc");
            Tuple<bool, string, string, string, string> tGet = oAlert.GetTradeSymbol();

            Assert.True(tSet.Item1);
            Assert.Equal(Tuple.Create(true, string.Empty, "XYZ", "XYZ 250117P", "Xyz Inc"), tGet);
        }

        [Fact]
        public void GetTradeSymbol_ReadsExitSymbolAndFailsOnMissingFields()
        {
            AlertMsg oExit = new AlertMsg { LiAlertTemplateDataCustomized = TradeFields("ExitSymbol") };
            AlertMsg oNoSymbol = new AlertMsg { LiAlertTemplateDataCustomized = new List<FieldAndValue> { new FieldAndValue("ExitSymbol", "ABC 250117C") } };
            AlertMsg oEmpty = new AlertMsg();

            Assert.Equal(Tuple.Create(true, string.Empty, "ABC", "ABC 250117C", "Acme Corp"), oExit.GetTradeSymbol());
            // The lookup reports failure yet still returns the trade symbol it found, with empty
            // strings for the missing parts and no message.
            Assert.Equal(Tuple.Create(false, string.Empty, string.Empty, "ABC 250117C", string.Empty), oNoSymbol.GetTradeSymbol());
            Assert.False(oEmpty.GetTradeSymbol().Item1);
        }

        [Fact]
        public void SetTradeSymbol_FailsOnMissingFieldsButSetsThoseFound()
        {
            // Only the Symbol field exists, so the call fails overall, but that field is still
            // overwritten, as the check on its Value shows.
            AlertMsg oPartial = new AlertMsg { LiAlertTemplateDataCustomized = new List<FieldAndValue> { new FieldAndValue("Symbol", "ABC") } };
            AlertMsg oEmpty = new AlertMsg();

            Assert.False(oPartial.SetTradeSymbol("XYZ", "XYZ 250117P", "Xyz Inc").Item1);
            Assert.Equal("XYZ", oPartial.LiAlertTemplateDataCustomized[0].Value);
            Assert.False(oEmpty.SetTradeSymbol("XYZ", "XYZ 250117P", "Xyz Inc").Item1);
        }
        //#endregion

        //#region Email merge data
        [Fact]
        public void EmailMergeData_AddsItemsAndResets()
        {
            // EmailMergeData starts null, so the first AddEmailMergeItem has to create the
            // dictionary.
            AlertMsg oAlert = new AlertMsg { EmailMergeData = null };

            oAlert.AddEmailMergeItem("Symbol", "ABC");
            oAlert.AddEmailMergeItem("Price", "10.5");

            Assert.Equal("ABC", oAlert.EmailMergeData["Symbol"]);
            Assert.Equal(2, oAlert.EmailMergeData.Count);
            // Merge items are keyed by name; adding an existing key throws ArgumentException
            // instead of replacing the value.
            Assert.Throws<ArgumentException>(() => oAlert.AddEmailMergeItem("Symbol", "XYZ"));

            oAlert.ResetEmailMergeData();

            // Reset leaves an empty dictionary, not null; Assert.Empty would throw on null.
            Assert.Empty(oAlert.EmailMergeData);
        }
        //#endregion

        //#region Test, resend and view-subscribers rules
        private static AlertMsg AlertWithTwoOfThreeSelected(string psUseCode, int? piTestOrResendAlertInd)
        {
            // Three recipients with the first and third selected, so every selected count below is
            // 2. The third is built with the constructor flag set to true and is still counted.
            return new AlertMsg
            {
                AlertUseCode = psUseCode,
                TestOrResendAlertInd = piTestOrResendAlertInd,
                LiDistributionList = new List<WebBulkRecipient>
                {
                    new WebBulkRecipient("a@x.com", false) { IsSelected = true },
                    new WebBulkRecipient("b@x.com", false),
                    new WebBulkRecipient("5551234", true) { IsSelected = true }
                }
            };
        }

        [Fact]
        public void TestAlert_RequiresAndCountsSelectedRecipients()
        {
            AlertMsg oAlert = AlertWithTwoOfThreeSelected(null, AlertMsg.LV_TEST_OR_RESEND_IND_TEST_ID);

            Assert.Equal("Test Alert to 2 subscribers.  Overriding the Active Subscriber Distribution List with Selected Recipients.", oAlert.GetSelectedRecipientMsg());
            Assert.True(oAlert.IsRecipentSelectionRequired());
            Assert.True(oAlert.IsRecipentsVisible());
            Assert.True(oAlert.IsRecipientsSelected());
            Assert.True(oAlert.IsTestAlert());
            Assert.True(oAlert.IsTestOrResendAlert());
        }

        /// <summary>
        /// Each row gives the use code, the indicator, the expected start of the summary (null for
        /// none) and four expected flags. Use code test alone makes a test alert, and BriefMessage
        /// with 2 a resend. Indicator 3 only makes recipients visible, and 0 turns everything off.
        /// The unrecognized 9 still yields a summary but no flags.
        /// </summary>
        [Theory]
        [InlineData("test", null, "Test Alert to 2", true, true, true, true)]
        [InlineData("BriefMessage", 2, "Resend Alert to 2", true, true, false, true)]
        [InlineData(null, 3, null, false, true, false, false)]
        [InlineData(null, 0, null, false, false, false, false)]
        [InlineData(null, 9, "Unknown Type of Special Alert to 2", false, false, false, false)]
        public void AlertModes_DecideRecipientRules(string? psUseCode, int? piInd, string? psMsgStart, bool pbRequired, bool pbVisible, bool pbTest, bool pbTestOrResend)
        {
            AlertMsg oAlert = AlertWithTwoOfThreeSelected(psUseCode, piInd);

            string? sMsg = oAlert.GetSelectedRecipientMsg();

            if (psMsgStart == null) { Assert.Null(sMsg); } else { Assert.StartsWith(psMsgStart, sMsg); }
            Assert.Equal(pbRequired, oAlert.IsRecipentSelectionRequired());
            Assert.Equal(pbVisible, oAlert.IsRecipentsVisible());
            Assert.Equal(pbTest, oAlert.IsTestAlert());
            Assert.Equal(pbTestOrResend, oAlert.IsTestOrResendAlert());
        }

        [Fact]
        public void IsRecipientsSelected_FalseWithoutSelection()
        {
            AlertMsg oAlert = AlertWithTwoOfThreeSelected(null, 1);
            WebBulkRecipient.ClearSelected(oAlert.LiDistributionList);

            Assert.False(oAlert.IsRecipientsSelected());
            // With nothing selected the summary is still produced, reporting 0 rather than
            // returning null.
            Assert.StartsWith("Test Alert to 0 subscribers.", oAlert.GetSelectedRecipientMsg());
        }
        //#endregion

        //#region Alert mode
        [Fact]
        public void ClearServiceProperties_ReturnsToBriefMessageMode()
        {
            // A template id and name plus the trade destination table put the alert out of
            // brief-message mode, with prefix T, before the reset.
            AlertMsg oAlert = new AlertMsg
            {
                ServiceId = 3, ServiceName = "Growth", AuthorName = "Ann", TemplateId = 5, TemplateName = "Weekly Digest",
                AlertDestTable = AlertTemplate.DEST_TABLE_Trade, IsUserSendingText = false
            };
            oAlert.AddAttachment(Files("a.pdf"));
            Assert.False(oAlert.IsSendingBriefMessage);
            Assert.Equal("T", oAlert.AlertMessagePrefix);

            // One call resets the type, use code, service fields, text flag, editor height and
            // attachments.
            Assert.True(oAlert.ClearServiceProperties());

            Assert.True(oAlert.IsSendingBriefMessage);
            Assert.Equal(AlertTemplate.TYPE_SendBriefMessage, oAlert.AlertType);
            Assert.Equal(AlertTemplate.TYPE_SendBriefMessage_UseCode, oAlert.AlertUseCode);
            Assert.Equal(0, oAlert.ServiceId);
            Assert.Equal(string.Empty, oAlert.ServiceName);
            Assert.True(oAlert.IsUserSendingText);
            Assert.Equal(AlertMsg.sEDITOR_HEIGHT_SHORT_MESSAGE_UPDATE, oAlert.EditorHeight);
            Assert.Empty(oAlert.LiAttachments);
        }

        /// <summary>
        /// The rows expect brief-message mode only when TemplateId is null or the brief-message id
        /// and TemplateName is null or empty. A custom-template id or any name turns it off.
        /// </summary>
        [Theory]
        [InlineData(null, null, true)]
        [InlineData(AlertTemplate.TYPE_SendBriefMessage_Id, "", true)]
        [InlineData(AlertTemplate.TYPE_SendTemplateNoParameters_Id, null, false)]
        [InlineData(null, "Weekly Digest", false)]
        public void IsSendingBriefMessage_NeedsNoTemplateIdAndNoTemplateName(int? piTemplateId, string? psTemplateName, bool pbExpected)
        {
            AlertMsg oAlert = new AlertMsg { TemplateId = piTemplateId, TemplateName = psTemplateName };

            Assert.Equal(pbExpected, oAlert.IsSendingBriefMessage);
        }

        /// <summary>
        /// TradeCommentary gives C, and any other table or null gives U; the trade table's T is
        /// checked in the test above.
        /// </summary>
        [Theory]
        [InlineData("TradeCommentary", "C")]
        [InlineData("Other", "U")]
        [InlineData(null, "U")]
        public void AlertMessagePrefix_FollowsDestTable(string? psDestTable, string psExpected)
        {
            Assert.Equal(psExpected, new AlertMsg { AlertDestTable = psDestTable }.AlertMessagePrefix);
        }
        //#endregion
    }
}
