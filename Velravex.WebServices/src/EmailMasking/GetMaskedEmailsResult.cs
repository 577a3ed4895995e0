/*
 * Response to GetMaskedEmailsAsync; the array stays null when the emails key is absent.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking;

public class GetMaskedEmailsResult : Response
{
    [JsonPropertyName("emails")]
    public MaskedEmailInfo[] Emails { get; set; }
}
