/*
 * Response to GenerateSuffixAsync, carrying the generated suffix as a plain string.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class CreateMaskedEmailSuffixResult : Response
{
    [JsonPropertyName("suffix")]
    public string Suffix { get; set; }
}
