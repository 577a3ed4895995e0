/*
 * GDPR payload for the statistics consent. The constructor sets the hiding bool ShareStatistics,
 * so reading it through a GdprInfo reference still gives the inherited null.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    public class ShareStatisticsInfo : GdprInfo
    {
        public ShareStatisticsInfo(bool shareStatisticsValue)
        {
            ShareStatistics = shareStatisticsValue;
        }

        [JsonPropertyName("share_anonymous_statistics")]
        public new bool ShareStatistics { get; set; }
    }
}
