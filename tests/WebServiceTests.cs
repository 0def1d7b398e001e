/*
 * Unit tests pin down how WebService builds export file names and gathers alert template names.
 * Each file name joins the service id, a list-type tag and the service name with spaces replaced
 * by underscores.
 */
using System.Collections.Generic;
using ElneNor.Shared.Models;

namespace ElneNor.Shared.Models.Tests
{
    public class WebServiceTests
    {
        //#region Export names and template names
        [Fact]
        public void ExportNames_UseServiceIdListTypeAndUnderscoredName()
        {
            WebService oService = new WebService { ServiceId = 7, ServiceName = "Growth Fund Weekly" };

            // The boolean picks the tag: true gives the email list name and false the text list
            // name.
            Assert.Equal("7_EmailCsvDistList_Growth_Fund_Weekly", oService.FileNameCsv(true));
            Assert.Equal("7_TextCsvDistList_Growth_Fund_Weekly", oService.FileNameCsv(false));
            Assert.Equal("7_AllDistList_Growth_Fund_Weekly", oService.FileNameExcelDistList);
        }

        [Fact]
        public void ExportNames_NullServiceNameGivesEmptyName()
        {
            WebService oService = new WebService { ServiceId = 7, ServiceName = null };

            // A null service name still keeps the trailing underscore after the tag.
            Assert.Equal("7_TextCsvDistList_", oService.FileNameCsv(false));
            Assert.Equal("7_AllDistList_", oService.FileNameExcelDistList);
        }

        [Fact]
        public void GetTemplateNames_ListsDistinctNamesButNotTheCustomTemplateEntry()
        {
            WebService oService = new WebService();
            oService.LiAlertTemplates = new List<AlertTemplate>
            {
                new AlertTemplate { Id = 1, TemplateName = "Trade Entry" },
                new AlertTemplate { Id = 2, TemplateName = "Trade Exit" },
                new AlertTemplate { Id = 3, TemplateName = "Trade Entry" },
                new AlertTemplate { Id = 4, TemplateName = null },
                new AlertTemplate { Id = AlertTemplate.TYPE_SendTemplateNoParameters_Id, TemplateName = "n/a" }
            };

            // Duplicates collapse in first-seen order and the null name is dropped. The entry with
            // the no-parameters template id is left out even though it has a name.
            Assert.Equal(new List<string> { "Trade Entry", "Trade Exit" }, oService.GetTemplateNames());
            // A null template list gives an empty result rather than throwing.
            Assert.Empty(new WebService { LiAlertTemplates = null }.GetTemplateNames());
        }
        //#endregion
    }
}
