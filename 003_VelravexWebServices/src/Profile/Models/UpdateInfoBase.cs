using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

/// <summary>
/// Marker base type accepted by IProfileService.UpdateAsync; it adds no fields.
/// </summary>
public class UpdateInfoBase
{
}
