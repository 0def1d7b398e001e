/*
 * A row in a typed list of values, identified by ListValueId and grouped by ListValueType, with
 * unmapped helpers for display and for binding the nullable Default flag.
 */
using System.ComponentModel.DataAnnotations.Schema;
namespace ElneNor.Shared.Models
{
    public class WebListValue
    {
        public const string sLvType_SERVICES_DefaultTextMessageFieldName = "SocketLabsDefaultTextMessage=";

        public int ListValueId { get; set; }

        public string? ListValue1 { get; set; }

        public string? ListValueDesc { get; set; }

        /// <summary>
        /// Declared non-nullable but starts as null (null!), and the parameterless constructor
        /// leaves it null until assigned.
        /// </summary>
        public string ListValueType { get; set; } = null!;

        public string? UseCode { get; set; }

        public bool? Default { get; set; }

        public string? ConfirmationText { get; set; }

        public bool? ExpiredInd { get; set; }

        public WebListValue()
        {
        }

        public WebListValue(string psLv1, string psLvType, string psLvUseCode)
        {
            this.ListValue1 = psLv1;
            this.ListValueType = psLvType;
            this.UseCode = psLvUseCode;
        }

        /// <summary>
        /// Joins UseCode and ListValue1 with " \t - ", a tab between spaces. "A" and "B" give "A \t
        /// - B"; only "B" gives " \t - B"; only "A" gives "A"; both null give null.
        /// </summary>
        [NotMapped]
        public string UseCodeAndListValue
        {
            get
            {
                string? listItemText = null;
                if (this.UseCode != null)
                {
                    listItemText = this.UseCode;
                }
                if (this.ListValue1 != null)
                {
                    listItemText = listItemText + " \t - " + this.ListValue1;
                }
                return listItemText;
            }
        }

        [NotMapped]
        public string ListValueIdString
        {
            get
            {
                return this.ListValueId.ToString();

            }
        }

        /// <summary>
        /// Reads null as false. Writing stores true or false, so the null state cannot be restored
        /// through this property.
        /// </summary>
        [NotMapped]
        public bool DefaultNotNullable
        {
            get
            {
                return this.Default.GetValueOrDefault();
            }
            set
            {
                this.Default = value;
            }
        }
    }
}
