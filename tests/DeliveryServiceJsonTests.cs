/*
 * Reads sample webhook and marketing-API payloads of the email delivery service into the models.
 * It then checks how events are sorted by the static lists on SlEventWebhook: which event types
 * are processed, which failure types lead to removal or disabling, and which failure codes mean an
 * invalid address. All payloads go through one shared options instance, so key casing in the JSON
 * need not match the property names.
 */
using System;
using System.Text.Json;
using ElneNor.Shared.Models;

namespace ElneNor.Shared.Models.Tests
{
    /// <summary>
    /// The web app and its API read these payloads with System.Text.Json's web defaults.
    /// </summary>
    public class DeliveryServiceJsonTests
    {
        /// <summary>
        /// Web defaults make property matching case-insensitive, which lets PascalCase webhook keys
        /// and camelCase API keys both bind.
        /// </summary>
        private static readonly JsonSerializerOptions oWebOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        /// <summary>
        /// One permanent-failure payload, read below into both the generic event type and the
        /// failure-specific one.
        /// </summary>
        private const string sFailureJson = """
            {"Type":"Failed","FailureType":"Permanent","FailureCode":2001,"BounceStatus":"5.1.1","DiagnosticCode":"550 - user unknown",
             "Reason":"Error: Invalid user address","RemoteMta":"mx.x.com","FromAddress":"alerts@x.com","DateTime":"2026-12-01T10:15:00Z",
             "MailingId":"m-1","MessageId":"id-1","Address":"ann@x.com","ServerId":42,"SecretKey":"k",
             "Data":{"Meta":[{"Key":"ServiceId","Value":"7"}],"Tags":["alert"]}}
            """;

        //#region Webhook events and how they are sorted
        [Fact]
        public void FailureEvent_ReadsAndSortsAsRemoval()
        {
            SlEventWebhookGeneric oGeneric = JsonSerializer.Deserialize<SlEventWebhookGeneric>(sFailureJson, oWebOptions);
            SlWebhookFailure oFailure = JsonSerializer.Deserialize<SlWebhookFailure>(sFailureJson, oWebOptions);

            Assert.Equal("ann@x.com", oGeneric.Address);
            Assert.Equal("7", oGeneric.Data.Meta[0].Value);
            // A timestamp ending in Z is read as a UTC DateTime.
            Assert.Equal(new DateTime(2026, 12, 1, 10, 15, 0, DateTimeKind.Utc), oFailure.DateTime);
            Assert.Equal(42, oFailure.ServerId);
            // A permanent failure is processed and sorted as a removal, not a disable, and its
            // code counts as an invalid address.
            Assert.Contains(oFailure.Type, SlEventWebhook.LiSlWebhookToProcess);
            Assert.Contains(oFailure.FailureType, SlEventWebhook.LiSlFailureTypesToProcess);
            Assert.Contains(oFailure.FailureType, SlEventWebhook.LiSlFailureTypesToRemove);
            Assert.DoesNotContain(oFailure.FailureType, SlEventWebhook.LiSlFailureTypesToDisable);
            Assert.Contains(oFailure.FailureCode.Value, SlEventWebhook.LiSlFailureCodeInvalidEmail);
        }

