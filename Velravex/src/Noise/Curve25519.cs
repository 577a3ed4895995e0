/*
 * Provides Curve25519 key generation and key agreement through libsodium. A private key, either
 * random or supplied by the caller, gives a public key by base-point multiplication. Dh multiplies
 * a key pair's private key by the peer's public key and writes the shared secret into the caller's
 * buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    /// <summary>
    /// The 25519 DH functions on crypto_scalarmult_curve25519.
    /// </summary>
    internal sealed class Curve25519 : Dh
    {
        public int DhLen
        {
            get { return 32; }
        }

        public KeyPair GenerateKeyPair()
        {
            var privateKey = new byte[DhLen];
            // The 32 private-key bytes come straight from libsodium's random generator.
            SodiumLibrary.randombytes_buf(privateKey, privateKey.Length);

            return KeyPairOf(privateKey);
        }

        public KeyPair GenerateKeyPair(ReadOnlySpan<byte> privateKey)
        {
            // ToArray copies the span, so the KeyPair owns an array that is separate from the
            // caller's memory.
            return KeyPairOf(privateKey.ToArray());
        }

        /// <summary>
        /// A low-order public key gives an all-zero result, which libsodium refuses.
        /// </summary>
        public void Dh(KeyPair keyPair, ReadOnlySpan<byte> publicKey, Span<byte> sharedKey)
        {
            var privateKey = keyPair.PrivateKey;

            try
            {
                // The shared secret goes into sharedKey, which must hold DhLen bytes. A nonzero
                // return means an all-zero result, and that aborts the exchange.
                if (SodiumLibrary.crypto_scalarmult_curve25519(ref MemoryMarshal.GetReference(sharedKey), ref privateKey[0], ref MemoryMarshal.GetReference(publicKey)) != 0)
                {
                    throw new CryptographicException("Degenerate shared secret");
                }
            }
            finally
            {
                // Whatever array PrivateKey returned is cleared on both success and failure.
                Array.Clear(privateKey);
            }
        }

        /// <summary>
        /// The KeyPair keeps the array it is given and clears it when disposed.
        /// </summary>
        private KeyPair KeyPairOf(byte[] privateKey)
        {
            var publicKey = new byte[DhLen];

            // If the base-point multiply fails, no KeyPair is built.
            if (SodiumLibrary.crypto_scalarmult_curve25519_base(publicKey, privateKey) != 0)
            {
                throw new CryptographicException("Failed to derive public key");
            }

            return new KeyPair(publicKey, privateKey);
        }
    }
}
