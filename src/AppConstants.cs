/*
 * Holds app-wide date format strings and two static, settable objects, ClientEmployee and
 * ServerHelpAbout, that any code can read or replace. IssHelpAbout bundles connection, run-mode
 * and version details with an employee.
 */
using System;

namespace ElneNor.Shared.Models
{
    public static class AppConstants
    {
        /// <summary>
        /// Fields run from year down to second at fixed widths, so plain string sorting of these
        /// stamps matches time order.
        /// </summary>
        public const string sDefDateAndTimeFormatSorting = "yyyy-MM-dd-HHmmss";
        public const string sDefDateAndTimeFormatDisplay = "MM/dd/yyyy HH:mm.ss";
        public const string sDefDateFormat = "MM/dd/yyyy";

        public static Employee ClientEmployee { get; set; } = new Employee();

        public static IssHelpAbout ServerHelpAbout { get; set; } = new IssHelpAbout();
    }

    public class IssHelpAbout
    {
        public bool IsInitialized { get; set; }

        public string ConnectionName { get; set; } = string.Empty;

        public bool IsValidConnectionName { get; set; }

        public bool IsAppConnectionStringFromAppConfig { get; set; }

        public string AppDbConnectionNoPW { get; set; } = string.Empty;
        /// <summary>
        /// Reads as test mode until something sets it to false.
        /// </summary>
        public bool IsAppRunningInTestMode { get; set; } = true;
        public string Version { get; set; } = string.Empty;

        public string AppVersion { get; set; } = string.Empty;

        public DateTime RetrievedDts { get; set; } = DateTime.Now;

        public Employee IssEmployee { get; set; } = new Employee();
    }
}
