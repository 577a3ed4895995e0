/*
 * Defines a disposable handshake: write or read messages in caller buffers, each returning a
 * length, the handshake hash and a transport, plus remote static key access and fallback.
 */
using System;
using System.Buffers.Binary;
using System.Security.Cryptography;

namespace Velravex.Noise
{
    public interface HandshakeState : IDisposable
    {
        ReadOnlySpan<byte> RemoteStaticPublicKey { get; }

        void Fallback(Protocol protocol, ProtocolConfig config);

        (int length, byte[] handshakeHash, Transport transport) WriteMessage(
            ReadOnlySpan<byte> payload,
            Span<byte> messageBuffer
        );

        (int length, byte[] handshakeHash, Transport transport) ReadMessage(
            ReadOnlySpan<byte> message,
            Span<byte> payloadBuffer
        );
    }
}
