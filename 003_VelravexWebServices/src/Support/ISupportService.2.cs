using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.Support
{
    /// <summary>
    /// Both calls return UploadUrlResponse, including SendReport.
    /// </summary>
    public interface ISupportService
    {
        [Post("/api/v1/support/upload-url")]
        Task<UploadUrlResponse> GenerateUploadUrl([Body] UploadUrlData data);

        [Post("/api/v1/support/report")]
        Task<UploadUrlResponse> SendReport([Body] ReportData secret);
    }
}
