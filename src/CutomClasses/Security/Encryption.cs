/*
 * Decrypt is where the stored database location would be decoded. It decodes nothing: the
 * settings hold plain values, so it refuses, and its callers fall back to the value as written.
 */
using System;

namespace SolteRia.CutomClasses.Security
{
    public static class Encryption
    {
        public static string Decrypt(string cipherText)
        {
            throw new NotSupportedException("Settings are stored as plain text.");
        }
    }
}
