/*
 * Describes a trade symbol with its name, sector and active flag; the FieldName constants match
 * the Symbol and SymbolName property names.
 */
using System.ComponentModel.DataAnnotations.Schema;
namespace ElneNor.Shared.Models
{
    public class WebTradeSymbol
    {
        public const string FieldNameSymbol = "Symbol";
        public const string FieldNameSymbolName = "SymbolName";

        public int Id { get; set; }

        public string Symbol { get; set; }
        public string SymbolName { get; set; }
        public string Sector { get; set; }
        public bool? ActiveInd { get; set; }

        /// <summary>
        /// Symbol "ABC" with Id 7 gives "ABC [ID: 7]" when SymbolName is blank, and "ABC [ID: 7
        /// Name: Abc Co]" when SymbolName is "Abc Co".
        /// </summary>
        [NotMapped]
        public string UiDescription
        {
            get
            {
                string sName = string.IsNullOrWhiteSpace(this.SymbolName) ? $"[ID: {this.Id}]" : $"[ID: {this.Id} Name: {this.SymbolName}]";
                return $"{this.Symbol} {sName}";
            }
        }
    }
}
