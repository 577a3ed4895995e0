/*
 * Declares a Refit client for device registration and updates. None of these methods takes an
 * identity header or a cancellation token parameter.
 */
using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.Device
{
    public interface IDeviceService
    {
        [Patch("/api/v1/auth/device")]
        Task<Response> UpdateAsync([Body]DeviceInfo deviceInfo);

        [Get("/api/v1/auth/device/platforms")]
        Task<PlatformsResponse> GetUserPlatforms();

        [Post("/api/v1/auth/device/new")]
        Task<CreateDeviceResponse> CreateDevice();

        [Post("/api/v1/auth/device/confirm")]
        Task<Response> ConfirmDevice([Body]ConfirmDeviceRequest deviceRequest);
    }
}
