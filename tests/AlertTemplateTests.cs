/*
 * Checks how AlertTemplate is filled for each kind of alert and how its text and data are
 * prepared. It covers the brief-message and short-message setters with their fallback wording, the
 * custom template setter, SetTemplateData storing the field list as JSON, and ReplaceParameters
 * filling date, author and symbol tokens. Tests that read the clock take DateTime.Now before and
 * after the call and accept either result.
 */
using System;
using System.Collections.Generic;
using ElneNor.Shared.Models;

namespace ElneNor.Shared.Models.Tests
{
    public class AlertTemplateTests
    {
        //#region Brief-message template from plain values
        [Fact]
        public void SetTextOnlyProperties_FillsBriefMessageTemplate()
        {
            AlertTemplate oTemplate = new AlertTemplate();

            // The arguments are owner id, service name and author: the id becomes OwnerId, the
            // service name the text subject, and the author goes into a fixed text message. The
            // email subject is fixed wording with a date token.
            oTemplate.SetTextOnlyProperties(7, "Growth", "Ann Lee");

            Assert.Equal(AlertTemplate.TYPE_SendBriefMessage_Id, oTemplate.Id);
            Assert.Equal(AlertTemplate.TYPE_SendBriefMessage_UseCode, oTemplate.UseCode);
            Assert.Equal(7, oTemplate.OwnerId);
            Assert.Equal("Update for @DateMonth_DD", oTemplate.EmailSubject);
            Assert.Equal("Growth", oTemplate.TextSubject);
            Assert.Equal("Hi, it's Ann Lee.  A notification was just sent. Please check your email for details.", oTemplate.TextMessage);
        }
        //#endregion

        //#region Short-message template from a service's defaults
        [Fact]
        public void SetShortMessageProperties_TakesServiceSubjectsAndMessage()
        {
            WebService oService = new WebService { ServiceId = 3, ServiceName = "Growth", AuthorName = "Ann" };
            oService.DefaultEmailSubject = "Growth news @DateMM_DD";
            oService.DefaultTextSubject = "Growth text";
            oService.DefaultTextMessage = "New trade posted.";
            AlertTemplate oTemplate = new AlertTemplate();

            // The service's default subjects and message are copied as they are, with their tokens
            // unfilled, and ServiceId becomes OwnerId.
            oTemplate.SetShortMessageProperties(oService);

            Assert.Equal(AlertTemplate.TYPE_SendBriefMessage_Id, oTemplate.Id);
            Assert.Equal(AlertTemplate.TYPE_SendBriefMessage_UseCode, oTemplate.UseCode);
            Assert.Equal(3, oTemplate.OwnerId);
            Assert.Equal("Growth news @DateMM_DD", oTemplate.EmailSubject);
            Assert.Equal("Growth text", oTemplate.TextSubject);
            Assert.Equal("New trade posted.", oTemplate.TextMessage);
        }

        [Fact]
        public void SetShortMessageProperties_BlankServiceValuesFallBackToServiceDefaults()
        {
            WebService oService = new WebService { ServiceId = 3, ServiceName = "Growth", AuthorName = "Ann" };
            // A whitespace-only subject counts as blank and falls back. The unset text subject and
            // message fall back too, the message being built from AuthorName and ServiceName.
            oService.DefaultEmailSubject = " ";
            AlertTemplate oTemplate = new AlertTemplate();

            oTemplate.SetShortMessageProperties(oService);

            Assert.Equal("New Alert for @DateMonth_DD", oTemplate.EmailSubject);
            Assert.Equal("New Alert for @DateMonth_DD", oTemplate.TextSubject);
            Assert.Equal("Hi, it's Ann. I've sent a new Alert for Growth.  Please check your email for details.", oTemplate.TextMessage);
        }
        //#endregion

        //#region Custom delivery-service template
        [Fact]
        public void SetCustomTemplateProperties_SetsCustomTemplateTypeAndUseCode()
        {
            WebService oService = new WebService { ServiceId = 3, ServiceName = "Growth", AuthorName = "Ann" };
            AlertTemplate oTemplate = new AlertTemplate();

            // Id, Type and UseCode take the no-parameters template constants, and TemplateName
            // takes the third argument. With no service defaults, the email subject falls back to
            // the built-in wording.
            oTemplate.SetCustomTemplateProperties(oService, 5, "Weekly Digest");

            Assert.Equal(AlertTemplate.TYPE_SendTemplateNoParameters_Id, oTemplate.Id);
            Assert.Equal(AlertTemplate.TYPE_SendTemplateNoParameters, oTemplate.Type);
            Assert.Equal(AlertTemplate.TYPE_SendTemplateNoParametesrUseCode, oTemplate.UseCode);
            Assert.Equal("Weekly Digest", oTemplate.TemplateName);
            Assert.Equal(3, oTemplate.OwnerId);
            Assert.Equal("New Alert for @DateMonth_DD", oTemplate.EmailSubject);
        }

        [Fact]
        public void SetCustomTemplateProperties_NullServiceLeavesServiceValuesNull()
        {
            AlertTemplate oTemplate = new AlertTemplate();

            // A null service is accepted: the template name is still set, and the service-derived
            // values checked here stay null.
            oTemplate.SetCustomTemplateProperties(null, 5, "Weekly Digest");

            Assert.Null(oTemplate.OwnerId);
            Assert.Null(oTemplate.EmailSubject);
            Assert.Null(oTemplate.TextMessage);
            Assert.Equal("Weekly Digest", oTemplate.TemplateName);
        }
        //#endregion

