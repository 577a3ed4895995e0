/*
 * Wraps native libsodium calls behind byte-array methods. Each instance reads the library's size
 * constants once, during field initialization, checks caller arguments against them, allocates the
 * output buffer and maps a nonzero native return to a CryptographicException. Because the sizes
 * are queried rather than hard-coded, the checks follow whichever libsodium build is loaded. The
 * getter methods expose some of these sizes so callers can build matching keys, nonces and salts,
 * e.g. GetRandomBytes(SecretBoxNonceBytes()) before CreateSecretBox.
 */
using System.Security.Cryptography;

namespace Velravex.Encryption.Libsodium
{
    public class ISodium
    {
        /// <summary>
        /// Reading the first of these fields runs SodiumLibrary's static constructor, so
        /// sodium_init is called before any size query or other native call made through this
        /// instance.
        /// </summary>
        private readonly long crypto_secretbox_KEYBYTES = SodiumLibrary.crypto_secretbox_keybytes();
        private readonly long crypto_secretbox_NONCEBYTES = SodiumLibrary.crypto_secretbox_noncebytes();
        /// <summary>
        /// Bytes the secret box adds to a message; CreateSecretBox adds this to size its output and
        /// OpenSecretBox subtracts it.
        /// </summary>
        private readonly long crypto_secretbox_MACBYTES = SodiumLibrary.crypto_secretbox_macbytes();

        /// <summary>
        /// Inclusive output and password length bounds for Pwhash; the salt must match the salt
        /// size exactly.
        /// </summary>
        private readonly long crypto_pwhash_BYTES_MIN = SodiumLibrary.crypto_pwhash_bytes_min();
        private readonly long crypto_pwhash_BYTES_MAX = SodiumLibrary.crypto_pwhash_bytes_max();
        private readonly long crypto_pwhash_PASSWD_MIN = SodiumLibrary.crypto_pwhash_passwd_min();
        private readonly long crypto_pwhash_PASSWD_MAX = SodiumLibrary.crypto_pwhash_passwd_max();
        private readonly long crypto_pwhash_SALTBYTES = SodiumLibrary.crypto_pwhash_saltbytes();

        /// <summary>
        /// Inclusive output length bounds checked by GenericHash.
        /// </summary>
        private readonly long crypto_generichash_BYTES_MIN = SodiumLibrary.crypto_generichash_bytes_min();
        private readonly long crypto_generichash_BYTES_MAX = SodiumLibrary.crypto_generichash_bytes_max();

        /// <summary>
        /// KDF output bounds and the exact context and master key sizes checked by DeriveSubkey;
        /// the two scalarmult sizes below are the ones DerivePublicKey checks against.
        /// </summary>
        private readonly long crypto_kdf_BYTES_MIN = SodiumLibrary.crypto_kdf_bytes_min();
        private readonly long crypto_kdf_BYTES_MAX = SodiumLibrary.crypto_kdf_bytes_max();
        private readonly long crypto_kdf_CONTEXTBYTES = SodiumLibrary.crypto_kdf_contextbytes();
        private readonly long crypto_kdf_KEYBYTES = SodiumLibrary.crypto_kdf_keybytes();
        private readonly long crypto_scalarmult_BYTES = SodiumLibrary.crypto_scalarmult_bytes();
        private readonly long crypto_scalarmult_SCALARBYTES = SodiumLibrary.crypto_scalarmult_scalarbytes();

        /// <summary>
        /// Box key sizes used by GenerateKeyPair and the sealed-box checks; SEALBYTES is the
        /// overhead a sealed box adds to its message.
        /// </summary>
        private readonly long crypto_box_PUBLICKEYBYTES = SodiumLibrary.crypto_box_publickeybytes();
        private readonly long crypto_box_SECRETKEYBYTES = SodiumLibrary.crypto_box_secretkeybytes();
        private readonly long crypto_box_SEALBYTES = SodiumLibrary.crypto_box_sealbytes();

        /// <summary>
        /// MAC length produced by SignSecretKeyAuth and required by VerifySecretKeyAuth, and the
        /// key size both methods require.
        /// </summary>
        private readonly long crypto_auth_BYTES = SodiumLibrary.crypto_auth_bytes();
        private readonly long crypto_auth_KEYBYTES = SodiumLibrary.crypto_auth_keybytes();

