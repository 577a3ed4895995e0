using System;
using System.Collections.Generic;
using System.Linq;

namespace Velravex.Noise
{
    /// <summary>
    /// Pre-messages and message patterns of a handshake, written from the initiator's side: even
    /// messages go from the initiator to the responder, and the first letter of a DH token names
    /// the initiator's key.
    /// </summary>
    internal sealed class HandshakePattern
    {
        /// <summary>
        /// The twelve interactive fundamental patterns: initiator pre-message, responder
        /// pre-message, and the messages separated by '|'.
        /// </summary>
        private static readonly Dictionary<string, (string, string, string)> Fundamental = new Dictionary<string, (string, string, string)>
        {
            ["NN"] = ("", "", "e|e ee"),
            ["NK"] = ("", "s", "e es|e ee"),
            ["NX"] = ("", "", "e|e ee s es"),
            ["XN"] = ("", "", "e|e ee|s se"),
            ["XK"] = ("", "s", "e es|e ee|s se"),
            ["XX"] = ("", "", "e|e ee s es|s se"),
            ["KN"] = ("s", "", "e|e ee se"),
            ["KK"] = ("s", "s", "e es ss|e ee se"),
            ["KX"] = ("s", "", "e|e ee se s es"),
            ["IN"] = ("", "", "e s|e ee se"),
            ["IK"] = ("", "s", "e es s ss|e ee se"),
            ["IX"] = ("", "", "e s|e ee se s es"),
        };

        private HandshakePattern(Token[] initiatorPreMessage, Token[] responderPreMessage, List<List<Token>> messages)
        {
            InitiatorPreMessage = initiatorPreMessage;
            ResponderPreMessage = responderPreMessage;
            Messages = messages.Select(m => m.ToArray()).ToArray();
        }

        public Token[] InitiatorPreMessage { get; }

        public Token[] ResponderPreMessage { get; }

        public Token[][] Messages { get; }

        public static HandshakePattern Create(string name, PatternModifiers modifiers)
        {
            if (!Fundamental.TryGetValue(name, out var pattern))
            {
                throw new ArgumentException(string.Format("Unsupported handshake pattern {0}", name), nameof(name));
            }

            var initiatorPreMessage = Tokens(pattern.Item1);
            var responderPreMessage = Tokens(pattern.Item2);
            var messages = pattern.Item3.Split('|').Select(m => Tokens(m).ToList()).ToList();

            if (modifiers.HasFlag(PatternModifiers.Fallback))
            {
                // Alice's first message becomes a pre-message and Bob, who writes next, becomes
                // the initiator, so the roles and the DH tokens that name them swap.
                if (initiatorPreMessage.Length + responderPreMessage.Length != 0 || !messages[0].SequenceEqual(new[] { Token.E }))
                {
                    throw new ArgumentException(string.Format("The fallback modifier does not apply to {0}", name), nameof(modifiers));
                }

                responderPreMessage = new[] { Token.E };
                messages = messages.Skip(1).Select(m => m.Select(t => t == Token.ES ? Token.SE : t == Token.SE ? Token.ES : t).ToList()).ToList();
            }

            for (var i = 0; i <= 3; i++)
            {
                if (!modifiers.HasFlag((PatternModifiers)((int)PatternModifiers.Psk0 << i)))
                {
                    continue;
                }

                if (i > messages.Count)
                {
                    throw new ArgumentException(string.Format("The psk{0} modifier does not apply to {1}", i, name), nameof(modifiers));
                }

                if (i == 0)
                {
                    messages[0].Insert(0, Token.PSK);
                }
                else
                {
                    messages[i - 1].Add(Token.PSK);
                }
            }

            return new HandshakePattern(initiatorPreMessage, responderPreMessage, messages);
        }

        private static Token[] Tokens(string tokens)
        {
            return tokens.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t => Enum.Parse<Token>(t, true)).ToArray();
        }
    }
}
