/*
 * PATCH body for INewsletterService.UpdateAsync: the newsletter opt-in flag plus a consent_source
 * string.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Newsletter
{
    public class UpdateNewsletterInfo
    {
        [JsonPropertyName("is_newsletter_allowed")]
        public bool IsNewsletterAllowed { get; set; }


        [JsonPropertyName("consent_source")]
        public string ConsentSource { get; set; }
    }
}
