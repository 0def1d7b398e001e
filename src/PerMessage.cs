/*
 * Pairs a field name with its value, both starting as empty strings.
 */
namespace ElneNor.Shared.Models
{
    public class PerMessage
    {
        public string Field { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;
    }
}
