using System;
using System.Linq;
using System.Buffers.Binary;
using System.Security.Cryptography;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    public enum Token
    {
        E,
        S,
        EE,
        SE,
        ES,
        SS,
        PSK,
    }

    /// <summary>
    /// Flags combine. For example, Fallback | Psk2 has the value 9, and each Psk flag sets where a
    /// PSK token is placed.
    /// </summary>
    [Flags]
    public enum PatternModifiers
    {
        None = 0,
        Fallback = 1,
        Psk0 = 2,
        Psk1 = 4,
        Psk2 = 8,
        Psk3 = 16,
    }

    /// <summary>
    /// A parsed protocol name: Noise_&lt;pattern&gt;&lt;modifiers&gt;_25519_&lt;AESGCM|ChaChaPoly&gt;_&lt;SHA256|SHA512|BLAKE2b&gt;,
    /// with the modifiers written as the specification writes them (fallback first, then the psk
    /// modifiers in ascending order, joined by '+').
    /// </summary>
    public sealed class Protocol
    {
        /// <summary>
        /// The largest handshake or transport message the specification allows.
        /// </summary>
        internal const int MaxMessageLength = 65535;

        private Protocol(string name, HandshakePattern pattern, PatternModifiers modifiers, string cipher, string hash)
        {
            Name = name;
            Pattern = pattern;
            Modifiers = modifiers;
            CipherName = cipher;
            HashName = hash;
        }

        internal string Name { get; }

        internal PatternModifiers Modifiers { get; }

        internal HandshakePattern Pattern { get; }

        internal string CipherName { get; }

        internal string HashName { get; }

        public static Protocol Parse(string name)
        {
            var parts = (name ?? "").Split('_');

            if (parts.Length != 5 || parts[0] != "Noise" || parts[1].Length < 2 || parts[2] != "25519"
                || parts[3] is not ("AESGCM" or "ChaChaPoly") || parts[4] is not ("SHA256" or "SHA512" or "BLAKE2b"))
            {
                throw new ArgumentException(string.Format("Unsupported protocol name {0}", name), nameof(name));
            }

            var written = parts[1].Substring(2);
            var modifiers = PatternModifiers.None;

            foreach (var modifier in written.Split('+', StringSplitOptions.RemoveEmptyEntries))
            {
                modifiers |= Enum.GetValues<PatternModifiers>().FirstOrDefault(m => m != PatternModifiers.None && m.ToString().ToLowerInvariant() == modifier);
            }

            // Writing the flags back out catches unknown, repeated and misordered modifiers alike.
            var canonical = string.Join("+", Enum.GetValues<PatternModifiers>()
                .Where(m => m != PatternModifiers.None && modifiers.HasFlag(m))
                .Select(m => m.ToString().ToLowerInvariant()));

            if (canonical != written)
            {
                throw new ArgumentException(string.Format("Unsupported pattern modifiers in {0}", name), nameof(name));
            }

            return new Protocol(name, HandshakePattern.Create(parts[1].Substring(0, 2), modifiers), modifiers, parts[3], parts[4]);
        }

        public HandshakeState Create(ProtocolConfig config)
        {
            return new Handshake(this, config);
        }

        /// <summary>
        /// A message of size bytes must fit the limit and the buffer it is written to.
        /// </summary>
        internal static void CheckWrite(int size, int bufferLength)
        {
            if (size > MaxMessageLength)
            {
                throw new ArgumentException(string.Format("Message must be at most {0} bytes in length, {1} bytes needed", MaxMessageLength, size));
            }

            if (bufferLength < size)
            {
                throw new ArgumentException(string.Format("Message buffer must be at least {0} bytes in length, {1} bytes given", size, bufferLength));
            }
        }

        /// <summary>
        /// A message read must hold at least its overhead, fit the limit, and leave a payload that
        /// fits the payload buffer.
        /// </summary>
        internal static void CheckRead(int length, int overhead, int payloadBufferLength)
        {
            if (length > MaxMessageLength || length < overhead)
            {
                throw new ArgumentException(string.Format("Message must be {0} to {1} bytes in length, {2} bytes given", overhead, MaxMessageLength, length));
            }

            if (payloadBufferLength < length - overhead)
            {
                throw new ArgumentException(string.Format("Payload buffer must be at least {0} bytes in length, {1} bytes given", length - overhead, payloadBufferLength));
            }
        }

        internal Cipher CreateCipher()
        {
            return new AeadCipher(CipherName == "AESGCM");
        }

        internal Hash CreateHash()
        {
            return new NativeHash(HashName);
        }
    }
}
