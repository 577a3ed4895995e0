using Refit;
using System.Threading.Tasks;
using Velravex.WebServices;

namespace Velravex.WebServices.Promocodes
{
   public interface IPromocodesService
   {
      [Post("/api/v2/usercodes/activate/promotional")]
      Task<Response> ActivateCodeAsync(string code, string userIdentity);
   }
}