        /// <summary>
        /// Both buffers are sized from the library's box constants and filled in place by the
        /// native call. The secret key must also pass KeyPair's multiple-of-16 length check, or the
        /// KeyPair constructor throws.
        /// </summary>
        public KeyPair GenerateKeyPair()
        {
            var publicKey = new byte[crypto_box_PUBLICKEYBYTES];
            var privateKey = new byte[crypto_box_SECRETKEYBYTES];

            var ret = SodiumLibrary.crypto_box_keypair(publicKey, privateKey);

            if (ret == 0)
            {
                return new KeyPair(publicKey, privateKey);
            }

            throw new CryptographicException(string.Format("Failed to generate key pair, error code {0}", ret));
        }

        /// <summary>
        /// Fills a new array of count bytes from libsodium's random generator; a count of zero
        /// gives an empty array.
        /// </summary>
        public byte[] GetRandomBytes(long count)
        {
            var random = new byte[count];
            SodiumLibrary.randombytes_buf(random, count);

            return random;
        }

        public long SecretBoxKeyBytes()
        {
            return crypto_secretbox_KEYBYTES;
        }

        public long SecretBoxNonceBytes()
        {
            return crypto_secretbox_NONCEBYTES;
        }

        /// <summary>
        /// Encrypts and authenticates message under key and nonce. The output is message.Length
        /// plus the MAC size, e.g. 100 bytes in gives 116 out when the MAC is 16 bytes. Key and
        /// nonce lengths are checked before any native call. The nonce comes from the caller and
        /// must not be reused with the same key.
        /// </summary>
        public byte[] CreateSecretBox(byte[] message, byte[] nonce, byte[] key)
        {
            if (key.Length != crypto_secretbox_KEYBYTES)
            {
                throw new CryptographicException(string.Format("Key must be {0} bytes in length, {1} bytes given", crypto_secretbox_KEYBYTES, key.Length));
            }

            if (nonce.Length != crypto_secretbox_NONCEBYTES)
            {
                throw new CryptographicException(string.Format("Nonce must be {0} bytes in length, {1} bytes given", crypto_secretbox_NONCEBYTES, nonce.Length));
            }

            var cipherText = new byte[message.Length + crypto_secretbox_MACBYTES];

            var ret = SodiumLibrary.crypto_secretbox_easy(cipherText, message, message.Length, nonce, key);

            if (ret == 0)
            {
                return cipherText;
            }

            throw new CryptographicException(string.Format("Failed to create SecretBox, error code {0}", ret));
        }

        /// <summary>
        /// Reverses CreateSecretBox, so the output is cipher.Length minus the MAC size. A nonzero
        /// native return, which libsodium gives when the MAC does not verify because of a wrong
        /// key, a wrong nonce or altered bytes, becomes a CryptographicException, and the message
        /// buffer is then never returned.
        /// </summary>
        public byte[] OpenSecretBox(byte[] cipher, byte[] nonce, byte[] key)
        {
            if (key.Length != crypto_secretbox_KEYBYTES)
            {
                throw new CryptographicException(string.Format("Key must be {0} bytes in length, {1} bytes given", crypto_secretbox_KEYBYTES, key.Length));
            }

            if (nonce.Length != crypto_secretbox_NONCEBYTES)
            {
                throw new CryptographicException(string.Format("Nonce must be {0} bytes in length, {1} bytes given", crypto_secretbox_NONCEBYTES, nonce.Length));
            }

            var message = new byte[cipher.Length - crypto_secretbox_MACBYTES];

            var ret = SodiumLibrary.crypto_secretbox_open_easy(message, cipher, cipher.Length, nonce, key);

            if (ret == 0)
            {
                return message;
            }

            throw new CryptographicException(string.Format("Failed to open SecretBox, error code {0}", ret));
        }

        public long GetPwhashSaltBytes()
        {
            return crypto_pwhash_SALTBYTES;
        }