        //#region Fill-in fields stored as JSON
        [Fact]
        public void SetTemplateData_RenumbersFieldsAndStoresJson()
        {
            AlertTemplate oTemplate = new AlertTemplate();
            // Ids 9, 4 and none, in that order, show that SetTemplateData renumbers by position,
            // giving 1, 2 and 3.
            oTemplate.LiTemplateData = new List<FieldAndValue>
            {
                new FieldAndValue(9, "Symbol", "ABC", "Symbol"),
                new FieldAndValue(4, "Price", "10.5", "Price"),
                new FieldAndValue("Note", "Hold")
            };

            Tuple<bool, string> tResult = oTemplate.SetTemplateData();

            Assert.True(tResult.Item1);
            Assert.Equal(string.Empty, tResult.Item2);
            // TemplateData holds the list as JSON wrapped in an AlertTemplateDataList, so reading
            // it back that way recovers the names and values.
            AlertTemplateDataList oStored = System.Text.Json.JsonSerializer.Deserialize<AlertTemplateDataList>(oTemplate.TemplateData);
            Assert.Equal(new int?[] { 1, 2, 3 }, oStored.LiTemplateData.ConvertAll(i => i.Id));
            Assert.Equal(new[] { "Symbol", "Price", "Note" }, oStored.LiTemplateData.ConvertAll(i => i.Name));
            Assert.Equal("10.5", oStored.LiTemplateData[1].Value);
        }

        [Fact]
        public void SetTemplateData_NoFieldsStoresNull()
        {
            // Starts from an old TemplateData to show that both the default field list and a null
            // list clear it to null.
            AlertTemplate oEmpty = new AlertTemplate { TemplateData = "old" };
            AlertTemplate oNull = new AlertTemplate { TemplateData = "old", LiTemplateData = null };

            Assert.True(oEmpty.SetTemplateData().Item1);
            Assert.True(oNull.SetTemplateData().Item1);

            Assert.Null(oEmpty.TemplateData);
            Assert.Null(oNull.TemplateData);
        }

        [Fact]
        public void SetTemplateData_FailureReturnsFalseWithMessage()
        {
            AlertTemplate oTemplate = new AlertTemplate { Id = 12, TemplateData = "old" };
            // A null entry makes the call fail. The exception is caught and returned as text
            // beginning Exception - with the method name and the template Id in brackets, and
            // TemplateData keeps its earlier value.
            oTemplate.LiTemplateData = new List<FieldAndValue> { new FieldAndValue("Symbol", "ABC"), null };

            Tuple<bool, string> tResult = oTemplate.SetTemplateData();

            Assert.False(tResult.Item1);
            Assert.StartsWith("Exception - ", tResult.Item2);
            Assert.Contains("AlertTemplate.SetTemplateData for [12]", tResult.Item2);
            Assert.Equal("old", oTemplate.TemplateData);
        }
        //#endregion

        //#region Date, author and symbol tokens
        [Fact]
        public void ReplaceParameters_FillsSlashDatesBeforeShortDate()
        {
            // Two results are accepted in case the date changes between reading the clock and
            // making the call.
            DateTime dtBefore = DateTime.Now;

            // @DateMM_DD is a prefix of @DateMM_DD_YY, so the longer token must be replaced first;
            // otherwise _YY would be left as text after a short date.
            string sResult = AlertTemplate.ReplaceParameters("Sent @DateMM_DD_YY and @DateMM_DD", null, null, null);

            DateTime dtAfter = DateTime.Now;
            Assert.Contains(sResult, new[]
            {
                $"Sent {dtBefore:MM/dd/yy} and {dtBefore:MM/dd}",
                $"Sent {dtAfter:MM/dd/yy} and {dtAfter:MM/dd}"
            });
        }

        [Fact]
        public void ReplaceParameters_FillsEveryTokenKind()
        {
            DateTime dtBefore = DateTime.Now;

            // Covers the month-name, abbreviated-month and dash date formats together with the
            // author, symbol and trade symbol values.
            string sResult = AlertTemplate.ReplaceParameters("@DateMonth_DD|@DateMon_DD|@DateMM-DD-YY|@Author|@Symbol|@TradeSymbol", "Ann", "ABC", "ABC 250117C");

            DateTime dtAfter = DateTime.Now;
            Assert.Contains(sResult, new[]
            {
                $"{dtBefore:MMMM dd}|{dtBefore:MMM dd}|{dtBefore:MM-dd-yy}|Ann|ABC|ABC 250117C",
                $"{dtAfter:MMMM dd}|{dtAfter:MMM dd}|{dtAfter:MM-dd-yy}|Ann|ABC|ABC 250117C"
            });
        }

        [Fact]
        public void ReplaceParameters_NullValuesKeepTokensAndBlankGivesEmpty()
        {
            // A null value leaves its token in place, while a null or whitespace template gives an
            // empty string whatever values are passed.
            Assert.Equal("@Author @Symbol @TradeSymbol", AlertTemplate.ReplaceParameters("@Author @Symbol @TradeSymbol", null, null, null));
            Assert.Equal(string.Empty, AlertTemplate.ReplaceParameters("  ", "Ann", "ABC", "ABC"));
            Assert.Equal(string.Empty, AlertTemplate.ReplaceParameters(null, "Ann", "ABC", "ABC"));
        }
        //#endregion
    }
}
