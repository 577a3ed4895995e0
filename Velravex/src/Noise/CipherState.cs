using System;
using System.Security.Cryptography;

namespace Velravex.Noise
{
    /// <summary>
    /// A key k and a nonce n, as the specification's CipherState. Without a key, data passes
    /// through unencrypted.
    /// </summary>
    internal sealed class CipherState : IDisposable
    {
        private readonly Cipher cipher;
        private byte[] k;
        private ulong n;

        public CipherState(Cipher cipher)
        {
            this.cipher = cipher;
        }

        public bool HasKey
        {
            get { return k != null; }
        }

        public void InitializeKey(ReadOnlySpan<byte> key)
        {
            Dispose();
            k = key.ToArray();
            n = 0;
        }

        public int EncryptWithAd(ReadOnlySpan<byte> ad, ReadOnlySpan<byte> plaintext, Span<byte> ciphertext)
        {
            if (k == null)
            {
                plaintext.CopyTo(ciphertext);
                return plaintext.Length;
            }

            var written = cipher.Encrypt(k, CheckedNonce(), ad, plaintext, ciphertext);
            n++;

            return written;
        }

        /// <summary>
        /// A failed authentication throws and leaves n unchanged.
        /// </summary>
        public int DecryptWithAd(ReadOnlySpan<byte> ad, ReadOnlySpan<byte> ciphertext, Span<byte> plaintext)
        {
            if (k == null)
            {
                ciphertext.CopyTo(plaintext);
                return ciphertext.Length;
            }

            var written = cipher.Decrypt(k, CheckedNonce(), ad, ciphertext, plaintext);
            n++;

            return written;
        }

        public void Dispose()
        {
            if (k != null)
            {
                Array.Clear(k);
                k = null;
            }
        }

        /// <summary>
        /// The nonce 2^64-1 is reserved, so a key is spent once n reaches it.
        /// </summary>
        private ulong CheckedNonce()
        {
            if (n == ulong.MaxValue)
            {
                throw new CryptographicException("Nonce has reached its maximum value");
            }

            return n;
        }
    }
}
