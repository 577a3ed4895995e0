/*
 * Holds the two CipherStates a finished handshake produces and uses them to encrypt outgoing and
 * decrypt incoming transport messages with empty associated data. Each direction has its own key
 * and nonce counter.
 */
using System;

namespace Velravex.Noise
{
    /// <summary>
    /// Transport messages after a handshake: the initiator sends with the first CipherState of
    /// Split and the responder with the second.
    /// </summary>
    internal sealed class CipherTransport : Transport
    {
        private readonly CipherState send;
        private readonly CipherState receive;

        public CipherTransport(bool initiator, CipherState c1, CipherState c2)
        {
            // The initiator sends on c1 and receives on c2, and the responder does the reverse, so
            // both peers use the same key for each direction.
            send = initiator ? c1 : c2;
            receive = initiator ? c2 : c1;
        }

        public int WriteMessage(ReadOnlySpan<byte> payload, Span<byte> messageBuffer)
        {
            // An encrypted message is the payload plus one tag, so the check is given the payload
            // length plus Aead.TagSize.
            Protocol.CheckWrite(payload.Length + Aead.TagSize, messageBuffer.Length);

            return send.EncryptWithAd(ReadOnlySpan<byte>.Empty, payload, messageBuffer);
        }

        public int ReadMessage(ReadOnlySpan<byte> message, Span<byte> payloadBuffer)
        {
            Protocol.CheckRead(message.Length, Aead.TagSize, payloadBuffer.Length);

            return receive.DecryptWithAd(ReadOnlySpan<byte>.Empty, message, payloadBuffer);
        }

        public void Dispose()
        {
            // Disposing either state clears its key.
            send.Dispose();
            receive.Dispose();
        }
    }
}
