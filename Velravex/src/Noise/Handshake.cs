/*
 * Runs one side of a Noise handshake over Curve25519: the constructor and Fallback set up the
 * pattern, keys and SymmetricState, then each WriteMessage or ReadMessage takes the next message
 * pattern, checks that it is this side's turn and the buffer sizes, and processes its tokens in
 * order before the payload. The field index counts finished messages and decides whose turn it is.
 * When the last message is done, Next splits the state into a Transport, returns the handshake
 * hash and clears the handshake's keys, so further calls throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    /// <summary>
    /// The specification's HandshakeState: processes the tokens of each message pattern in turn
    /// and, after the last one, splits into a Transport.
    /// </summary>
    internal sealed class Handshake : HandshakeState
    {
        private readonly Dh dh = new Curve25519();

        private HandshakePattern pattern;
        private SymmetricState state;
        private bool initiator;
        private bool isPsk;
        /// <summary>
        /// Number of messages already written or read; even values are the initiator's turn.
        /// </summary>
        private int index;
        private KeyPair s;
        private KeyPair e;
        private byte[] rs;
        private byte[] re;
        /// <summary>
        /// One key for each psk token, consumed in token order.
        /// </summary>
        private Queue<byte[]> psks;

        public Handshake(Protocol protocol, ProtocolConfig config)
        {
            Initialize(protocol, config);
        }

        /// <summary>
        /// Null until learned from the config's pre-message or read from an s token.
        /// </summary>
        public ReadOnlySpan<byte> RemoteStaticPublicKey
        {
            get { return rs; }
        }

        /// <summary>
        /// The first message's e stays: the former initiator keeps its own e and the former
        /// responder the re it read. Everything else starts again under the new protocol.
        /// </summary>
        public void Fallback(Protocol protocol, ProtocolConfig config)
        {
            if (!protocol.Modifiers.HasFlag(PatternModifiers.Fallback))
            {
                throw new InvalidOperationException("Fallback needs a protocol with the fallback modifier");
            }

            if (state == null || (initiator ? e == null : re == null))
            {
                throw new InvalidOperationException("Fallback needs the first handshake message to be written or read");
            }

            if (initiator)
            {
                re = null;
            }
            else
            {
                e?.Dispose();
                e = null;
            }

            // Initialize mixes the kept key as the new responder pre-message e: with
            // config.Initiator swapped, the former initiator's own e and the former responder's re
            // are the keys it looks up.
            state.Dispose();
            s?.Dispose();
            s = null;
            rs = null;
            Initialize(protocol, config);
        }

        public (int length, byte[] handshakeHash, Transport transport) WriteMessage(ReadOnlySpan<byte> payload, Span<byte> messageBuffer)
        {
            var tokens = NextTokens(true);
            // The size is checked before any token changes the state.
            Protocol.CheckWrite(MessageSize(tokens, payload.Length), messageBuffer.Length);

            var written = 0;

            foreach (var token in tokens)
            {
                if (token == Token.E)
                {
                    // Each e token creates a fresh ephemeral pair and disposes the previous one.
                    e?.Dispose();
                    e = dh.GenerateKeyPair();
                    e.PublicKey.CopyTo(messageBuffer.Slice(written));
                    written += dh.DhLen;
                    MixEphemeral(e.PublicKey);
                }
                else if (token == Token.S)
                {
                    // The bytes written are counted from EncryptAndHash's result, which
                    // MessageSize expects to include a tag once a key is set.
                    written += state.EncryptAndHash(s.PublicKey, messageBuffer.Slice(written));
                }
                else
                {
                    MixToken(token);
                }
            }

            written += state.EncryptAndHash(payload, messageBuffer.Slice(written));

            return Next(written);
        }

        public (int length, byte[] handshakeHash, Transport transport) ReadMessage(ReadOnlySpan<byte> message, Span<byte> payloadBuffer)
        {
            var tokens = NextTokens(false);
            // Passing 0 as the payload length gives the least message length the tokens need.
            Protocol.CheckRead(message.Length, MessageSize(tokens, 0), payloadBuffer.Length);

            var read = 0;

            foreach (var token in tokens)
            {
                if (token == Token.E)
                {
                    re = message.Slice(read, dh.DhLen).ToArray();
                    read += dh.DhLen;
                    MixEphemeral(re);
                }
                else if (token == Token.S)
                {
                    // An s token is DhLen bytes, plus a tag once a key is set, mirroring how the
                    // writer encrypted it.
                    var length = dh.DhLen + (state.HasKey ? Aead.TagSize : 0);
                    var key = new byte[dh.DhLen];
                    state.DecryptAndHash(message.Slice(read, length), key);
                    // rs is assigned only after DecryptAndHash returns.
                    rs = key;
                    read += length;
                }
                else
                {
                    MixToken(token);
                }
            }

            // Whatever follows the tokens is the encrypted payload.
            return Next(state.DecryptAndHash(message.Slice(read), payloadBuffer));
        }

        public void Dispose()
        {
            state?.Dispose();
            state = null;
            s?.Dispose();
            e?.Dispose();

            while (psks?.Count > 0)
            {
                Array.Clear(psks.Dequeue());
            }
        }

        /// <summary>
        /// Checks the config against the pattern, then mixes the prologue and the pre-message keys
        /// into a new SymmetricState.
        /// </summary>
        private void Initialize(Protocol protocol, ProtocolConfig config)
        {
            pattern = protocol.Pattern;
            initiator = config.Initiator;
            isPsk = pattern.Messages.Any(m => m.Contains(Token.PSK));
            index = 0;

            // Even-indexed messages are the initiator's. For XX, the initiator's message 2 and the
            // responder's message 1 both hold s, so both sides need a local static key.
            var sendsStatic = pattern.Messages.Where((m, i) => (i % 2 == 0) == initiator).Any(m => m.Contains(Token.S));
            var ownPreMessage = initiator ? pattern.InitiatorPreMessage : pattern.ResponderPreMessage;

            if (sendsStatic || ownPreMessage.Contains(Token.S))
            {
                s = dh.GenerateKeyPair(CheckedKey(config.LocalStatic, nameof(config.LocalStatic)));
            }

            // The peer's static key is taken from the config only when the peer's pre-message
            // holds s, as for the initiator of NK, XK, KK or IK.
            if ((initiator ? pattern.ResponderPreMessage : pattern.InitiatorPreMessage).Contains(Token.S))
            {
                rs = CheckedKey(config.RemoteStatic, nameof(config.RemoteStatic)).ToArray();
            }

            psks = new Queue<byte[]>((config.PreSharedKeys ?? Enumerable.Empty<byte[]>()).Select(k => CheckedKey(k, nameof(config.PreSharedKeys)).ToArray()));

            // For example XXpsk3 needs one key and a pattern without psk modifiers none; a count
            // mismatch throws before any state is built.
            if (psks.Count != pattern.Messages.Sum(m => m.Count(t => t == Token.PSK)))
            {
                throw new ArgumentException(string.Format("{0} needs one pre-shared key for each psk token", protocol.Name), nameof(config));
            }

            state = new SymmetricState(protocol.CreateCipher(), protocol.CreateHash(), protocol.Name);
            // A null prologue is mixed as an empty one, so both sides must agree on it either way.
            state.MixHash(config.Prologue ?? Array.Empty<byte>());

            foreach (var (tokens, own) in new[] { (pattern.InitiatorPreMessage, initiator), (pattern.ResponderPreMessage, !initiator) })
            {
                foreach (var token in tokens)
                {
                    // own picks this side's key or the peer's; a key this side lacks throws below.
                    var key = token == Token.S ? (own ? s.PublicKey : rs) : (own ? e?.PublicKey : re);

                    if (key == null)
                    {
                        throw new ArgumentException(string.Format("{0} needs the {1} key of the pre-message", protocol.Name, own ? "local" : "remote"), nameof(config));
                    }

                    if (token == Token.E)
                    {
                        MixEphemeral(key);
                    }
                    else
                    {
                        state.MixHash(key);
                    }
                }
            }
        }

        private static ReadOnlySpan<byte> CheckedKey(byte[] key, string name)
        {
            // A null key has a null length, which also fails this test.
            if (key?.Length != Aead.KeySize)
            {
                throw new ArgumentException(string.Format("{0} must be {1} bytes in length", name, Aead.KeySize), name);
            }

            return key;
        }

        private Token[] NextTokens(bool write)
        {
            if (state == null || index >= pattern.Messages.Length)
            {
                throw new InvalidOperationException("The handshake is over");
            }

            // Even index with the initiator, or odd index with the responder, means this side
            // writes; a call of the wrong kind throws.
            if ((index % 2 == 0) == initiator != write)
            {
                throw new InvalidOperationException(write ? "The next handshake message is the peer's to write" : "The next handshake message is this side's to write");
            }

            return pattern.Messages[index];
        }

        /// <summary>
        /// The bytes a message takes besides the payload depend on whether a key is set when each
        /// part is encrypted, so the tokens are walked ahead of the real run.
        /// </summary>
        private int MessageSize(Token[] tokens, int payloadLength)
        {
            var hasKey = state.HasKey;
            var size = 0;

            foreach (var token in tokens)
            {
                if (token == Token.E)
                {
                    size += dh.DhLen;
                    // In a PSK handshake every e is mixed into the key, so later parts carry a tag
                    // from there on.
                    hasKey |= isPsk;
                }
                else if (token == Token.S)
                {
                    size += dh.DhLen + (hasKey ? Aead.TagSize : 0);
                }
                else
                {
                    // Any DH or psk token mixes key material, so a key is set from here on. For
                    // the responder's XX message, e ee s es with no payload gives 32 + (32 + tag)
                    // + tag bytes.
                    hasKey = true;
                }
            }

            return size + payloadLength + (hasKey ? Aead.TagSize : 0);
        }

        /// <summary>
        /// In a PSK handshake, every e is also mixed into the key.
        /// </summary>
        private void MixEphemeral(byte[] publicKey)
        {
            state.MixHash(publicKey);

            if (isPsk)
            {
                state.MixKey(publicKey);
            }
        }

        private void MixToken(Token token)
        {
            switch (token)
            {
                case Token.EE:
                    MixDh(e, re);
                    break;
                case Token.ES:
                    // ES pairs the initiator's e with the responder's s, and SE the initiator's s
                    // with the responder's e, so each side picks its own or the remote key by
                    // role.
                    MixDh(initiator ? e : s, initiator ? rs : re);
                    break;
                case Token.SE:
                    MixDh(initiator ? s : e, initiator ? re : rs);
                    break;
                case Token.SS:
                    MixDh(s, rs);
                    break;
                case Token.PSK:
                    // Keys are used once, in order, and cleared right after mixing.
                    var psk = psks.Dequeue();
                    state.MixKeyAndHash(psk);
                    Array.Clear(psk);
                    break;
            }
        }

        private void MixDh(KeyPair keyPair, byte[] publicKey)
        {
            Span<byte> shared = stackalloc byte[dh.DhLen];
            dh.Dh(keyPair, publicKey, shared);
            state.MixKey(shared);
            // The shared secret is cleared from the stack once mixed.
            shared.Clear();
        }

        /// <summary>
        /// After the last message the handshake hash and the Transport come out and the
        /// handshake's own keys are cleared.
        /// </summary>
        private (int, byte[], Transport) Next(int length)
        {
            // Messages before the last return no hash and no Transport.
            if (++index < pattern.Messages.Length)
            {
                return (length, null, null);
            }

            // Split and the hash are taken before Dispose, which clears the state.
            var (c1, c2) = state.Split();
            var hash = state.HandshakeHash;
            Dispose();

            return (length, hash, new CipherTransport(initiator, c1, c2));
        }
    }
}
