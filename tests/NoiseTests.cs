/*
 * Tests the Noise handshake and transport types. Protocol.Parse turns a Noise name into a protocol
 * object, and its Create builds a HandshakeState from a ProtocolConfig. Each WriteMessage or
 * ReadMessage call gives a length and the handshake hash, and the final message also gives a
 * Transport. The Run helper alternates writer and reader until that Transport appears, and Send
 * then moves one message across a transport pair. The two static key pairs are made afresh for
 * each test instance and used by Config, so a side knows its peer's public key only when a test
 * passes it in.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Velravex.Encryption.Libsodium;
using Velravex.Noise;
using Xunit;

namespace Velravex.Tests
{
    public class NoiseTests
    {
        private static readonly ISodium Sodium = new ISodium();

        private readonly KeyPair initiatorStatic = Sodium.GenerateKeyPair();
        private readonly KeyPair responderStatic = Sodium.GenerateKeyPair();

        [Theory]
        [InlineData("Noise_XX_25519_ChaChaPoly_BLAKE2b")]
        [InlineData("Noise_IK_25519_AESGCM_SHA256")]
        [InlineData("Noise_KKpsk2_25519_ChaChaPoly_SHA512")]
        public void HandshakeThenTransportBothWays(string name)
        {
            var protocol = Protocol.Parse(name);
            // Only names containing "psk" get a 32-byte pre-shared key; Config turns null into no
            // PreSharedKeys.
            var psk = name.Contains("psk") ? Sodium.GetRandomBytes(32) : null;
            using var initiator = protocol.Create(Config(true, responderStatic.PublicKey, psk));
            using var responder = protocol.Create(Config(false, initiatorStatic.PublicKey, psk));

            var (initiatorTransport, responderTransport) = Run(initiator, responder);

            // Whether the peer's key was given up front or learned in the handshake, each side
            // must end up reporting it as RemoteStaticPublicKey.
            Assert.Equal(responderStatic.PublicKey, initiator.RemoteStaticPublicKey.ToArray());
            Assert.Equal(initiatorStatic.PublicKey, responder.RemoteStaticPublicKey.ToArray());
            Assert.Equal("to responder", Send(initiatorTransport, responderTransport, "to responder"));
            Assert.Equal("to initiator", Send(responderTransport, initiatorTransport, "to initiator"));
        }

        [Fact]
        public void NoisePipesFallsBackFromIKToXX()
        {
            // Alice starts IK with a stale key for Bob, so Bob's read of her first message throws.
            var stale = Sodium.GenerateKeyPair().PublicKey;
            var ik = Protocol.Parse("Noise_IK_25519_ChaChaPoly_SHA256");
            var fallback = Protocol.Parse("Noise_XXfallback_25519_ChaChaPoly_SHA256");
            using var alice = ik.Create(new ProtocolConfig { Initiator = true, LocalStatic = initiatorStatic.PrivateKey, RemoteStatic = stale });
            using var bob = ik.Create(new ProtocolConfig { LocalStatic = responderStatic.PrivateKey });
            var buffer = new byte[1024];

            var (length, _, _) = alice.WriteMessage(Encoding.UTF8.GetBytes("hello"), buffer);
            Assert.Throws<CryptographicException>(() => bob.ReadMessage(buffer.AsSpan(0, length), new byte[1024]));

            // Bob, the original responder, becomes the XXfallback initiator. That is why Run gets
            // Bob first and returns Bob's transport first.
            bob.Fallback(fallback, new ProtocolConfig { Initiator = true, LocalStatic = responderStatic.PrivateKey });
            alice.Fallback(fallback, new ProtocolConfig { LocalStatic = initiatorStatic.PrivateKey });
            var (bobTransport, aliceTransport) = Run(bob, alice);

            Assert.Equal(responderStatic.PublicKey, alice.RemoteStaticPublicKey.ToArray());
            Assert.Equal("piped", Send(aliceTransport, bobTransport, "piped"));
            Assert.Equal("back", Send(bobTransport, aliceTransport, "back"));
        }

        [Fact]
        public void TamperedHandshakeMessageFailsAuthentication()
        {
            var protocol = Protocol.Parse("Noise_XX_25519_AESGCM_BLAKE2b");
            using var initiator = protocol.Create(Config(true, null, null));
            using var responder = protocol.Create(Config(false, null, null));
            var buffer = new byte[1024];

            var (length, _, _) = initiator.WriteMessage(Array.Empty<byte>(), buffer);
            responder.ReadMessage(buffer.AsSpan(0, length), new byte[1024]);
            (length, _, _) = responder.WriteMessage(Encoding.UTF8.GetBytes("payload"), buffer);
            // Flipping one bit in the last byte of the responder's encrypted payload must make the
            // initiator's authenticated read throw.
            buffer[length - 1] ^= 1;

            Assert.Throws<CryptographicException>(() => initiator.ReadMessage(buffer.AsSpan(0, length), new byte[1024]));
        }

        [Fact]
        public void CallsOutOfTurnAreRefused()
        {
            var protocol = Protocol.Parse("Noise_NN_25519_ChaChaPoly_SHA256");
            using var initiator = protocol.Create(new ProtocolConfig { Initiator = true });
            using var responder = protocol.Create(new ProtocolConfig());

            // Before any message, a responder write, an initiator read and an initiator fallback
            // are each refused.
            Assert.Throws<InvalidOperationException>(() => responder.WriteMessage(Array.Empty<byte>(), new byte[1024]));
            Assert.Throws<InvalidOperationException>(() => initiator.ReadMessage(new byte[32], new byte[1024]));
            Assert.Throws<InvalidOperationException>(() => initiator.Fallback(Protocol.Parse("Noise_XXfallback_25519_ChaChaPoly_SHA256"), new ProtocolConfig()));

            // Once the handshake is complete, the HandshakeState refuses further writes, so
            // traffic must go through the Transport.
            Run(initiator, responder);
            Assert.Throws<InvalidOperationException>(() => initiator.WriteMessage(Array.Empty<byte>(), new byte[1024]));
        }

        [Theory]
        [InlineData("Noise_XY_25519_ChaChaPoly_SHA256")]
        [InlineData("Noise_XX_448_ChaChaPoly_SHA256")]
        [InlineData("Noise_XXpsk1+fallback_25519_ChaChaPoly_SHA256")]
        [InlineData("Noise_NNpsk3_25519_ChaChaPoly_SHA256")]
        [InlineData("Noise_IKfallback_25519_ChaChaPoly_SHA256")]
        public void UnknownProtocolNamesAreRefused(string name)
        {
            // Each name is expected to be refused: the XY pattern, curve 448, combined modifiers,
            // psk3 on two-message NN, and fallback on IK.
            Assert.Throws<ArgumentException>(() => Protocol.Parse(name));
        }

        [Fact]
        public void MissingKeysAndBadBuffersAreRefused()
        {
            var protocol = Protocol.Parse("Noise_IKpsk2_25519_ChaChaPoly_SHA256");

            // IKpsk2 needs both the initiator's remote static key and a pre-shared key; Create
            // refuses if either is missing.
            Assert.Throws<ArgumentException>(() => protocol.Create(Config(true, null, Sodium.GetRandomBytes(32))));
            Assert.Throws<ArgumentException>(() => protocol.Create(Config(true, responderStatic.PublicKey, null)));

            using var initiator = protocol.Create(Config(true, responderStatic.PublicKey, Sodium.GetRandomBytes(32)));
            // IK's first message with a 10-byte payload needs 32 + 48 + 26 = 106 bytes, more than
            // the 100-byte buffer. A 65535-byte payload plus the keys and tags goes past Noise's
            // 65535-byte limit.
            Assert.Throws<ArgumentException>(() => initiator.WriteMessage(new byte[10], new byte[100]));
            Assert.Throws<ArgumentException>(() => initiator.WriteMessage(new byte[65535], new byte[70000]));
        }

        [Fact]
        public void WrongPreSharedKeyFailsTheHandshake()
        {
            var protocol = Protocol.Parse("Noise_NNpsk0_25519_AESGCM_SHA512");
            // Each side draws its own random key, so with psk0 the mismatch fails at the first
            // read.
            using var initiator = protocol.Create(new ProtocolConfig { Initiator = true, PreSharedKeys = new[] { Sodium.GetRandomBytes(32) } });
            using var responder = protocol.Create(new ProtocolConfig { PreSharedKeys = new[] { Sodium.GetRandomBytes(32) } });
            var buffer = new byte[1024];

            var (length, _, _) = initiator.WriteMessage(Array.Empty<byte>(), buffer);

            Assert.Throws<CryptographicException>(() => responder.ReadMessage(buffer.AsSpan(0, length), new byte[1024]));
        }

        /// <summary>
        /// Config picks the local private key by role and gives both sides the same prologue, which
        /// the handshake hashes must share.
        /// </summary>
        private ProtocolConfig Config(bool initiator, byte[] remoteStatic, byte[] psk)
        {
            return new ProtocolConfig
            {
                Initiator = initiator,
                Prologue = Encoding.UTF8.GetBytes("prologue"),
                LocalStatic = (initiator ? initiatorStatic : responderStatic).PrivateKey,
                RemoteStatic = remoteStatic,
                PreSharedKeys = psk == null ? null : new[] { psk },
            };
        }

        /// <summary>
        /// Runs the handshake from the side that writes first, checks both ends reach the same
        /// handshake hash and gives the transports in the order the sides were given.
        /// </summary>
        private static (Transport, Transport) Run(HandshakeState first, HandshakeState second)
        {
            var message = new byte[1024];
            var payload = new byte[1024];

            // The loop has no exit test and returns once the writer gets a Transport. Every
            // handshake message carries "hi", so each payload is checked too.
            for (var turn = 0; ; turn++)
            {
                // Even turns write from first and odd turns from second. When the last message
                // falls on an odd turn, the tuple is flipped so that first's transport still comes
                // first.
                var (writer, reader) = turn % 2 == 0 ? (first, second) : (second, first);
                var (length, writerHash, writerTransport) = writer.WriteMessage(Encoding.UTF8.GetBytes("hi"), message);
                var (read, readerHash, readerTransport) = reader.ReadMessage(message.AsSpan(0, length), payload);

                Assert.Equal("hi", Encoding.UTF8.GetString(payload, 0, read));

                if (writerTransport != null)
                {
                    Assert.NotNull(writerHash);
                    Assert.Equal(writerHash, readerHash);
                    return turn % 2 == 0 ? (writerTransport, readerTransport) : (readerTransport, writerTransport);
                }

                // Before the final message, neither side may hold a transport.
                Assert.Null(readerTransport);
            }
        }

        private static string Send(Transport from, Transport to, string text)
        {
            var message = new byte[1024];
            var payload = new byte[1024];
            // The write returns the ciphertext length and the read returns the plaintext length,
            // and each one slices its buffer.
            var length = from.WriteMessage(Encoding.UTF8.GetBytes(text), message);

            return Encoding.UTF8.GetString(payload, 0, to.ReadMessage(message.AsSpan(0, length), payload));
        }
    }
}
