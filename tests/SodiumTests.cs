/*
 * Checks the ISodium wrapper over libsodium: key pairs, random bytes, secret and sealed boxes,
 * password hashing, generic hashing, subkey derivation and secret-key authentication. Tests take
 * their input sizes from the wrapper's own size getters. Most tests check a round trip or a
 * repeatable output, then change one input and expect a CryptographicException or a false result.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Velravex.Encryption.Libsodium;
using Xunit;

namespace Velravex.Tests
{
    public class SodiumTests
    {
        private readonly ISodium sodium = new ISodium();

        [Fact]
        public void GeneratedKeyPairHasMatchingPublicKey()
        {
            using var keyPair = sodium.GenerateKeyPair();

            // Deriving from the private key must give back the stored public key.
            Assert.Equal(keyPair.PublicKey, sodium.DerivePublicKey(keyPair.PrivateKey));
        }

        [Fact]
        public void RandomBytesDiffer()
        {
            var first = sodium.GetRandomBytes(32);

            Assert.Equal(32, first.Length);
            // Two 32-byte draws that match would mean the bytes are not random, since a chance
            // match is negligible.
            Assert.NotEqual(first, sodium.GetRandomBytes(32));
        }

        [Fact]
        public void SecretBoxOpensOnlyUnchanged()
        {
            var key = sodium.GetRandomBytes(sodium.SecretBoxKeyBytes());
            var nonce = sodium.GetRandomBytes(sodium.SecretBoxNonceBytes());
            var box = sodium.CreateSecretBox(Encoding.UTF8.GetBytes("secret"), nonce, key);

            Assert.Equal("secret", Encoding.UTF8.GetString(sodium.OpenSecretBox(box, nonce, key)));

            // A one-bit change makes opening fail. The next line expects a 16-byte key, shorter
            // than SecretBoxKeyBytes, to be refused.
            box[0] ^= 1;
            Assert.Throws<CryptographicException>(() => sodium.OpenSecretBox(box, nonce, key));
            Assert.Throws<CryptographicException>(() => sodium.CreateSecretBox(box, nonce, new byte[16]));
        }

        [Fact]
        public void PwhashIsRepeatable()
        {
            var salt = sodium.GetRandomBytes(sodium.GetPwhashSaltBytes());
            var password = Encoding.UTF8.GetBytes("password");

            // The same password, salt, ops limit 3 and memory limit 8192 must give the same 32
            // bytes. A 4-byte salt is refused because it does not match GetPwhashSaltBytes.
            Assert.Equal(sodium.Pwhash(32, password, salt, 3, 8192), sodium.Pwhash(32, password, salt, 3, 8192));
            Assert.Throws<CryptographicException>(() => sodium.Pwhash(32, password, new byte[4], 3, 8192));
        }

        [Fact]
        public void GenericHashGivesKnownDigest()
        {
            // BLAKE2b-512 of "abc", from RFC 7693.
            Assert.Equal(
                "ba80a53f981c4d0d6a2797b69f12f6e94c212f14685ac4b74b12bb6fdbffa2d17d87c5392aab792dc252d5de4533cc9518d38aa8dbf1925ab92386edd4009923",
                Convert.ToHexStringLower(sodium.GenericHash(64, Encoding.ASCII.GetBytes("abc"))));
        }

        [Fact]
        public void DeriveSubkeyDependsOnId()
        {
            var key = sodium.GetRandomBytes(sodium.KdfKeyBytes());
            var context = Encoding.ASCII.GetBytes("Velravex");

            // The context must be the library's fixed length: "Velravex" is 8 ASCII bytes and the
            // 3-byte context is refused. Ids 1 and 2 must give different subkeys.
            Assert.Equal(sodium.DeriveSubkey(32, 1, context, key), sodium.DeriveSubkey(32, 1, context, key));
            Assert.NotEqual(sodium.DeriveSubkey(32, 1, context, key), sodium.DeriveSubkey(32, 2, context, key));
            Assert.Throws<CryptographicException>(() => sodium.DeriveSubkey(32, 1, new byte[3], key));
        }

        [Fact]
        public void SealedBoxOpensOnlyForRecipient()
        {
            using var recipient = sodium.GenerateKeyPair();
            using var other = sodium.GenerateKeyPair();
            var box = sodium.CreateSealedPublicKeyBox(Encoding.UTF8.GetBytes("sealed"), recipient.PublicKey);

            Assert.Equal("sealed", Encoding.UTF8.GetString(sodium.OpenSealedPublicKeyBox(box, recipient.PrivateKey, recipient.PublicKey)));
            // A sealed box opens only with the recipient's keys, so another pair throws.
            Assert.Throws<CryptographicException>(() => sodium.OpenSealedPublicKeyBox(box, other.PrivateKey, other.PublicKey));
        }

        [Fact]
        public void SecretKeyAuthVerifiesOnlyTheSignedMessage()
        {
            var key = sodium.GetRandomBytes(sodium.AuthKeyBytes());
            var signature = sodium.SignSecretKeyAuth(Encoding.UTF8.GetBytes("message"), key);

            Assert.True(sodium.VerifySecretKeyAuth(Encoding.UTF8.GetBytes("message"), signature, key));
            // Changing the case of one character makes verification fail.
            Assert.False(sodium.VerifySecretKeyAuth(Encoding.UTF8.GetBytes("messagE"), signature, key));
        }
    }
}
