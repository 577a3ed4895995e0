/*
 * Response wrapping a single EmailInfo under the JSON key email.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class GetEmailInfoResult : Response
{
    [JsonPropertyName("email")]
    public EmailInfo Email { get; set; }
}
