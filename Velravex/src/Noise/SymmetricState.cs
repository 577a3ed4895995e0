/*
 * Keeps the chaining key ck and the handshake hash h that a handshake updates token by token.
 * MixHash folds data into h, while MixKey and MixKeyAndHash use HKDF over ck to produce a new
 * handshake cipher key. EncryptAndHash and DecryptAndHash use h as associated data and then absorb
 * the ciphertext into it. Split finishes the handshake by deriving the two transport CipherStates
 * from ck. HMAC is built by hand on the one shared Hash instance, so each hashing step ends with
 * GetHashAndReset before the next one begins.
 */
using System;
using System.Text;

namespace Velravex.Noise
{
    /// <summary>
    /// The chaining key ck and handshake hash h of the specification's SymmetricState, with HMAC
    /// and HKDF over the protocol's hash.
    /// </summary>
    internal sealed class SymmetricState : IDisposable
    {
        private readonly Cipher cipher;
        private readonly Hash hash;
        private readonly CipherState cipherState;
        private readonly byte[] ck;
        private readonly byte[] h;

        /// <summary>
        /// A protocol name up to HASHLEN bytes is padded with zeros to become h; a longer one is
        /// hashed.
        /// </summary>
        public SymmetricState(Cipher cipher, Hash hash, string protocolName)
        {
            this.cipher = cipher;
            this.hash = hash;
            cipherState = new CipherState(cipher);
            ck = new byte[hash.HashLen];
            h = new byte[hash.HashLen];

            var name = Encoding.ASCII.GetBytes(protocolName);

            if (name.Length <= h.Length)
            {
                // Example: with a 32-byte hash, a 30-byte name fills the first 30 bytes of h, and
                // the last two stay zero from the allocation.
                name.CopyTo(h, 0);
            }
            else
            {
                hash.AppendData(name);
                hash.GetHashAndReset(h);
            }

            // ck starts as a copy of h.
            h.CopyTo(ck, 0);
        }

        public bool HasKey
        {
            get { return cipherState.HasKey; }
        }

        public byte[] HandshakeHash
        {
            get { return (byte[])h.Clone(); }
        }

        public void MixKey(ReadOnlySpan<byte> inputKeyMaterial)
        {
            Span<byte> key = stackalloc byte[hash.HashLen];
            // ck is passed as output1, so the chaining key is replaced in place. The empty third
            // output stops HKDF after two outputs.
            Hkdf(inputKeyMaterial, ck, key, Span<byte>.Empty);
            // Only the first Aead.KeySize bytes become the key, and the stack copy is wiped
            // afterwards.
            cipherState.InitializeKey(key.Slice(0, Aead.KeySize));
            key.Clear();
        }

        public void MixHash(ReadOnlySpan<byte> data)
        {
            hash.AppendData(h);
            hash.AppendData(data);
            hash.GetHashAndReset(h);
        }

        public void MixKeyAndHash(ReadOnlySpan<byte> inputKeyMaterial)
        {
            Span<byte> tempHash = stackalloc byte[hash.HashLen];
            Span<byte> key = stackalloc byte[hash.HashLen];
            // The three outputs are, in order, the new ck, a value mixed into h, and the new
            // cipher key.
            Hkdf(inputKeyMaterial, ck, tempHash, key);
            MixHash(tempHash);
            cipherState.InitializeKey(key.Slice(0, Aead.KeySize));
            key.Clear();
        }

        public int EncryptAndHash(ReadOnlySpan<byte> plaintext, Span<byte> ciphertext)
        {
            var written = cipherState.EncryptWithAd(h, plaintext, ciphertext);
            // Only the bytes actually written are hashed. Without a key that is the plaintext
            // length, and with a key it includes the tag.
            MixHash(ciphertext.Slice(0, written));

            return written;
        }

        public int DecryptAndHash(ReadOnlySpan<byte> ciphertext, Span<byte> plaintext)
        {
            var written = cipherState.DecryptWithAd(h, ciphertext, plaintext);
            // A failed decrypt throws before this line, so h stays unchanged for a rejected
            // message.
            MixHash(ciphertext);

            return written;
        }

        /// <summary>
        /// The first CipherState carries messages from the initiator to the responder.
        /// </summary>
        public (CipherState, CipherState) Split()
        {
            Span<byte> key1 = stackalloc byte[hash.HashLen];
            Span<byte> key2 = stackalloc byte[hash.HashLen];
            // key1 and key2 take the two HKDF outputs, and ck itself is not overwritten here.
            Hkdf(Span<byte>.Empty, key1, key2, Span<byte>.Empty);

            var c1 = new CipherState(cipher);
            var c2 = new CipherState(cipher);
            c1.InitializeKey(key1.Slice(0, Aead.KeySize));
            c2.InitializeKey(key2.Slice(0, Aead.KeySize));
            key1.Clear();
            key2.Clear();

            return (c1, c2);
        }

        public void Dispose()
        {
            cipherState.Dispose();
            hash.Dispose();
            // ck is wiped, and the hash and handshake cipher key are released.
            Array.Clear(ck);
        }

        /// <summary>
        /// HKDF with ck as the chaining key. output1 is written last, so it may be ck itself; an
        /// empty output3 asks for two outputs only.
        /// </summary>
        private void Hkdf(ReadOnlySpan<byte> inputKeyMaterial, Span<byte> output1, Span<byte> output2, Span<byte> output3)
        {
            Span<byte> tempKey = stackalloc byte[hash.HashLen];
            Span<byte> first = stackalloc byte[hash.HashLen];
            // tempKey = HMAC(ck, ikm), then first = HMAC(tempKey, 0x01), then output2 =
            // HMAC(tempKey, first || 0x02).
            Hmac(ck, inputKeyMaterial, ReadOnlySpan<byte>.Empty, tempKey);
            Hmac(tempKey, ReadOnlySpan<byte>.Empty, stackalloc byte[] { 1 }, first);
            Hmac(tempKey, first, stackalloc byte[] { 2 }, output2);

            if (!output3.IsEmpty)
            {
                // output3 chains on output2 with the counter byte 3.
                Hmac(tempKey, output2, stackalloc byte[] { 3 }, output3);
            }

            // first is copied last so that output1 can be ck, which the first HMAC has already
            // read.
            first.CopyTo(output1);
            first.Clear();
            tempKey.Clear();
        }

        /// <summary>
        /// HMAC of data1 followed by data2. Keys here are HASHLEN bytes, never longer than a block.
        /// </summary>
        private void Hmac(ReadOnlySpan<byte> key, ReadOnlySpan<byte> data1, ReadOnlySpan<byte> data2, Span<byte> output)
        {
            Span<byte> pad = stackalloc byte[hash.BlockLen];
            Span<byte> inner = stackalloc byte[hash.HashLen];

            // Pad XORs the key into a block of 0x36 for the inner hash and 0x5c for the outer
            // hash.
            Pad(key, pad, 0x36);
            hash.AppendData(pad);
            hash.AppendData(data1);
            hash.AppendData(data2);
            // inner = H(ipad || data1 || data2), and output = H(opad || inner).
            hash.GetHashAndReset(inner);

            Pad(key, pad, 0x5c);
            hash.AppendData(pad);
            hash.AppendData(inner);
            hash.GetHashAndReset(output);

            pad.Clear();
        }

        private static void Pad(ReadOnlySpan<byte> key, Span<byte> pad, byte value)
        {
            pad.Fill(value);

            // Bytes past key.Length keep the bare pad value, which acts as zero-padding of the key
            // to the block length.
            for (var i = 0; i < key.Length; i++)
            {
                pad[i] ^= key[i];
            }
        }
    }
}