        [Fact]
        public void ComplaintAndUnsubscribeEvents_SortAsDisableAndIgnore()
        {
            SlWebhookComplaint oComplaint = JsonSerializer.Deserialize<SlWebhookComplaint>(
                """{"Type":"Complaint","FblType":"abuse","From":"alerts@x.com","To":"bob@x.com","Length":812,"DateTime":"2026-12-02T08:00:00Z","Address":"bob@x.com","ServerId":42}""", oWebOptions);
            SlEventWebhookGeneric oGeneric = JsonSerializer.Deserialize<SlEventWebhookGeneric>(
                """{"Type":"Complaint","FblType":"abuse","Address":"bob@x.com","DateTime":"2026-12-02T08:00:00Z"}""", oWebOptions);
            SlWebhookUnsubscribe oUnsubscribe = JsonSerializer.Deserialize<SlWebhookUnsubscribe>(
                """{"TrackingType":"Unsubscribe","Type":"Tracking","DateTime":"2026-12-03T09:00:00Z","Address":"cy@x.com","ServerId":42,"Data":{"Meta":null,"Tags":null}}""", oWebOptions);

            Assert.Equal(new DateTime(2026, 12, 2, 8, 0, 0, DateTimeKind.Utc), oComplaint.DateTime);
            Assert.Null(oGeneric.FailureType);
            // The generic type keeps DateTime as the raw string, while the complaint type parses
            // it.
            Assert.Equal("2026-12-02T08:00:00Z", oGeneric.DateTime);
            Assert.Contains(oComplaint.Type, SlEventWebhook.LiSlWebhookToProcess);
            Assert.Contains(oComplaint.Type, SlEventWebhook.LiSlFailureTypesToDisable);
            Assert.DoesNotContain(oComplaint.Type, SlEventWebhook.LiSlFailureTypesToRemove);
            // When DateTime is absent the complaint type holds DateTime.MinValue, so its DateTime
            // is not nullable; the failure type below reads null instead.
            Assert.Equal(DateTime.MinValue, JsonSerializer.Deserialize<SlWebhookComplaint>("""{"Type":"Complaint"}""", oWebOptions).DateTime);
            Assert.Null(oUnsubscribe.Data.Meta);
            // Unsubscribe arrives with Type Tracking, which is not among the processed event
            // types, and a null Meta is accepted.
            Assert.DoesNotContain(oUnsubscribe.Type, SlEventWebhook.LiSlWebhookToProcess);
        }

        [Fact]
        public void TemporaryFailure_IsNotProcessed()
        {
            SlWebhookFailure oFailure = JsonSerializer.Deserialize<SlWebhookFailure>(
                """{"Type":"Failed","FailureType":"Temporary","FailureCode":3001,"DateTime":null}""", oWebOptions);

            Assert.Contains(oFailure.Type, SlEventWebhook.LiSlWebhookToProcess);
            // A temporary failure passes the event-type check, but its failure type is not
            // processed and its code is not an invalid-address code.
            Assert.DoesNotContain(oFailure.FailureType, SlEventWebhook.LiSlFailureTypesToProcess);
            Assert.DoesNotContain(oFailure.FailureCode.Value, SlEventWebhook.LiSlFailureCodeInvalidEmail);
            Assert.Null(oFailure.DateTime);
        }
        //#endregion

        //#region Marketing lists and templates
        [Fact]
        public void MarketingApiJson_ReadsListsContactsAndTemplates()
        {
            // The query's serverId is a JSON string while each list entry's is a number, and a
            // null array element is kept as null.
            SlApiDistListQuery oQuery = JsonSerializer.Deserialize<SlApiDistListQuery>(
                """{"id":"q1","serverId":"42","name":"lists","list":[{"id":11,"serverId":42,"name":"Growth Email"},null]}""", oWebOptions);
            SLApiDistListContact oContact = JsonSerializer.Deserialize<SLApiDistListContact>(
                """{"emailAddress":"ann@x.com","customFields":[{"name":"FirstName","value":"Ann"},null]}""", oWebOptions);
            SLApiTemplate[] aTemplates = JsonSerializer.Deserialize<SLApiTemplate[]>(
                """[{"id":5,"name":"Weekly Digest","created":"2025-01-02T13:04:05","updated":"2025-02-03T14:05:06","thumbnailUrl":"t.png"}]""", oWebOptions);

            Assert.Equal("42", oQuery.serverId);
            Assert.Equal(11, oQuery.List[0].id);
            Assert.Equal("Growth Email", oQuery.List[0].name);
            Assert.Null(oQuery.List[1]);
            Assert.Equal("Ann", oContact.customFields[0].value);
            Assert.Null(oContact.customFields[1]);
            Assert.Equal("Weekly Digest", aTemplates[0].Name);
            // Created is shown as month/day/year with hours and minutes, and the seconds follow a
            // dot.
            Assert.Equal("01/02/2025 13:04.05", aTemplates[0].CreatedDateFormatted);
        }
        //#endregion
    }
}
