using System;
using System.Reflection;
using System.IO;

namespace GaldaZa.EQ2Host;

/// <summary>
/// RENLAVO-EQ2.exe launcher. Prefers a real RENLAVO-EQ2.App.dll on disk; falls back to
/// the embedded copy inside this exe when running fully standalone.
/// Delegates to GaldaZa.EQ2Launcher.Entry in the app assembly.
/// </summary>
internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        Assembly? asm = null;
        var onDisk = Path.Combine(
            Path.GetDirectoryName(Environment.ProcessPath) ?? AppContext.BaseDirectory,
            "RENLAVO-EQ2.App.dll");
        // Only the exact value "1" in DDEQ2_EMBEDDED forces the embedded copy; any other value
        // still prefers the disk DLL.
        if (File.Exists(onDisk)
            && Environment.GetEnvironmentVariable("DDEQ2_EMBEDDED") is not "1")
        {
            try
            {
                asm = Assembly.LoadFrom(onDisk);
                // A disk DLL without the Entry type counts as unusable, so the embedded copy is
                // loaded instead.
                if (asm.GetType("GaldaZa.EQ2Launcher.Entry") is null) asm = null;
            }
            catch { asm = null; }
        }
        asm ??= LoadEmbedded();

        var entry = asm.GetType("GaldaZa.EQ2Launcher.Entry")!;
        // Run is invoked as static with args as one argument; its result must be a boxed int.
        return (int)entry.GetMethod("Run")!.Invoke(null, new object?[] { args })!;
    }

    private static Assembly LoadEmbedded()
    {
        var self = typeof(Program).Assembly;
        // Load the embedded RENLAVO-EQ2.App payload when no usable DLL is on disk.
        using var res = self.GetManifestResourceStream("RENLAVO-EQ2.App.dll")!;
        using var ms = new MemoryStream();
        res.CopyTo(ms);
        return Assembly.Load(ms.ToArray());
    }
}
