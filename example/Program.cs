/*
 * Demonstrates the library in order: a Curve25519 key pair from the libsodium wrapper, a Noise XX
 * handshake between two in-process parties plus one transport message, a protobuf round trip of
 * SecretSiteInfo, and a Refit call to the profile route of the back end at the first argument's
 * URL.
 */
using System;
using System.Net.Http;
using System.Text;
using Google.Protobuf;
using Refit;
using Velravex.Encryption.Libsodium;
using Velravex.Noise;
using Velravex.Secrets;
using Velravex.WebServices.Profile;

// Usage: dotnet run --project example -- <back end URL>, for example http://127.0.0.1:5080
var sodium = new ISodium();
using var keyPair = sodium.GenerateKeyPair();
Console.WriteLine("Key pair, public key: " + Convert.ToHexString(keyPair.PublicKey));

var protocol = Protocol.Parse("Noise_XX_25519_ChaChaPoly_BLAKE2b");
using var initiator = protocol.Create(new ProtocolConfig { Initiator = true, LocalStatic = sodium.GenerateKeyPair().PrivateKey });
using var responder = protocol.Create(new ProtocolConfig { LocalStatic = keyPair.PrivateKey });
var message = new byte[1024];
var payload = new byte[1024];
Transport initiatorTransport = null;
Transport responderTransport = null;

// XX takes three messages: turns 0 and 2 are the initiator's and turn 1 the responder's, so both
// sides return their Transport after turn 2 and the loop ends; before that both stay null.
for (var turn = 0; initiatorTransport == null; turn++)
{
    var (writer, reader) = turn % 2 == 0 ? (initiator, responder) : (responder, initiator);
    var (length, _, writerTransport) = writer.WriteMessage(Array.Empty<byte>(), message);
    var (_, _, readerTransport) = reader.ReadMessage(message.AsSpan(0, length), payload);
    (initiatorTransport, responderTransport) = turn % 2 == 0 ? (writerTransport, readerTransport) : (readerTransport, writerTransport);
}

// Each transport message adds the 16-byte ChaChaPoly tag, so the 16-byte text gives sent = 32.
var sent = initiatorTransport.WriteMessage(Encoding.UTF8.GetBytes("hello over Noise"), message);
var received = responderTransport.ReadMessage(message.AsSpan(0, sent), payload);
Console.WriteLine("Noise XX transport message: " + Encoding.UTF8.GetString(payload, 0, received));

var site = new SecretSiteInfo { IsLoginMaskingEnabled = true, ProxyServer = "proxy.example:8080" };
Console.WriteLine("SecretSiteInfo parsed back: " + SecretSiteInfo.Parser.ParseFrom(site.ToByteArray()));

var profiles = RestService.For<IProfileService>(new HttpClient { BaseAddress = new Uri(args[0]) });
var profile = await profiles.GetProfileAsync();
Console.WriteLine("Profile: status " + profile.Status + ", id " + profile.Profile?.Id);
