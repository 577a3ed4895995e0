/*
 * One knowledge base entry: a site title, the domains it covers, and links for changing or
 * resetting the password and for the icon.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.KnowledgeBase
{
    public class KnowledgeBaseItem
    {
        [JsonPropertyName("id")]
        public int Id { get; set; }

        [JsonPropertyName("title")]
        public string Title { get; set; }

        [JsonPropertyName("domains")]
        public string[] Domains { get; set; }

        [JsonPropertyName("change_password_link")]
        public string ChangePasswordLink { get; set; }

        [JsonPropertyName("reset_password_link")]
        public string ResetPasswordLink { get; set; }

        [JsonPropertyName("icon_link")]
        public string IconLink { get; set; }

        /// <summary>
        /// Lets lists that call ToString show the entry by its Title, which gives null when the
        /// title is missing.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
