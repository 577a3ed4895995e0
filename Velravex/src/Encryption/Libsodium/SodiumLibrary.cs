/*
 * Declares P/Invoke bindings to the native libsodium library; each method binds to the C export of
 * the same name with the cdecl convention. Size queries return the library's constants so managed
 * code can size buffers, and the int-returning operations report zero on success. Array parameters
 * pass their data by address and the native side writes into them, so each buffer must already be
 * as long as the lengths passed. The static constructor calls sodium_init before any binding here
 * runs.
 */
using System.Runtime.InteropServices;

namespace Velravex.Encryption.Libsodium
{
    internal static class SodiumLibrary
    {
        /// <summary>
        /// The library name given to every import; the runtime adds the platform's prefix and file
        /// extension when probing for it.
        /// </summary>
        private const string Name = "libsodium";

        /// <summary>
        /// Initializes the library; it is called from the static constructor so it precedes any
        /// other call through this class.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void sodium_init();
        /// <summary>
        /// Fills size bytes of buffer with random data; it returns nothing, so there is no status
        /// to check.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void randombytes_buf(
            byte[] buffer, long size
        );
        
        /// <summary>
        /// One-shot SHA-256 and SHA-512 of length bytes of message; buffer must hold the full
        /// 32-byte or 64-byte digest.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha256(
            byte[] buffer, byte[] message, long length
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha512(
            byte[] buffer, byte[] message, long length
        );

