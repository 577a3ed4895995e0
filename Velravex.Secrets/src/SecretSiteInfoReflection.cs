/*
 * Builds the protobuf FileDescriptor for the SecretSiteInfo message once, in the static
 * constructor, which the runtime runs before Descriptor is first read. The descriptor comes from a
 * base64 serialized form embedded in the code, and SecretSiteInfo's CLR type, parser and property
 * names are registered against it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace Velravex.Secrets {

  /// <summary>
  /// Holder for reflection information generated from protos/secret_site_info.proto
  /// </summary>
  public static partial class SecretSiteInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for protos/secret_site_info.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only by the static constructor and read back unchanged by Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static SecretSiteInfoReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1wcm90b3Mvc2VjcmV0X3NpdGVfaW5mby5wcm90byKJAgoOU2VjcmV0U2l0",
            "ZUluZm8SKAogaXNfZGF0YV9icmVhY2hlc19tb25pdG9yX2VuYWJsZWQYASAB",
            "KAgSIQoZaXNfc2lnbnVwX21hc2tpbmdfZW5hYmxlZBgCIAEoCBImCh5pc19j",
            "cmVkaXRfY2FyZF9tYXNraW5nX2VuYWJsZWQYAyABKAgSKAogaXNfY29ubmVj",
            "dGlvbl9lbmNyeXB0aW9uX2VuYWJsZWQYBCABKAgSIAoYaXNfYW50aV90cmFj",
            "a2luZ19lbmFibGVkGAUgASgIEiAKGGlzX2xvZ2luX21hc2tpbmdfZW5hYmxl",
            "ZBgGIAEoCBIUCgxwcm94eV9zZXJ2ZXIYByABKAlCE6oCEFZlbHJhdmV4LlNl",
            "Y3JldHNiBnByb3RvMw=="));
      // No dependency descriptors are passed, and the seven property names are matched to the
      // message's fields by position, so their order must follow the field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Velravex.Secrets.SecretSiteInfo), global::Velravex.Secrets.SecretSiteInfo.Parser, new[]{ "IsDataBreachesMonitorEnabled", "IsSignupMaskingEnabled", "IsCreditCardMaskingEnabled", "IsConnectionEncryptionEnabled", "IsAntiTrackingEnabled", "IsLoginMaskingEnabled", "ProxyServer" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
