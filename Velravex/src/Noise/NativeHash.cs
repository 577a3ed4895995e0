/*
 * Runs a streaming SHA-256, SHA-512 or BLAKE2b hash through libsodium on a native state block: the
 * constructor allocates and initializes it, AppendData feeds bytes, and GetHashAndReset writes the
 * digest and initializes again so the object can hash the next input. Any name other than SHA256
 * or SHA512 selects BLAKE2b.
 */
using System;
using System.Runtime.InteropServices;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    /// <summary>
    /// SHA256, SHA512 or BLAKE2b (64-byte output) on libsodium's init, update and final calls. The
    /// native state lives outside the managed heap and is freed on Dispose.
    /// </summary>
    internal sealed unsafe class NativeHash : Hash
    {
        /// <summary>
        /// Room for any of the three native states; crypto_generichash_blake2b_state, the largest,
        /// takes 384 bytes aligned to 64.
        /// </summary>
        private const int StateSize = 384;
        /// <summary>
        /// Aligned allocation meets the 64-byte alignment the BLAKE2b state needs.
        /// </summary>
        private const int StateAlignment = 64;

        private readonly string name;
        private nint state;

        public NativeHash(string name)
        {
            this.name = name;
            state = (nint)NativeMemory.AlignedAlloc(StateSize, StateAlignment);
            Init();
        }

        public int HashLen
        {
            // Only SHA256 gives 32 bytes; SHA512 and BLAKE2b give 64.
            get { return name == "SHA256" ? 32 : 64; }
        }

        public int BlockLen
        {
            // Block sizes of the functions: 64 bytes for SHA-256, 128 for SHA-512 and BLAKE2b.
            get { return name == "SHA256" ? 64 : 128; }
        }

        public void AppendData(ReadOnlySpan<byte> data)
        {
            ref var input = ref MemoryMarshal.GetReference(data);

            switch (name)
            {
                case "SHA256":
                    SodiumLibrary.crypto_hash_sha256_update(state, ref input, (ulong)data.Length);
                    break;
                case "SHA512":
                    SodiumLibrary.crypto_hash_sha512_update(state, ref input, (ulong)data.Length);
                    break;
                default:
                    SodiumLibrary.crypto_generichash_blake2b_update(state, ref input, (ulong)data.Length);
                    break;
            }
        }

        public void GetHashAndReset(Span<byte> hash)
        {
            ref var output = ref MemoryMarshal.GetReference(hash);

            switch (name)
            {
                case "SHA256":
                    SodiumLibrary.crypto_hash_sha256_final(state, ref output);
                    break;
                case "SHA512":
                    SodiumLibrary.crypto_hash_sha512_final(state, ref output);
                    break;
                default:
                    // BLAKE2b's final takes the output length, which must match the one set in
                    // Init.
                    SodiumLibrary.crypto_generichash_blake2b_final(state, ref output, (nuint)HashLen);
                    break;
            }

            // Initializing again after final lets the next AppendData start a new hash.
            Init();
        }

        public void Dispose()
        {
            if (state != 0)
            {
                // The state is wiped before freeing, and setting state to 0 makes a second Dispose
                // do nothing.
                NativeMemory.Clear((void*)state, StateSize);
                NativeMemory.AlignedFree((void*)state);
                state = 0;
            }
        }

        private void Init()
        {
            switch (name)
            {
                case "SHA256":
                    SodiumLibrary.crypto_hash_sha256_init(state);
                    break;
                case "SHA512":
                    SodiumLibrary.crypto_hash_sha512_init(state);
                    break;
                default:
                    // No key (null, length 0) and a 64-byte output.
                    SodiumLibrary.crypto_generichash_blake2b_init(state, null, 0, (nuint)HashLen);
                    break;
            }
        }
    }
}
