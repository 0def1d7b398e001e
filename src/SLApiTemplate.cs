/*
 * Represents a content template returned by the email provider's API, together with endpoint and
 * display constants. The two formatted-date properties render Created and Updated for display.
 * They return an empty string while the value is still DateTime.MinValue, the default for an unset
 * DateTime.
 */
using System;
namespace ElneNor.Shared.Models
{
    public class SLApiTemplate
    {
        public const string sMarketingApiUrl = "https://api.socketlabs.com/marketing/v1/content";
        public const string sInjectionApiUrl = "https://inject.socketlabs.com/api/v1/email";
        public const string sDefDateAndTimeFormatDisplay = "MM/dd/yyyy HH:mm.ss";

        public const int iTextMessageSegmentLength = 160;

        public int Id { get; set; }

        public string Name { get; set; }

        public DateTime Created { get; set; }

        public DateTime Updated { get; set; }

        public string ThumbnailUrl { get; set; }
        public DateTime ThumbnailExpiration { get; set; }

        /// <summary>
        /// In this custom format "/" and ":" are culture-dependent separators, so the output
        /// follows the current culture. Any formatting exception is swallowed and yields an empty
        /// string.
        /// </summary>
        public string CreatedDateFormatted
        {
            get
            {
                string sToRtn = string.Empty;
                try
                {
                    if (this.Created != DateTime.MinValue)
                    {
                        sToRtn = this.Created.ToString(SLApiTemplate.sDefDateAndTimeFormatDisplay);
                    }
                }
                catch (Exception ex)
                {
                    sToRtn = string.Empty;
                }

                return sToRtn;
            }
        }

        /// <summary>
        /// Same rule as CreatedDateFormatted, applied to Updated.
        /// </summary>
        public string UpdatedDateFormatted
        {
            get
            {
                string sToRtn = string.Empty;
                try
                {
                    if (this.Updated != DateTime.MinValue)
                    {
                        sToRtn = this.Updated.ToString(SLApiTemplate.sDefDateAndTimeFormatDisplay);
                    }
                }
                catch (Exception ex)
                {
                    sToRtn = string.Empty;
                }

                return sToRtn;
            }
        }

    }
}
