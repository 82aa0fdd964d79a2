using System;
using System.IO;
using DorraLor.Core.FPPro;

namespace Enterprise.Tests
{
    /// <summary>
    /// Gives FPProIni.Instance an FP_PRO.INI written by the test, in a fresh folder ({DIR} in the
    /// text stands for it), and puts back what was there when disposed. FPProIni keeps the file
    /// it chose at first use: the user's configuration file if it existed, else the bare name,
    /// which the kernel32 stand-in looks up in $WINDIR.
    /// </summary>
    public sealed class FpProIniFile : IDisposable
    {
        private readonly TempDir _dir = new TempDir();
        private readonly string _file;
        private readonly string _saved;
        private readonly bool _bare;
        private readonly string _oldWindir;

        public string Dir => _dir.Path;

        public FpProIniFile(string text)
        {
            string name = FPProIni.Instance.Name;
            _bare = !Path.IsPathRooted(name);
            if (_bare)
            {
                _oldWindir = Environment.GetEnvironmentVariable("WINDIR");
                Environment.SetEnvironmentVariable("WINDIR", _dir.Path);
                _file = Path.Combine(_dir.Path, name);
            }
            else
            {
                _file = name;
                _saved = File.Exists(name) ? File.ReadAllText(name) : null;
            }
            File.WriteAllText(_file, text.Replace("{DIR}", _dir.Path));
        }

        public string Text => File.ReadAllText(_file);

        public void Dispose()
        {
            if (_bare)
                Environment.SetEnvironmentVariable("WINDIR", _oldWindir);
            else if (_saved != null)
                File.WriteAllText(_file, _saved);
            _dir.Dispose();
        }
    }
}
