/*
 * Gives each test its own empty folder under the system temp directory, writes named text files
 * into it, and deletes the folder with everything in it on dispose.
 */
using System;
using System.IO;

namespace Enterprise.Tests
{
    /// <summary>Makes a fresh folder for one test and removes it afterwards.</summary>
    public sealed class TempDir : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ent_" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name, string text)
        {
            string p = System.IO.Path.Combine(Path, name);
            // An existing file with the same name is overwritten.
            System.IO.File.WriteAllText(p, text);
            return p;
        }

        public void Dispose()
        {
            // Any deletion error is swallowed, so Dispose never throws.
            try { Directory.Delete(Path, true); } catch { }
        }
    }
}
