/*
 * Holds seven per-site settings as a protobuf message: six on/off flags and a proxy server string.
 * It converts the message to and from the protobuf wire format. Parser creates empty instances,
 * and InternalMergeFrom fills them tag by tag. InternalWriteTo emits only fields that differ from
 * their defaults (false, empty string), and CalculateSize must count exactly those same bytes.
 * Tags the message does not recognise are kept in _unknownFields, so a parse-then-write round trip
 * carries them along, and Equals, GetHashCode, Clone and MergeFrom include that set as well.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Velravex.Secrets {

  #region Messages
  public sealed partial class SecretSiteInfo : pb::IMessage<SecretSiteInfo>, pb::IBufferMessage {
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in; writing, sizing and
    /// hashing skip it while it is null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SecretSiteInfo> Parser { get { return _parser; } }
    /// <summary>
    /// One parser is shared by every caller, and its factory gives each parse a fresh instance with
    /// all fields at their defaults for the parse to fill.
    /// </summary>
    private static readonly pb::MessageParser<SecretSiteInfo> _parser = new pb::MessageParser<SecretSiteInfo>(() => new SecretSiteInfo());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves this message's schema as the first message type of the SecretSiteInfoReflection
      // file descriptor; the IMessage.Descriptor property below returns the same object.
      get { return global::Velravex.Secrets.SecretSiteInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SecretSiteInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SecretSiteInfo(SecretSiteInfo other) : this() {
      // Every field is a bool or an immutable string, so copying field by field gives an
      // independent message; only the unknown-field set goes through UnknownFieldSet.Clone instead
      // of being shared by reference.
      isDataBreachesMonitorEnabled_ = other.isDataBreachesMonitorEnabled_;
      isSignupMaskingEnabled_ = other.isSignupMaskingEnabled_;
      isCreditCardMaskingEnabled_ = other.isCreditCardMaskingEnabled_;
      isConnectionEncryptionEnabled_ = other.isConnectionEncryptionEnabled_;
      isAntiTrackingEnabled_ = other.isAntiTrackingEnabled_;
      isLoginMaskingEnabled_ = other.isLoginMaskingEnabled_;
      proxyServer_ = other.proxyServer_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SecretSiteInfo Clone() {
      return new SecretSiteInfo(this);
    }

    /// <summary>Field number for the "is_data_breaches_monitor_enabled" field.</summary>
    public const int IsDataBreachesMonitorEnabledFieldNumber = 1;
    private bool isDataBreachesMonitorEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsDataBreachesMonitorEnabled {
      get { return isDataBreachesMonitorEnabled_; }
      set {
        isDataBreachesMonitorEnabled_ = value;
      }
    }

    /// <summary>Field number for the "is_signup_masking_enabled" field.</summary>
    public const int IsSignupMaskingEnabledFieldNumber = 2;
    private bool isSignupMaskingEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSignupMaskingEnabled {
      get { return isSignupMaskingEnabled_; }
      set {
        isSignupMaskingEnabled_ = value;
      }
    }

    /// <summary>Field number for the "is_credit_card_masking_enabled" field.</summary>
    public const int IsCreditCardMaskingEnabledFieldNumber = 3;
    private bool isCreditCardMaskingEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsCreditCardMaskingEnabled {
      get { return isCreditCardMaskingEnabled_; }
      set {
        isCreditCardMaskingEnabled_ = value;
      }
    }

    /// <summary>Field number for the "is_connection_encryption_enabled" field.</summary>
    public const int IsConnectionEncryptionEnabledFieldNumber = 4;
    private bool isConnectionEncryptionEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsConnectionEncryptionEnabled {
      get { return isConnectionEncryptionEnabled_; }
      set {
        isConnectionEncryptionEnabled_ = value;
      }
    }

    /// <summary>Field number for the "is_anti_tracking_enabled" field.</summary>
    public const int IsAntiTrackingEnabledFieldNumber = 5;
    private bool isAntiTrackingEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAntiTrackingEnabled {
      get { return isAntiTrackingEnabled_; }
      set {
        isAntiTrackingEnabled_ = value;
      }
    }

    /// <summary>Field number for the "is_login_masking_enabled" field.</summary>
    public const int IsLoginMaskingEnabledFieldNumber = 6;
    private bool isLoginMaskingEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsLoginMaskingEnabled {
      get { return isLoginMaskingEnabled_; }
      set {
        isLoginMaskingEnabled_ = value;
      }
    }

    /// <summary>Field number for the "proxy_server" field.</summary>
    public const int ProxyServerFieldNumber = 7;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks in hashing, writing,
    /// sizing and merging never meet null; the setter's CheckNotNull throws ArgumentNullException
    /// on a null value.
    /// </summary>
    private string proxyServer_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ProxyServer {
      get { return proxyServer_; }
      set {
        proxyServer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SecretSiteInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SecretSiteInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field values one by one, stopping at the first difference; two messages with the
      // same values are equal even if they came from bytes written in a different field order, as
      // long as their unknown fields also match.
      if (IsDataBreachesMonitorEnabled != other.IsDataBreachesMonitorEnabled) return false;
      if (IsSignupMaskingEnabled != other.IsSignupMaskingEnabled) return false;
      if (IsCreditCardMaskingEnabled != other.IsCreditCardMaskingEnabled) return false;
      if (IsConnectionEncryptionEnabled != other.IsConnectionEncryptionEnabled) return false;
      if (IsAntiTrackingEnabled != other.IsAntiTrackingEnabled) return false;
      if (IsLoginMaskingEnabled != other.IsLoginMaskingEnabled) return false;
      if (ProxyServer != other.ProxyServer) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an all-default message hashes to 1.
      // Since true hashes to 1, one set flag gives 1 ^ 1 = 0, and a second set flag brings the
      // value back to 1.
      int hash = 1;
      if (IsDataBreachesMonitorEnabled != false) hash ^= IsDataBreachesMonitorEnabled.GetHashCode();
      if (IsSignupMaskingEnabled != false) hash ^= IsSignupMaskingEnabled.GetHashCode();
      if (IsCreditCardMaskingEnabled != false) hash ^= IsCreditCardMaskingEnabled.GetHashCode();
      if (IsConnectionEncryptionEnabled != false) hash ^= IsConnectionEncryptionEnabled.GetHashCode();
      if (IsAntiTrackingEnabled != false) hash ^= IsAntiTrackingEnabled.GetHashCode();
      if (IsLoginMaskingEnabled != false) hash ^= IsLoginMaskingEnabled.GetHashCode();
      if (ProxyServer.Length != 0) hash ^= ProxyServer.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not as wire bytes.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to InternalWriteTo through the buffer-writing path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits and ORed with the wire type. Field 1
      // as a varint (type 0) gives 8, and field 7 as length-delimited (type 2) gives 58. False
      // flags and an empty string are skipped, because proto3 does not write default values.
      if (IsDataBreachesMonitorEnabled != false) {
        output.WriteRawTag(8);
        output.WriteBool(IsDataBreachesMonitorEnabled);
      }
      if (IsSignupMaskingEnabled != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsSignupMaskingEnabled);
      }
      if (IsCreditCardMaskingEnabled != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsCreditCardMaskingEnabled);
      }
      if (IsConnectionEncryptionEnabled != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsConnectionEncryptionEnabled);
      }
      if (IsAntiTrackingEnabled != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsAntiTrackingEnabled);
      }
      if (IsLoginMaskingEnabled != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsLoginMaskingEnabled);
      }
      if (ProxyServer.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(ProxyServer);
      }
      // Unknown fields are written after all known ones, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must total exactly the bytes InternalWriteTo writes. Each true flag costs 1 tag byte plus
      // 1 value byte. A proxy string costs 1 tag byte plus its length prefix and UTF-8 bytes, so
      // "abcd" adds 1 + 1 + 4 = 6.
      int size = 0;
      if (IsDataBreachesMonitorEnabled != false) {
        size += 1 + 1;
      }
      if (IsSignupMaskingEnabled != false) {
        size += 1 + 1;
      }
      if (IsCreditCardMaskingEnabled != false) {
        size += 1 + 1;
      }
      if (IsConnectionEncryptionEnabled != false) {
        size += 1 + 1;
      }
      if (IsAntiTrackingEnabled != false) {
        size += 1 + 1;
      }
      if (IsLoginMaskingEnabled != false) {
        size += 1 + 1;
      }
      if (ProxyServer.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProxyServer);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SecretSiteInfo other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this message. A flag therefore cannot be cleared back to
      // false by merging, and an empty ProxyServer in other keeps the current one.
      if (other.IsDataBreachesMonitorEnabled != false) {
        IsDataBreachesMonitorEnabled = other.IsDataBreachesMonitorEnabled;
      }
      if (other.IsSignupMaskingEnabled != false) {
        IsSignupMaskingEnabled = other.IsSignupMaskingEnabled;
      }
      if (other.IsCreditCardMaskingEnabled != false) {
        IsCreditCardMaskingEnabled = other.IsCreditCardMaskingEnabled;
      }
      if (other.IsConnectionEncryptionEnabled != false) {
        IsConnectionEncryptionEnabled = other.IsConnectionEncryptionEnabled;
      }
      if (other.IsAntiTrackingEnabled != false) {
        IsAntiTrackingEnabled = other.IsAntiTrackingEnabled;
      }
      if (other.IsLoginMaskingEnabled != false) {
        IsLoginMaskingEnabled = other.IsLoginMaskingEnabled;
      }
      if (other.ProxyServer.Length != 0) {
        ProxyServer = other.ProxyServer;
      }
      // Combines both unknown-field sets into this message; the result stays null only when both
      // are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this existing instance, so fields present in the input overwrite current
      // values and absent ones keep theirs.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input. Fields may arrive in any order, and a
      // tag that appears twice overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below goes to _unknownFields instead of being dropped, including
            // a known field number sent with a different wire type, since that produces a
            // different tag value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            IsDataBreachesMonitorEnabled = input.ReadBool();
            break;
          }
          case 16: {
            IsSignupMaskingEnabled = input.ReadBool();
            break;
          }
          case 24: {
            IsCreditCardMaskingEnabled = input.ReadBool();
            break;
          }
          case 32: {
            IsConnectionEncryptionEnabled = input.ReadBool();
            break;
          }
          case 40: {
            IsAntiTrackingEnabled = input.ReadBool();
            break;
          }
          case 48: {
            IsLoginMaskingEnabled = input.ReadBool();
            break;
          }
          case 58: {
            ProxyServer = input.ReadString();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#endregion Designer generated code