        /// <summary>
        /// Derives outputLength bytes from password and salt with libsodium's password hash; the
        /// same inputs give the same bytes. Output and password lengths must lie within the
        /// inclusive library bounds, and the salt must be exactly the salt size. opsLimit and
        /// memLimit are not checked here. Values the library rejects, or a failed allocation, come
        /// back as a nonzero return and a CryptographicException.
        /// </summary>
        public byte[] Pwhash(long outputLength, byte[] password, byte[] salt, int opsLimit, int memLimit)
        {
            if (outputLength < crypto_pwhash_BYTES_MIN)
            {
                throw new CryptographicException(string.Format("Output must be at least {0} bytes in length, {1} bytes given", crypto_pwhash_BYTES_MIN, outputLength));
            }

            if (outputLength > crypto_pwhash_BYTES_MAX)
            {
                throw new CryptographicException(string.Format("Output must be at most {0} bytes in length, {1} bytes given", crypto_pwhash_BYTES_MAX, outputLength));
            }

            if (password.Length < crypto_pwhash_PASSWD_MIN)
            {
                throw new CryptographicException(string.Format("Password must be at least {0} bytes in length, {1} bytes given", crypto_pwhash_PASSWD_MIN, password.Length));
            }

            if (password.Length > crypto_pwhash_PASSWD_MAX)
            {
                throw new CryptographicException(string.Format("Password must be at most {0} bytes in length, {1} bytes given", crypto_pwhash_PASSWD_MAX, password.Length));
            }

            if (salt.Length != crypto_pwhash_SALTBYTES)
            {
                throw new CryptographicException(string.Format("Salt must be {0} bytes in length, {1} bytes given", crypto_pwhash_SALTBYTES, salt.Length));
            }

            var subKey = new byte[outputLength];

            // The final argument fixes the algorithm selector at 1 instead of letting the caller
            // choose it; the int limits are widened to the native long parameters.
            var ret = SodiumLibrary.crypto_pwhash(subKey, outputLength, password, password.Length, salt, opsLimit, memLimit, 1);

            if (ret == 0)
            {
                return subKey;
            }

            throw new CryptographicException(string.Format("Failed to generate pwhash, error code {0}", ret));
        }

        /// <summary>
        /// Computes an unkeyed hash of message into outputLength bytes, with the length inclusive
        /// within the library bounds. A null key with zero length is passed, so no key is mixed in.
        /// </summary>
        public byte[] GenericHash(long outputLength, byte[] message)
        {
            if (outputLength < crypto_generichash_BYTES_MIN)
            {
                throw new CryptographicException(string.Format("Output must be at least {0} bytes in length, {1} bytes given", crypto_generichash_BYTES_MIN, outputLength));
            }

            if (outputLength > crypto_generichash_BYTES_MAX)
            {
                throw new CryptographicException(string.Format("Output must be at most {0} bytes in length, {1} bytes given", crypto_generichash_BYTES_MAX, outputLength));
            }

            var hash = new byte[outputLength];

            var ret = SodiumLibrary.crypto_generichash(hash, outputLength, message, message.Length, null, 0);

            if (ret == 0)
            {
                return hash;
            }

            throw new CryptographicException(string.Format("Failed to generate generic hash, error code {0}", ret));
        }

        public long KdfKeyBytes()
        {
            return crypto_kdf_KEYBYTES;
        }

        /// <summary>
        /// Derives subkey number subkeyId from a master key and a context of exactly the context
        /// size. The same key, context and id always give the same subkey, and different ids give
        /// unrelated ones. The output length must lie within the inclusive KDF bounds.
        /// </summary>
        public byte[] DeriveSubkey(long outputLength, int subkeyId, byte[] context, byte[] key)
        {
            if (outputLength < crypto_kdf_BYTES_MIN)
            {
                throw new CryptographicException(string.Format("Subkey must be at least {0} bytes in length, {1} bytes given", crypto_kdf_BYTES_MIN, outputLength));
            }

            if (outputLength > crypto_kdf_BYTES_MAX)
            {
                throw new CryptographicException(string.Format("Subkey must be at most {0} bytes in length, {1} bytes given", crypto_kdf_BYTES_MAX, outputLength));
            }

            if (context.Length != crypto_kdf_CONTEXTBYTES)
            {
                throw new CryptographicException(string.Format("Context must be {0} bytes in length, {1} bytes given", crypto_kdf_CONTEXTBYTES, context.Length));
            }

            if (key.Length != crypto_kdf_KEYBYTES)
            {
                throw new CryptographicException(string.Format("Key must be {0} bytes in length, {1} bytes given", crypto_kdf_KEYBYTES, key.Length));
            }

            var subKey = new byte[outputLength];

            var ret = SodiumLibrary.crypto_kdf_derive_from_key(subKey, outputLength, subkeyId, context, key);

            if (ret == 0)
            {
                return subKey;
            }

            throw new CryptographicException(string.Format("Failed to derive subkey, error code {0}", ret));
        }

