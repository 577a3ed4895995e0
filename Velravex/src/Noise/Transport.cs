using System;

namespace Velravex.Noise
{
    /// <summary>
    /// The pair of CipherStates a finished handshake splits into. Each side sends with its own
    /// CipherState; the first one carries messages from the initiator to the responder.
    /// </summary>
    public interface Transport : IDisposable
    {
        /// <summary>
        /// Returns the number of bytes written to messageBuffer.
        /// </summary>
        int WriteMessage(ReadOnlySpan<byte> payload, Span<byte> messageBuffer);

        /// <summary>
        /// Returns the number of payload bytes written to payloadBuffer.
        /// </summary>
        int ReadMessage(ReadOnlySpan<byte> message, Span<byte> payloadBuffer);
    }
}
