/*
 * Tests the ByeByte program by running its built DLL as a child process with piped standard
 * streams, and by calling its non-public static Enc and Dec methods through reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    const string Msg = "PD1VICE4WRgpOVU1KjRGGC45VSkFKFsyBSVcLjQ6SQ==";

    /// <summary>
    /// A type or method that cannot be found makes this throw an exception rather than fail an
    /// assertion.
    /// </summary>
    static string Call(string name, string text, string pad) =>
        (string)Type.GetType("ByeByte.Program, ByeByte")
            .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { text, pad });

    [Fact]
    public void DecryptsTheMessageWithTheTypedPad()
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ByeByte.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using var program = Process.Start(start);
        program.StandardInput.WriteLine("abcd");
        // Closing stdin gives the program end of input after the pad line.
        program.StandardInput.Close();
        // Output is read fully before WaitForExit, so a full pipe cannot stall the child.
        var lines = program.StandardOutput.ReadToEnd().Split('\n');
        program.WaitForExit();

        Assert.Equal("Hello!", lines[0]);
        Assert.Equal("Send me 4 characters and I can decrypt something for you...", lines[1]);
        // Checks the decrypted line indirectly: encrypting it again with "abcd" must give Msg.
        Assert.Equal(Msg, Call("Enc", lines[2], "abcd"));
        Assert.Equal("Bye-byte!", lines[3]);
    }

    [Fact]
    public void DecUndoesEncWithAWrappingPad()
    {
        // The text has non-ASCII characters and is longer than the pad, so the round trip covers
        // input past the pad's length.
        var text = "Grüße, 世界: more bytes than the pad";
        Assert.Equal(text, Call("Dec", Call("Enc", text, "k€y!"), "k€y!"));
    }
}