        /// <summary>
        /// Computes the public key for a private scalar by multiplying the curve base point. The
        /// sizes are checked against the scalarmult constants rather than the box constants.
        /// </summary>
        public byte[] DerivePublicKey(byte[] privateKey)
        {
            if (privateKey.Length != crypto_scalarmult_SCALARBYTES)
            {
                throw new CryptographicException(string.Format("Private key must be {0} bytes in length, {1} bytes given", crypto_scalarmult_SCALARBYTES, privateKey.Length));
            }

            var publicKey = new byte[crypto_scalarmult_BYTES];

            var ret = SodiumLibrary.crypto_scalarmult_base(publicKey, privateKey);

            if (ret == 0)
            {
                return publicKey;
            }

            throw new CryptographicException(string.Format("Failed to derive public key, error code {0}", ret));
        }

        /// <summary>
        /// Encrypts for the holder of recipientPublicKey without using any sender key. The output
        /// is message.Length plus the seal overhead.
        /// </summary>
        public byte[] CreateSealedPublicKeyBox(byte[] message, byte[] recipientPublicKey)
        {
            if (recipientPublicKey.Length != crypto_box_PUBLICKEYBYTES)
            {
                throw new CryptographicException(string.Format("Recipient public key must be {0} bytes in length, {1} bytes given", crypto_box_PUBLICKEYBYTES, recipientPublicKey.Length));
            }

            var cipherText = new byte[message.Length + crypto_box_SEALBYTES];

            var ret = SodiumLibrary.crypto_box_seal(cipherText, message, message.Length, recipientPublicKey);

            if (ret == 0)
            {
                return cipherText;
            }

            throw new CryptographicException(string.Format("Failed to create SealedPublicKeyBox, error code {0}", ret));
        }

        /// <summary>
        /// Needs both recipient keys. The output is cipherText.Length minus the seal overhead, and
        /// a box that does not verify under these keys throws.
        /// </summary>
        public byte[] OpenSealedPublicKeyBox(byte[] cipherText, byte[] recipientSecretKey, byte[] recipientPublicKey)
        {
            if (recipientPublicKey.Length != crypto_box_PUBLICKEYBYTES)
            {
                throw new CryptographicException(string.Format("Recipient public key must be {0} bytes in length, {1} bytes given", crypto_box_PUBLICKEYBYTES, recipientPublicKey.Length));
            }

            if (recipientSecretKey.Length != crypto_box_SECRETKEYBYTES)
            {
                throw new CryptographicException(string.Format("Recipient secret key must be {0} bytes in length, {1} bytes given", crypto_box_SECRETKEYBYTES, recipientSecretKey.Length));
            }

            var message = new byte[cipherText.Length - crypto_box_SEALBYTES];

            var ret = SodiumLibrary.crypto_box_seal_open(message, cipherText, cipherText.Length, recipientPublicKey, recipientSecretKey);

            if (ret == 0)
            {
                return message;
            }

            throw new CryptographicException(string.Format("Failed to open SealedPublicKeyBox, error code {0}", ret));
        }

        public long AuthKeyBytes() {
            return crypto_auth_KEYBYTES;
        }

        /// <summary>
        /// Computes a MAC of message under a secret key. The output is always the auth byte count,
        /// whatever the message length, and the same key is needed to verify it.
        /// </summary>
        public byte[] SignSecretKeyAuth(byte[] message, byte[] key)
        {
            if (key.Length != crypto_auth_KEYBYTES)
            {
                throw new CryptographicException(string.Format("Key must be {0} bytes in length, {1} bytes given", crypto_auth_KEYBYTES, key.Length));
            }

            var signature = new byte[crypto_auth_BYTES];

            var ret = SodiumLibrary.crypto_auth(signature, message, message.Length, key);

            if (ret == 0)
            {
                return signature;
            }

            throw new CryptographicException(string.Format("Failed to generate signature, error code {0}", ret));
        }

        /// <summary>
        /// Unlike the other methods, a MAC that does not match returns false instead of throwing.
        /// Wrong key or signature lengths still throw before the native call.
        /// </summary>
        public bool VerifySecretKeyAuth(byte[] message, byte[] signature, byte[] key)
        {
            if (key.Length != crypto_auth_KEYBYTES)
            {
                throw new CryptographicException(string.Format("Key must be {0} bytes in length, {1} bytes given", crypto_auth_KEYBYTES, key.Length));
            }

            if (signature.Length != crypto_auth_BYTES)
            {
                throw new CryptographicException(string.Format("Signature must be {0} bytes in length, {1} bytes given", crypto_auth_BYTES, signature.Length));
            }

            var ret = SodiumLibrary.crypto_auth_verify(signature, message, message.Length, key);

            return ret == 0;
        }
    }
}
