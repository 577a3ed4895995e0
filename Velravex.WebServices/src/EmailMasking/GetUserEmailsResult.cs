/*
 * Response listing EmailInfo records under emails; null when that key is absent.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class GetUserEmailsResult : Response
{
    [JsonPropertyName("emails")]
    public EmailInfo[] Emails { get; set; }
}
