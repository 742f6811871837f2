/*
 * Decodes a fixed Base64 message by XORing its bytes with a key the user types, repeated
 * cyclically, and prints the result as UTF-8 text; Enc is the matching inverse and Main never
 * calls it.
 */
using System;
using System.Linq;
using System.Text;

namespace ByeByte
{
    class Program
    {
        static string Enc(string plaintext, string pad)
        {
            var bytes = Encoding.UTF8.GetBytes(plaintext);
            var key = Encoding.UTF8.GetBytes(pad);
            // Byte i uses key byte i mod key length, so an empty pad throws DivideByZeroException.
            var enc = bytes.Select((b, i) => (byte)(b ^ key[i % key.Length])).ToArray();
            return Convert.ToBase64String(enc);
        }
        static string Dec(string enctext, string pad)
        {
            var bytes = Convert.FromBase64String(enctext);
            var key = Encoding.UTF8.GetBytes(pad);
            var plain = bytes.Select((b, i) => (byte)(b ^ key[i % key.Length])).ToArray();
            // A wrong key yields invalid UTF-8 sequences, which GetString replaces with U+FFFD
            // instead of throwing.
            return Encoding.UTF8.GetString(plain);
        }

        static void Main(string[] args)
        {
            Console.WriteLine("Hello!");
            string msg = "PD1VICE4WRgpOVU1KjRGGC45VSkFKFsyBSVcLjQ6SQ==";
            Console.WriteLine("Send me 4 characters and I can decrypt something for you...");
            Console.WriteLine(Dec(msg,Console.ReadLine()));
            Console.WriteLine("Bye-byte!");
            Console.ReadKey();
        }
    }
}
