/*
 * Reads a text file in a working directory into an array of lines: a rejected name gives null and
 * a missing file an empty array, so callers can tell the two apart.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ReadPrmLib
{
    class Common
    {
        public static String[] SafeReadAllLines(String filename, String workingPath)
        {
            if (filename == "" || filename == ".PRM")
            {
                return null;
            }
            // Plain concatenation, so workingPath must already end with a directory separator.
            String fileFullPath = workingPath + filename;
            if (!File.Exists(fileFullPath))                             //verifica che il file esista
            {
                return new String[0];
            }
            // FileShare.ReadWrite allows reading a file that another process holds open for
            // writing.
            using ( FileStream fs = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using ( StreamReader sr = new StreamReader(fs))
                {
                    List<String> rowSelected = new List<String>();
                    while (!sr.EndOfStream)
                    {
                        rowSelected.Add(sr.ReadLine());
                    }
                    return rowSelected.ToArray();
                }
            }            
        }
    }
}
