/*
 * Fixed AEAD sizes in bytes: 32-byte key, 12-byte nonce, 16-byte tag.
 */
namespace Velravex.Noise
{
    static class Aead
    {
        public const int KeySize = 32;
        public const int NonceSize = 12;
        public const int TagSize = 16;
    }
}
