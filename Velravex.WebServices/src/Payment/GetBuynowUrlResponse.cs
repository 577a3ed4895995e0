/*
 * Status and URL from RequestBuynowUrlAsync; these lowercase properties carry no JsonPropertyName,
 * so their JSON names follow the serializer settings.
 */
namespace Velravex.WebServices.Payment
{
    public class GetBuynowUrlResponse
    {
        public string status {get; set;}

        public string url { get; set; }
    }
}