        /// <summary>
        /// Inclusive bounds for password-hash output and password lengths, and the exact salt size,
        /// all read by ISodium.Pwhash.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_pwhash_bytes_min();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_pwhash_bytes_max();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_pwhash_passwd_min();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_pwhash_passwd_max();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_pwhash_saltbytes();
        /// <summary>
        /// Writes bufferLen derived bytes; opsLimit and memLimit set the work and memory cost, and
        /// alg selects the algorithm.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_pwhash(
            byte[] buffer, long bufferLen, byte[] password, long passwordLen, byte[] salt, long opsLimit, long memLimit, int alg
        );

        /// <summary>
        /// Inclusive output length bounds for the generic hash.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_generichash_bytes_min();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_generichash_bytes_max();
        /// <summary>
        /// Hashes messageLength bytes into bufferLength bytes; key may be null with keyLength zero
        /// for an unkeyed hash.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_generichash(
            byte[] buffer, long bufferLength, byte[] message, long messageLength, byte[] key, long keyLength
        );

        /// <summary>
        /// KDF output bounds, the exact context length and the master key size.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_kdf_bytes_min();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_kdf_bytes_max();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_kdf_contextbytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_kdf_keybytes();
        /// <summary>
        /// Deterministic: the same key, context and subkeyId give the same subkeyLength bytes.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_kdf_derive_from_key(
            byte[] subkey, long subkeyLength, long subkeyId, byte[] context, byte[] key
        );

        /// <summary>
        /// Byte sizes of a curve point and of a scalar for crypto_scalarmult_base.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_scalarmult_bytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_scalarmult_scalarbytes();
        /// <summary>
        /// Writes into publicKey the public point for privateKey.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_scalarmult_base(
            byte[] publicKey, byte[] privateKey
        );

        /// <summary>
        /// Box key sizes and the fixed overhead a sealed box adds to its message.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_box_publickeybytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_box_secretkeybytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_box_sealbytes();
        /// <summary>
        /// Generates a fresh random key pair into the two caller-sized buffers.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_box_keypair(
            byte[] publicKey, byte[] secretKey
        );
        /// <summary>
        /// Seals messageLength bytes for pk into buffer, which must hold the message plus the seal
        /// overhead.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_box_seal(
            byte[] buffer, byte[] message, long messageLength, byte[] pk
        );
        /// <summary>
        /// Opens a sealed box with the recipient's pk and sk; buffer holds the message length, and
        /// a nonzero return means the box did not verify.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_box_seal_open(
            byte[] buffer, byte[] cipherText, long cipherTextLength, byte[] pk, byte[] sk
        );

        /// <summary>
        /// Secret-box key, nonce and MAC sizes.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_secretbox_keybytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_secretbox_noncebytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_secretbox_macbytes();
        /// <summary>
        /// Writes the MAC and the ciphertext, messageLength plus the MAC size in total, into
        /// buffer.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_secretbox_easy(
            byte[] buffer, byte[] message, long messageLength, byte[] nonce, byte[] key
        );
        /// <summary>
        /// Checks the MAC before writing cipherTextLength minus the MAC size bytes of plaintext; it
        /// returns nonzero when the check fails.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_secretbox_open_easy(
            byte[] buffer, byte[] cipherText, long cipherTextLength, byte[] nonce, byte[] key
        );

        /// <summary>
        /// MAC length and key size for crypto_auth.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_auth_bytes();
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long crypto_auth_keybytes();
        /// <summary>
        /// Writes the fixed-length MAC of messageLength bytes of message into buffer.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_auth(
            byte[] buffer, byte[] message, long messageLength, byte[] key
        );
        /// <summary>
        /// Returns zero only when signature is the MAC of message under key.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_auth_verify(
            byte[] signature, byte[] message, long messageLength, byte[] key
        );

        /// <summary>
        /// Nonzero when the library's AES-256-GCM implementation can run on this machine; the
        /// AES-GCM encrypt and decrypt bindings below depend on it reporting available.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_aead_aes256gcm_is_available();
        /// <summary>
        /// Each ref byte passes the address of a first element, such as a span's, pinned for the
        /// call, so the buffers must hold the lengths passed. cipherLength receives the bytes
        /// written, which are the ciphertext plus tag. nsec is a raw native-sized value.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_aead_aes256gcm_encrypt(
            ref byte cipher, out long cipherLength, ref byte message, long messageLength, ref byte additionalData, long additionalDataLength, nint nsec, ref byte nonce, ref byte key
        );
        /// <summary>
        /// Decrypts and verifies in one call; a nonzero return means the tag did not verify, and on
        /// success messageLength receives the plaintext length.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_aead_aes256gcm_decrypt(
            ref byte message, out long messageLength, nint nsec, ref byte cipher, long cipherLength, ref byte additionalData, long additionalDataLength, ref byte nonce, ref byte key
        );
        /// <summary>
        /// Same parameter shape as the AES-GCM pair, for the IETF ChaCha20-Poly1305 construction.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_aead_chacha20poly1305_ietf_encrypt(
            ref byte cipher, out long cipherLength, ref byte message, long messageLength, ref byte additionalData, long additionalDataLength, nint nsec, ref byte nonce, ref byte key
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_aead_chacha20poly1305_ietf_decrypt(
            ref byte message, out long messageLength, nint nsec, ref byte cipher, long cipherLength, ref byte additionalData, long additionalDataLength, ref byte nonce, ref byte key
        );

        /// <summary>
        /// Curve25519 scalar size, returned here as int.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_scalarmult_curve25519_scalarbytes();
        /// <summary>
        /// Multiplies the base point by scalar n into q, which gives a public key.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_scalarmult_curve25519_base(
            byte[] q, byte[] n
        );
        /// <summary>
        /// Computes q from scalar n and point p, a Diffie-Hellman shared value; a nonzero return
        /// signals failure.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_scalarmult_curve25519(
            ref byte q, ref byte n, ref byte p
        );

        /// <summary>
        /// Streaming SHA-256: state is a native address to memory that the caller keeps fixed and
        /// alive. Calls must go init, then any number of update calls, then final.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha256_init(
            nint state
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha256_update(
            nint state, ref byte @in, ulong inlen
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha256_final(
            nint state, ref byte @out
        );
        /// <summary>
        /// Streaming SHA-512 in the same init, update and final order; final writes 64 bytes.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha512_init(
            nint state
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha512_update(
            nint state, ref byte @in, ulong inlen
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_hash_sha512_final(
            nint state, ref byte @out
        );

        /// <summary>
        /// Streaming BLAKE2b: init fixes the key and the output length, with a null key and zero
        /// keylen for unkeyed hashing, and update and final then follow as for SHA.
        /// </summary>
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_generichash_blake2b_init(
            nint state, byte[] key, nuint keylen, nuint outlen
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_generichash_blake2b_update(
            nint state, ref byte @in, ulong inlen
        );
        [DllImport(Name, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int crypto_generichash_blake2b_final(
            nint state, ref byte @out, nuint outlen
        );

        /// <summary>
        /// A static constructor runs before the first access to any member, so sodium_init precedes
        /// every binding, including the size queries ISodium reads in its field initializers.
        /// </summary>
        static SodiumLibrary()
        {
            sodium_init();
        }
    }
}
