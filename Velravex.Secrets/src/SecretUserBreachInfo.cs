/*
 * Defines a protobuf message for one user breach record, together with the reflection holder that
 * builds its schema. The record holds contact and login strings, two identifier strings, two
 * 64-bit integers named as date-times, a source number, a three-valued BreachState and a field
 * marked obsolete. SecretUserBreachInfoReflection's static constructor builds the file descriptor
 * from embedded bytes and binds it to the message's properties and nested enum, and the message's
 * Descriptor property reads it back. Writing, sizing, parsing, merging, equality and hashing all
 * treat default values (empty string, 0, false, Active) as absent, and unrecognised tags are kept
 * in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Velravex.Secrets {

  /// <summary>
  /// Holder for reflection information generated from protos/secret_user_breach_info.proto
  /// </summary>
  public static partial class SecretUserBreachInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for protos/secret_user_breach_info.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor built once by the static constructor; reading it first triggers
      // that constructor.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SecretUserBreachInfoReflection() {
      // The schema is stored as base64 text split into short pieces, and it is decoded here into
      // the serialized file descriptor that FromGeneratedCode parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRwcm90b3Mvc2VjcmV0X3VzZXJfYnJlYWNoX2luZm8ucHJvdG8i9wIKFFNl",
            "Y3JldFVzZXJCcmVhY2hJbmZvEg0KBWVtYWlsGAEgASgJEhAKCHBhc3N3b3Jk",
            "GAIgASgJEh8KE2lzX2JyZWFjaF9jb21wbGV0ZWQYAyABKAhCAhgBEhEKCWJy",
            "ZWFjaF9pZBgEIAEoCRIbChNtb25pdG9yaW5nX2V2ZW50X2lkGAUgASgJEhgK",
            "EGJyZWFjaF9kYXRlX3RpbWUYBiABKAMSDQoFbG9naW4YByABKAkSNwoMYnJl",
            "YWNoX3N0YXRlGAggASgOMiEuU2VjcmV0VXNlckJyZWFjaEluZm8uQnJlYWNo",
            "U3RhdGUSHwoXc3RhdGVfY2hhbmdlZF9kYXRlX3RpbWUYCSABKAMSEAoIc291",
            "cmNlSWQYCiABKAUiWAoLQnJlYWNoU3RhdGUSFwoTQlJFQUNIX1NUQVRFX0FD",
            "VElWRRAAEhgKFEJSRUFDSF9TVEFURV9JR05PUkVEEAESFgoSQlJFQUNIX1NU",
            "QVRFX0ZJWEVEEAJCEqoCD0ZpZ2xlYWYuU2VjcmV0c2IGcHJvdG8z"));
      // No other file descriptors are dependencies. The names list ties each schema field to a
      // property of SecretUserBreachInfo, and BreachState is registered as the message's one
      // nested enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Velravex.Secrets.SecretUserBreachInfo), global::Velravex.Secrets.SecretUserBreachInfo.Parser, new[]{ "Email", "Password", "IsBreachCompleted", "BreachId", "MonitoringEventId", "BreachDateTime", "Login", "BreachState", "StateChangedDateTime", "SourceId" }, null, new[]{ typeof(global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState) }, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  public sealed partial class SecretUserBreachInfo : pb::IMessage<SecretUserBreachInfo>, pb::IBufferMessage {
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; writing, sizing and hashing skip
    /// it while it is null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SecretUserBreachInfo> Parser { get { return _parser; } }
    /// <summary>
    /// One shared parser, whose factory yields a fresh all-default instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<SecretUserBreachInfo> _parser = new pb::MessageParser<SecretUserBreachInfo>(() => new SecretUserBreachInfo());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The schema is the first message type of the SecretUserBreachInfoReflection file
      // descriptor.
      get { return global::Velravex.Secrets.SecretUserBreachInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SecretUserBreachInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SecretUserBreachInfo(SecretUserBreachInfo other) : this() {
      // The fields are strings, numbers and an enum, so copying them field by field gives an
      // independent message; only the unknown-field set goes through UnknownFieldSet.Clone instead
      // of being shared.
      email_ = other.email_;
      password_ = other.password_;
      isBreachCompleted_ = other.isBreachCompleted_;
      breachId_ = other.breachId_;
      monitoringEventId_ = other.monitoringEventId_;
      breachDateTime_ = other.breachDateTime_;
      login_ = other.login_;
      breachState_ = other.breachState_;
      stateChangedDateTime_ = other.stateChangedDateTime_;
      sourceId_ = other.sourceId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SecretUserBreachInfo Clone() {
      return new SecretUserBreachInfo(this);
    }

    /// <summary>Field number for the "email" field.</summary>
    public const int EmailFieldNumber = 1;
    /// <summary>
    /// All five string fields start as the empty string, and their setters reject null through
    /// CheckNotNull. The Length checks in hashing, writing, sizing and merging therefore never meet
    /// null.
    /// </summary>
    private string email_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Email {
      get { return email_; }
      set {
        email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 2;
    private string password_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Password {
      get { return password_; }
      set {
        password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_breach_completed" field.</summary>
    public const int IsBreachCompletedFieldNumber = 3;
    private bool isBreachCompleted_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsBreachCompleted {
      get { return isBreachCompleted_; }
      set {
        isBreachCompleted_ = value;
      }
    }

    /// <summary>Field number for the "breach_id" field.</summary>
    public const int BreachIdFieldNumber = 4;
    private string breachId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BreachId {
      get { return breachId_; }
      set {
        breachId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "monitoring_event_id" field.</summary>
    public const int MonitoringEventIdFieldNumber = 5;
    private string monitoringEventId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MonitoringEventId {
      get { return monitoringEventId_; }
      set {
        monitoringEventId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "breach_date_time" field.</summary>
    public const int BreachDateTimeFieldNumber = 6;
    /// <summary>
    /// Written as an int64 varint only when non-zero; a negative value is sign-extended and takes
    /// 10 bytes on the wire.
    /// </summary>
    private long breachDateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long BreachDateTime {
      get { return breachDateTime_; }
      set {
        breachDateTime_ = value;
      }
    }

    /// <summary>Field number for the "login" field.</summary>
    public const int LoginFieldNumber = 7;
    private string login_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Login {
      get { return login_; }
      set {
        login_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "breach_state" field.</summary>
    public const int BreachStateFieldNumber = 8;
    /// <summary>
    /// Defaults to Active, the enum's zero value. Active is therefore never written, and a message
    /// without field 8 reads back as Active.
    /// </summary>
    private global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState breachState_ = global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState.Active;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState BreachState {
      get { return breachState_; }
      set {
        breachState_ = value;
      }
    }

    /// <summary>Field number for the "state_changed_date_time" field.</summary>
    public const int StateChangedDateTimeFieldNumber = 9;
    private long stateChangedDateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long StateChangedDateTime {
      get { return stateChangedDateTime_; }
      set {
        stateChangedDateTime_ = value;
      }
    }

    /// <summary>Field number for the "sourceId" field.</summary>
    public const int SourceIdFieldNumber = 10;
    /// <summary>
    /// A negative value is written as a 10-byte varint, because int32 values are sign-extended to
    /// 64 bits on the wire.
    /// </summary>
    private int sourceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SourceId {
      get { return sourceId_; }
      set {
        sourceId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SecretUserBreachInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SecretUserBreachInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field in field-number order, including the obsolete flag, and returns at
      // the first difference; unknown fields must match too.
      if (Email != other.Email) return false;
      if (Password != other.Password) return false;
      if (IsBreachCompleted != other.IsBreachCompleted) return false;
      if (BreachId != other.BreachId) return false;
      if (MonitoringEventId != other.MonitoringEventId) return false;
      if (BreachDateTime != other.BreachDateTime) return false;
      if (Login != other.Login) return false;
      if (BreachState != other.BreachState) return false;
      if (StateChangedDateTime != other.StateChangedDateTime) return false;
      if (SourceId != other.SourceId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an all-default record hashes to 1,
      // matching how defaults are treated as absent elsewhere.
      int hash = 1;
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (IsBreachCompleted != false) hash ^= IsBreachCompleted.GetHashCode();
      if (BreachId.Length != 0) hash ^= BreachId.GetHashCode();
      if (MonitoringEventId.Length != 0) hash ^= MonitoringEventId.GetHashCode();
      if (BreachDateTime != 0L) hash ^= BreachDateTime.GetHashCode();
      if (Login.Length != 0) hash ^= Login.GetHashCode();
      // Active is skipped as the default; Fixed XORs in 2, its underlying value.
      if (BreachState != global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState.Active) hash ^= BreachState.GetHashCode();
      if (StateChangedDateTime != 0L) hash ^= StateChangedDateTime.GetHashCode();
      if (SourceId != 0) hash ^= SourceId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags follow field number << 3 | wire type. Strings are length-delimited (type 2), so
      // Email, field 1, is 10. Integers, the bool and the enum are varints (type 0), so
      // BreachDateTime, field 6, is 48.
      if (Email.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Email);
      }
      if (Password.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Password);
      }
      if (IsBreachCompleted != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsBreachCompleted);
      }
      if (BreachId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(BreachId);
      }
      if (MonitoringEventId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(MonitoringEventId);
      }
      if (BreachDateTime != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(BreachDateTime);
      }
      if (Login.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Login);
      }
      // WriteEnum writes the numeric value, so Ignored goes out as tag 64 followed by the single
      // byte 1.
      if (BreachState != global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState.Active) {
        output.WriteRawTag(64);
        output.WriteEnum((int) BreachState);
      }
      if (StateChangedDateTime != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(StateChangedDateTime);
      }
      if (SourceId != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(SourceId);
      }
      // Unknown fields are written after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte. For example, a 5-character ASCII Email adds 1
      // tag byte + 1 length byte + 5 = 7. The int64, int32 and enum sizes grow with magnitude: a
      // BreachDateTime of 300 takes 2 varint bytes, so it adds 3.
      int size = 0;
      if (Email.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (Password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (IsBreachCompleted != false) {
        size += 1 + 1;
      }
      if (BreachId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BreachId);
      }
      if (MonitoringEventId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MonitoringEventId);
      }
      if (BreachDateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BreachDateTime);
      }
      if (Login.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Login);
      }
      if (BreachState != global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState.Active) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BreachState);
      }
      if (StateChangedDateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StateChangedDateTime);
      }
      if (SourceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SourceId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SecretUserBreachInfo other) {
      // Merging null leaves this record unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values from other overwrite this record. Merging cannot blank a string,
      // clear the flag, zero a number or set BreachState back to Active.
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.IsBreachCompleted != false) {
        IsBreachCompleted = other.IsBreachCompleted;
      }
      if (other.BreachId.Length != 0) {
        BreachId = other.BreachId;
      }
      if (other.MonitoringEventId.Length != 0) {
        MonitoringEventId = other.MonitoringEventId;
      }
      if (other.BreachDateTime != 0L) {
        BreachDateTime = other.BreachDateTime;
      }
      if (other.Login.Length != 0) {
        Login = other.Login;
      }
      if (other.BreachState != global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState.Active) {
        BreachState = other.BreachState;
      }
      if (other.StateChangedDateTime != 0L) {
        StateChangedDateTime = other.StateChangedDateTime;
      }
      if (other.SourceId != 0) {
        SourceId = other.SourceId;
      }
      // Combines both unknown-field sets; the result stays null only when both are null.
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
      // Reads until ReadTag returns 0 at the end of input. Fields may come in any order, and a
      // repeated tag overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not listed below, including a known field number with a different wire type,
            // are kept in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Email = input.ReadString();
            break;
          }
          case 18: {
            Password = input.ReadString();
            break;
          }
          case 24: {
            IsBreachCompleted = input.ReadBool();
            break;
          }
          case 34: {
            BreachId = input.ReadString();
            break;
          }
          case 42: {
            MonitoringEventId = input.ReadString();
            break;
          }
          case 48: {
            BreachDateTime = input.ReadInt64();
            break;
          }
          case 58: {
            Login = input.ReadString();
            break;
          }
          case 64: {
            // ReadEnum returns the raw number, and the cast accepts values outside Active, Ignored
            // and Fixed. An unnamed value such as 7 is therefore kept in BreachState and written
            // back unchanged.
            BreachState = (global::Velravex.Secrets.SecretUserBreachInfo.Types.BreachState) input.ReadEnum();
            break;
          }
          case 72: {
            StateChangedDateTime = input.ReadInt64();
            break;
          }
          case 80: {
            SourceId = input.ReadInt32();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the SecretUserBreachInfo message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static partial class Types {
      /// <summary>
      /// The numbers are the wire values, and Active = 0 is what an absent field reads as.
      /// OriginalName keeps the schema's upper-case names for JSON formatting and reflection.
      /// </summary>
      public enum BreachState {
        [pbr::OriginalName("BREACH_STATE_ACTIVE")] Active = 0,
        [pbr::OriginalName("BREACH_STATE_IGNORED")] Ignored = 1,
        [pbr::OriginalName("BREACH_STATE_FIXED")] Fixed = 2,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
