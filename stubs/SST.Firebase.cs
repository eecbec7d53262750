// Stand-in for Firebase Cloud Messaging, reached through the maker's SST.Firebase, which can't be reached here:
// it keeps each multicast it is handed and prints one line for it; it delivers nothing.
using System;
using System.Collections.Generic;

namespace SST.Firebase
{
    public record Multicast(List<string> Tokens, string Title, string Text);

    public static class FirebaseMessaging
    {
        public static List<Multicast> Sent { get; } = new List<Multicast>();

        public static void SendMulticast(List<string> tokens, string title, string text)
        {
            Sent.Add(new Multicast(tokens, title, text));
            Console.WriteLine($"FCM multicast to {tokens.Count} device(s): {title}: {text}");
        }
    }
}
