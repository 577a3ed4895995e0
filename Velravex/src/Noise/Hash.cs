/*
 * Defines an incremental hash with output and block lengths, and reset-on-finish.
 */
using System;
using System.Security.Cryptography;

namespace Velravex.Noise
{
    interface Hash : IDisposable
    {
        int HashLen { get; }
        int BlockLen { get; }

        void AppendData(ReadOnlySpan<byte> data);
        void GetHashAndReset(Span<byte> hash);
    }
}
