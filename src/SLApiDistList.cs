/*
 * Data shapes for an email service's contact-list API: a query result wrapping list entries, a
 * list entry, a contact with custom name/value fields, and a contact given by address alone for
 * deletion.
 */
namespace ElneNor.Shared.Models
{
    public class SlApiDistListQuery
    {
        public string id { get; set; } = string.Empty;

        public string serverId { get; set; } = string.Empty;

        public string name { get; set; } = string.Empty;

        /// <summary>
        /// The element type is nullable, so entries in the array may be null.
        /// </summary>
        public SLApiDistList?[] List { get; set; }
    }

    public class SLApiDistList
    {
        public const string sMarketingApiDistListUrl = "https://api.socketlabs.com/marketing/v1/lists";

        /// <summary>
        /// Nullable ints here, while the query type carries id and serverId as strings.
        /// </summary>
        public int? id { get; set; }

        public int? serverId { get; set; }

        public string name { get; set; } = string.Empty;
    }

    public class SLApiDistListContact
    {
        public string emailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Custom fields are name/value string pairs, and the array may hold nulls.
        /// </summary>
        public SLApiDistListContactCustomFields?[] customFields { get; set; }
    }

    public class SLApiDistListDeleteContact
    {
        public string emailAddress { get; set; } = string.Empty;
    }

    public class SLApiDistListContactCustomFields
    {
        public string name { get; set; } = string.Empty;

        public string value { get; set; } = string.Empty;
    }
}
