using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

/// <summary>
/// Marker base type accepted by IProfileService.UpdateAsync; it adds no fields. The derived types
/// are listed so that the body is serialized as the type given, not as this empty base.
/// </summary>
[JsonDerivedType(typeof(ClientSettingsInfo))]
[JsonDerivedType(typeof(GdprInfo))]
[JsonDerivedType(typeof(EulaInfo))]
[JsonDerivedType(typeof(ImportAccountsInfo))]
[JsonDerivedType(typeof(PrivacyPolicyInfo))]
[JsonDerivedType(typeof(ShareStatisticsInfo))]
[JsonDerivedType(typeof(UpdateCardMaskingInfoRequest))]
[JsonDerivedType(typeof(UpdateConsents))]
[JsonDerivedType(typeof(UpdateDefaultSettingsInfo))]
[JsonDerivedType(typeof(UpdateProfileInfo))]
public class UpdateInfoBase
{
}
