/*
 * Builds and prints one short-message test alert from the command line: the first argument names
 * the service, the second its author, and each later one a recipient. The subjects come from the
 * service's template with their tokens filled. Only recipients that pass IsValid are selected, and
 * that selection feeds the closing summary line.
 */
using System;
using System.Collections.Generic;
using ElneNor.Shared.Models;

namespace ElneNor.Shared.Models.Example
{
    /// <summary>
    /// Builds a short-message test alert for a service and shows what the models make of it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Fewer than three arguments means no recipient was given, so the usage text goes to
            // standard error and the exit code is 1.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- \"<service name>\" \"<author>\" <recipient>...");
                return 1;
            }

            //#region Short-message template from the service's defaults, tokens filled
            WebService oService = new WebService { ServiceId = 1, ServiceName = args[0], AuthorName = args[1] };
            AlertTemplate oTemplate = new AlertTemplate();
            // Copies the service's default subjects and message into the template; their tokens
            // stay unfilled until ReplaceParameters runs.
            oTemplate.SetShortMessageProperties(oService);
            //#endregion

            //#region Test alert to the recipients, the valid ones selected
            AlertMsg oAlert = new AlertMsg
            {
                ServiceId = oService.ServiceId,
                ServiceName = oService.ServiceName,
                AuthorName = oService.AuthorName,
                TestOrResendAlertInd = AlertMsg.LV_TEST_OR_RESEND_IND_TEST_ID,
                EmailSubject = AlertTemplate.ReplaceParameters(oTemplate.EmailSubject, oService.AuthorName, null, null),
                TextSubject = AlertTemplate.ReplaceParameters(oTemplate.TextSubject, oService.AuthorName, null, null),
                TextMessage = oTemplate.TextMessage,
                LiDistributionList = new List<string>(args[2..]).ConvertAll(s => new WebBulkRecipient(s, false))
            };
            // FindAll hands SelectAll only the entries whose IsValid is true, so malformed
            // addresses stay unselected and drop out of the count GetSelectedRecipientMsg reports.
            WebBulkRecipient.SelectAll(oAlert.LiDistributionList.FindAll(i => i.IsValid));
            //#endregion

            Console.WriteLine($"Email subject: {oAlert.EmailSubject}");
            Console.WriteLine($"Text subject:  {oAlert.TextSubject}");
            Console.WriteLine($"Text message:  {oAlert.TextMessage}");
            foreach (WebBulkRecipient loopRecipient in oAlert.LiDistributionList)
            {
                Console.WriteLine($"Recipient:     {loopRecipient.Email} ({(loopRecipient.IsValid ? "valid" : "not valid")})");
            }
            Console.WriteLine(oAlert.GetSelectedRecipientMsg());
            return 0;
        }
    }
}
