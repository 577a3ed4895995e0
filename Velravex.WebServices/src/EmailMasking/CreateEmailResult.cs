/*
 * Response carrying a single EmailInfo record under the JSON key email.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class CreateEmailResult : Response
{
    [JsonPropertyName("email")]
    public EmailInfo Email { get; set; }
}
