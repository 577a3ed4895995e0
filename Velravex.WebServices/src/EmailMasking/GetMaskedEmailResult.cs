/*
 * Response to GetMaskedEmailInfoAsync, wrapping one MaskedEmailInfo under masked_email.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class GetMaskedEmailResult : Response
{
    [JsonPropertyName("masked_email")]
    public MaskedEmailInfo MaskedEmail { get; set; }
}
