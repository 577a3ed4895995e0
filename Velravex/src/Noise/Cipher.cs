/*
 * Defines the AEAD contract: encrypt or decrypt under key k, an unsigned 64-bit nonce n and
 * associated data, into caller buffers.
 */
using System;
using System.Security.Cryptography;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    interface Cipher {
        int Encrypt(ReadOnlySpan<byte> k, ulong n, ReadOnlySpan<byte> ad, ReadOnlySpan<byte> plaintext, Span<byte> ciphertext);
        int Decrypt(ReadOnlySpan<byte> k, ulong n, ReadOnlySpan<byte> ad, ReadOnlySpan<byte> ciphertext, Span<byte> plaintext);
    }
}
