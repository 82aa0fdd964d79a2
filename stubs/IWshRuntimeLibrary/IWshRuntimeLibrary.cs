// Stands in for the Windows Script Host object model (COM interop IWshRuntimeLibrary, wshom.ocx),
// which only Windows has: the shell object and its shortcuts. Save writes the shortcut's fields as
// text lines to its file instead of a Windows .lnk.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string FullName { get { return fullName; } }
        public string TargetPath { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            File.WriteAllLines(fullName, new string[] { "TargetPath=" + TargetPath, "Description=" + Description, "IconLocation=" + IconLocation });
        }
    }
}
