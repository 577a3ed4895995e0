/*
 * Response to GenerateMaskAsync, holding the created MaskedEmailInfo under masked_email.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class CreateMaskedEmailResult : Response
{
    [JsonPropertyName("masked_email")]
    public MaskedEmailInfo MaskedEmail { get; set; }
}
