/*
 * Encrypts and decrypts single messages with libsodium's AES-256-GCM or IETF ChaCha20-Poly1305,
 * chosen once in the constructor. Each call builds the 12-byte nonce from the counter n the caller
 * passes, then hands the spans to the native call by reference.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    /// <summary>
    /// AES-256-GCM (AESGCM) or IETF ChaCha20-Poly1305 (ChaChaPoly). The 12-byte nonce is 4 zero
    /// bytes followed by n, big-endian for AES-GCM and little-endian for ChaCha20-Poly1305.
    /// </summary>
    internal sealed class AeadCipher : Cipher
    {
        private readonly bool aesGcm;

        public AeadCipher(bool aesGcm)
        {
            // AES-256-GCM in libsodium needs CPU support, so asking for it where it is unavailable
            // fails here rather than on the first message.
            if (aesGcm && SodiumLibrary.crypto_aead_aes256gcm_is_available() != 1)
            {
                throw new NotSupportedException("AES-256-GCM is not available on this CPU");
            }

            this.aesGcm = aesGcm;
        }

        public int Encrypt(ReadOnlySpan<byte> k, ulong n, ReadOnlySpan<byte> ad, ReadOnlySpan<byte> plaintext, Span<byte> ciphertext)
        {
            Span<byte> nonce = stackalloc byte[Aead.NonceSize];
            WriteNonce(nonce, n);

            long length;
            // The 0 argument is the unused nsec parameter; the ciphertext span must have room for
            // the plaintext plus the authentication tag.
            var ret = aesGcm
                ? SodiumLibrary.crypto_aead_aes256gcm_encrypt(ref MemoryMarshal.GetReference(ciphertext), out length, ref MemoryMarshal.GetReference(plaintext), plaintext.Length, ref MemoryMarshal.GetReference(ad), ad.Length, 0, ref MemoryMarshal.GetReference(nonce), ref MemoryMarshal.GetReference(k))
                : SodiumLibrary.crypto_aead_chacha20poly1305_ietf_encrypt(ref MemoryMarshal.GetReference(ciphertext), out length, ref MemoryMarshal.GetReference(plaintext), plaintext.Length, ref MemoryMarshal.GetReference(ad), ad.Length, 0, ref MemoryMarshal.GetReference(nonce), ref MemoryMarshal.GetReference(k));

            if (ret != 0)
            {
                throw new CryptographicException(string.Format("Failed to encrypt, error code {0}", ret));
            }

            // libsodium reports the bytes written, which for encryption is the plaintext length
            // plus the tag.
            return (int)length;
        }

        public int Decrypt(ReadOnlySpan<byte> k, ulong n, ReadOnlySpan<byte> ad, ReadOnlySpan<byte> ciphertext, Span<byte> plaintext)
        {
            Span<byte> nonce = stackalloc byte[Aead.NonceSize];
            WriteNonce(nonce, n);

            long length;
            var ret = aesGcm
                ? SodiumLibrary.crypto_aead_aes256gcm_decrypt(ref MemoryMarshal.GetReference(plaintext), out length, 0, ref MemoryMarshal.GetReference(ciphertext), ciphertext.Length, ref MemoryMarshal.GetReference(ad), ad.Length, ref MemoryMarshal.GetReference(nonce), ref MemoryMarshal.GetReference(k))
                : SodiumLibrary.crypto_aead_chacha20poly1305_ietf_decrypt(ref MemoryMarshal.GetReference(plaintext), out length, 0, ref MemoryMarshal.GetReference(ciphertext), ciphertext.Length, ref MemoryMarshal.GetReference(ad), ad.Length, ref MemoryMarshal.GetReference(nonce), ref MemoryMarshal.GetReference(k));

            // Any nonzero result, including a tag mismatch from a wrong key, nonce or associated
            // data, is reported as failed authentication.
            if (ret != 0)
            {
                throw new CryptographicException("Message failed authentication");
            }

            return (int)length;
        }

        /// <summary>
        /// Only bytes 4 to 11 are written; bytes 0 to 3 keep what the stackalloc buffer holds. For
        /// n = 1, AES-GCM gets 00 00 00 00 00 00 00 01 there and ChaCha20-Poly1305 gets 01 00 00 00
        /// 00 00 00 00.
        /// </summary>
        private void WriteNonce(Span<byte> nonce, ulong n)
        {
            if (aesGcm)
            {
                BinaryPrimitives.WriteUInt64BigEndian(nonce.Slice(4), n);
            }
            else
            {
                BinaryPrimitives.WriteUInt64LittleEndian(nonce.Slice(4), n);
            }
        }
    }
}
