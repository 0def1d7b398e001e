/*
 * Covers the small list-item models: finding a request's trade symbol and mapping a field's type
 * tag to a .NET type. It also checks the display strings built for templates, trade symbols, list
 * values, employees, services and fields, including what is left out when parts are missing.
 */
using System;
using System.Collections.Generic;
using ElneNor.Shared.Models;

namespace ElneNor.Shared.Models.Tests
{
    public class ListItemTests
    {
        //#region Trade symbol for a user's request
        [Fact]
        public void GetSymbol_MatchesTrimmedSymbolIgnoringCase()
        {
            ServiceRequest oRequest = new ServiceRequest("ann@x.com");
            oRequest.LiTradeSymbols = new List<WebTradeSymbol>
            {
                new WebTradeSymbol { Id = 1, Symbol = null },
                new WebTradeSymbol { Id = 2, Symbol = "ABC" }
            };

            // The argument is trimmed and compared without regard to case, and an entry with a
            // null Symbol is skipped rather than causing a failure.
            Assert.Equal(2, oRequest.GetSymbol(" abc ").Id);
            Assert.Null(oRequest.GetSymbol("XYZ"));
            // A blank argument, no match or a null symbol list each give null.
            Assert.Null(oRequest.GetSymbol(" "));
            Assert.Null(new ServiceRequest { LiTradeSymbols = null }.GetSymbol("ABC"));
        }
        //#endregion

        //#region Type of a fill-in field
        [Theory]
        [InlineData(FieldAndValue.TypeInt, typeof(int))]
        [InlineData(FieldAndValue.TypeBool, typeof(bool))]
        [InlineData(FieldAndValue.TypeDecimal, typeof(decimal))]
        [InlineData(FieldAndValue.TypeRFT, typeof(string))]
        public void GetTypeOf_MapsTypeTags(string psType, Type pExpected)
        {
            // The rich-text tag maps to string.
            Assert.Equal(pExpected, new FieldAndValue { Type = psType }.GetTypeOf());
        }
        //#endregion

        //#region Display text of list items
        [Fact]
        public void DisplayTexts_ShowTheItemsValues()
        {
            // The third argument becomes UseCode and the first ListValue1; setting
            // DefaultNotNullable makes Default true.
            WebListValue oListValue = new WebListValue("Send Test Notification", "TestOrResend", "TEST");
            oListValue.DefaultNotNullable = true;

            Assert.Equal("01/02/2025 13:04.05", new SLApiTemplate { Created = new DateTime(2025, 1, 2, 13, 4, 5) }.CreatedDateFormatted);
            Assert.Equal("12/31/2024 08:00.00", new SLApiTemplate { Updated = new DateTime(2024, 12, 31, 8, 0, 0) }.UpdatedDateFormatted);
            Assert.Equal("ABC [ID: 5 Name: Acme Corp]", new WebTradeSymbol { Id = 5, Symbol = "ABC", SymbolName = "Acme Corp" }.UiDescription);
            // The use code and the value are joined by a space, a tab and a dash.
            Assert.Equal("TEST \t - Send Test Notification", oListValue.UseCodeAndListValue);
            Assert.True(oListValue.Default);
            Assert.Equal("[4] ann  (Principal Name: ann@x.com)", new Employee { EmployeeId = 4, UserName = "ann", UserPrincipalNameClient = "ann@x.com" }.EmployeeUi);
            Assert.Equal("Growth  (ID: 7  Author: Lee)", new WebService { ServiceId = 7, ServiceName = "Growth", AuthorLastName = "Lee" }.UiDescription);
            // A null TemplateName still shows its label, with nothing after the colon.
            Assert.Equal("[3] Send Brief Message (TemplateName: )", new AlertTemplate { Id = 3, Type = AlertTemplate.TYPE_SendBriefMessage }.UiDescription);
            // In the four-argument constructor the fourth argument is the label; the value is not
            // shown.
            Assert.Equal("Name: Symbol, Label: Trade Symbol", new FieldAndValue(1, "Symbol", "ABC", "Trade Symbol").UiDescription);
        }

        [Fact]
        public void DisplayTexts_LeaveOutMissingParts()
        {
            SLApiTemplate oTemplate = new SLApiTemplate();

            Assert.Equal(string.Empty, oTemplate.CreatedDateFormatted);
            Assert.Equal(string.Empty, oTemplate.UpdatedDateFormatted);
            // A whitespace-only SymbolName drops the Name part but keeps the Id.
            Assert.Equal("ABC [ID: 5]", new WebTradeSymbol { Id = 5, Symbol = "ABC", SymbolName = " " }.UiDescription);
            Assert.Null(new WebListValue().UseCodeAndListValue);
            // With ListValue1 alone the separator still appears, and UseCode alone is shown
            // without it. When both are missing the result is null.
            Assert.Equal(" \t - Send Test Notification", new WebListValue { ListValue1 = "Send Test Notification" }.UseCodeAndListValue);
            Assert.Equal("TEST", new WebListValue { UseCode = "TEST" }.UseCodeAndListValue);
            Assert.False(new WebListValue().DefaultNotNullable);
        }
        //#endregion
    }
}
