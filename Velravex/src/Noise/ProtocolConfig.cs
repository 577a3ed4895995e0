using System.Collections.Generic;

namespace Velravex.Noise
{
    /// <summary>
    /// The keys and settings one side brings to a handshake. Protocol.Create checks them against the
    /// pattern and throws ArgumentException for a missing key or a wrong number of PSKs.
    /// </summary>
    public sealed class ProtocolConfig
    {
        public bool Initiator { get; set; }

        public byte[] Prologue { get; set; }

        /// <summary>
        /// The 32-byte Curve25519 private key of this side.
        /// </summary>
        public byte[] LocalStatic { get; set; }

        /// <summary>
        /// The peer's 32-byte static public key, where the pattern has it known in advance.
        /// </summary>
        public byte[] RemoteStatic { get; set; }

        /// <summary>
        /// One 32-byte key for each psk token, in the order the tokens are processed.
        /// </summary>
        public IEnumerable<byte[]> PreSharedKeys { get; set; }
    }
}
