using FppLogManager;
using System;
using System.Collections.Generic;
using System.IO;

namespace CalreRex
{
    /// <summary>
    /// Keeps the lot files written in the temp folder for the CAMplus preview while the window is
    /// open; Free deletes them when it closes.
    /// </summary>
    public static class NcListManager
    {
        private static readonly List<string> _files = new List<string>();

        public static void Add(string file)
        {
            if (!_files.Contains(file))
                _files.Add(file);
        }

        public static void Free()
        {
            foreach (string file in _files)
            {
                try
                {
                    if (File.Exists(file))
                        File.Delete(file);
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogException("NcListManager.Free - " + file + " - " + ex.Message);
                }
            }
            _files.Clear();
        }
    }
}
