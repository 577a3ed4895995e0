using System;
using System.Buffers.Binary;
using System.Security.Cryptography;
using Velravex.Encryption.Libsodium;

namespace Velravex.Noise
{
    public enum Token
    {
        E,
        S,
        EE,
        SE,
        ES,
        SS,
        PSK,
    }

    /// <summary>
    /// Flags combine. For example, Fallback | Psk2 has the value 9, and each Psk flag sets where a
    /// PSK token is placed.
    /// </summary>
    [Flags]
    public enum PatternModifiers
    {
        None = 0,
        Fallback = 1,
        Psk0 = 2,
        Psk1 = 4,
        Psk2 = 8,
        Psk3 = 16,
    }
}
