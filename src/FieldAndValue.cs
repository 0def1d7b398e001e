/*
 * Describes one named template field: its value, label, placeholder, merge name, data type and
 * flags that bind it to the subject, the RTF body or attachments. Each constructor overload sets a
 * longer run of those members and leaves the rest at their initializers. GetTypeOf maps the Type
 * text to a CLR type. AlertTemplate keeps lists of these and renumbers their Ids when it
 * serializes them.
 */
using System;

namespace ElneNor.Shared.Models
{
    public class FieldAndValue
    {
        /// <summary>
        /// Type names matched by GetTypeOf; TypeRFT holds "RTF", which has no case there and so
        /// maps to string.
        /// </summary>
        public const string TypeInt = "int";
        public const string TypeBool = "bool";
        public const string TypeDecimal = "decimal";
        public const string TypeString = "string";
        public const string TypeRFT = "RTF";

        /// <summary>
        /// Nullable; AlertTemplate.SetTemplateData overwrites it with the field's 1-based list
        /// position.
        /// </summary>
        public int? Id { get; set; }

        public int? SortOrder { get; set; }

        public string Name { get; set; }
        public string Value { get; set; }
        public string MergeFieldName { get; set; }
        public string Label { get; set; }
        public string Placeholder { get; set; }
        public string Type { get; set; } = TypeString;

        /// <summary>
        /// Flag defaults: metadata use and IsRequired start true, the rest false. Every flag is
        /// nullable, so a deserialized field can carry null.
        /// </summary>
        public bool? IsUsedInTemplateMetadata { get; set; } = true;

        public bool? IsBoundToSubject { get; set; } = false;
        public bool? IsBoundToFormRtfBody { get; set; } = false;
        public bool? IsRequired { get; set; } = true;
        public bool? IsAttachment { get; set; } = false;

        public bool? IsHtmlFormat { get; set; } = false;

        public FieldAndValue()
        {
        }

        /// <summary>
        /// The shorter overloads leave Label, Placeholder and MergeFieldName null and Type as
        /// "string".
        /// </summary>
        public FieldAndValue(string psName, string psValue)
        {
            this.Name = psName;
            this.Value = psValue;
        }

        public FieldAndValue(int pId, string psName, string psValue, string psLabel)
        {
            this.Id = pId;
            this.Name = psName;
            this.Value = psValue;
            this.Label = psLabel;
        }

        public FieldAndValue(int pId, string psName, string psValue, string psLabel, string psPlaceHolder)
        {
            this.Id = pId;
            this.Name = psName;
            this.Value = psValue;
            this.Label = psLabel;
            this.Placeholder = psPlaceHolder;
        }

        public FieldAndValue(int pId, string psName, string psValue, string psLabel, string psPlaceHolder, string psMergeFieldName, bool pIsTemplateMetadata)
        {
            this.Id = pId;
            this.Name = psName;
            this.Value = psValue;
            this.Label = psLabel;
            this.Placeholder = psPlaceHolder;
            this.MergeFieldName = psMergeFieldName;
            this.IsUsedInTemplateMetadata = pIsTemplateMetadata;
        }

        public FieldAndValue(int pId, string psName, string psValue, string psLabel, string psPlaceHolder, string psMergeFieldName, bool pIsTemplateMetadata, string psType)
        {
            this.Id = pId;
            this.Name = psName;
            this.Value = psValue;
            this.Label = psLabel;
            this.Placeholder = psPlaceHolder;
            this.MergeFieldName = psMergeFieldName;
            this.IsUsedInTemplateMetadata = pIsTemplateMetadata;
            this.Type = psType;
        }

        /// <summary>
        /// Case-sensitive match on Type: "int", "bool" and "decimal" map to their CLR types.
        /// Anything else, including "RTF", "Int" or null, yields typeof(string).
        /// </summary>
        public Type GetTypeOf()
        {
            switch (this.Type)
            {
                case FieldAndValue.TypeInt:
                    return typeof(int);
                case FieldAndValue.TypeBool:
                    return typeof(bool);
                case FieldAndValue.TypeDecimal:
                    return typeof(decimal);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// Name "qty" with Label "Quantity" gives "Name: qty, Label: Quantity"; null parts
        /// interpolate as empty.
        /// </summary>
        public string UiDescription
        {
            get
            {
                return $"Name: {this.Name}, Label: {this.Label}";
            }
        }

    }
}
