/*
 * Holds a public and a private key. The private key is handed out only as a fresh copy and is
 * zeroed on disposal, while the public key array is kept and returned as given.
 */
using System;

namespace Velravex.Encryption.Libsodium
{
    public class KeyPair : IDisposable
    {
        private readonly byte[] privateKey;

        public KeyPair(byte[] publicKey, byte[] privateKey)
        {
            if (privateKey.Length % 16 != 0)
            {
                throw new Exception("Private Key length must be a multiple of 16 bytes.");
            }

            PublicKey = publicKey;

            this.privateKey = privateKey;
        }

        public byte[] PublicKey { get; }

        public byte[] PrivateKey
        {
            get
            {
                // Copying means callers cannot change the held key, and Dispose clears only the
                // held array, not copies already handed out.
                var key = new byte[privateKey.Length];

                Array.Copy(privateKey, key, key.Length);

                return key;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Array.Clear(privateKey, 0, privateKey.Length);
            }
        }
    }
}
