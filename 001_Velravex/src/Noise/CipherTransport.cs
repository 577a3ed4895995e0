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
            send = initiator ? c1 : c2;
            receive = initiator ? c2 : c1;
        }

        public int WriteMessage(ReadOnlySpan<byte> payload, Span<byte> messageBuffer)
        {
            var size = payload.Length + Aead.TagSize;

            if (size > Protocol.MaxMessageLength)
            {
                throw new ArgumentException(string.Format("Message must be at most {0} bytes in length, {1} bytes needed", Protocol.MaxMessageLength, size));
            }

            if (messageBuffer.Length < size)
            {
                throw new ArgumentException(string.Format("Message buffer must be at least {0} bytes in length, {1} bytes given", size, messageBuffer.Length));
            }

            return send.EncryptWithAd(ReadOnlySpan<byte>.Empty, payload, messageBuffer);
        }

        public int ReadMessage(ReadOnlySpan<byte> message, Span<byte> payloadBuffer)
        {
            if (message.Length > Protocol.MaxMessageLength || message.Length < Aead.TagSize)
            {
                throw new ArgumentException(string.Format("Message must be {0} to {1} bytes in length, {2} bytes given", Aead.TagSize, Protocol.MaxMessageLength, message.Length));
            }

            if (payloadBuffer.Length < message.Length - Aead.TagSize)
            {
                throw new ArgumentException(string.Format("Payload buffer must be at least {0} bytes in length, {1} bytes given", message.Length - Aead.TagSize, payloadBuffer.Length));
            }

            return receive.DecryptWithAd(ReadOnlySpan<byte>.Empty, message, payloadBuffer);
        }

        public void Dispose()
        {
            send.Dispose();
            receive.Dispose();
        }
    }
}
