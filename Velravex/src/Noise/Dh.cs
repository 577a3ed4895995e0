/*
 * Defines Diffie-Hellman operations: key length, key-pair generation, optionally from a given
 * private key, and writing a shared key.
 */
using System;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    interface Dh
    {
        int DhLen { get; }

        KeyPair GenerateKeyPair();

        KeyPair GenerateKeyPair(ReadOnlySpan<byte> privateKey);

        void Dh(KeyPair keyPair, ReadOnlySpan<byte> publicKey, Span<byte> sharedKey);
    }
}
