using System;
using System.IO;
using System.Text;

namespace renvavan.teltador.services.dbtools
{
    /// <summary>
    /// Replaces every occurrence of a text in a file and saves the result to another file.
    /// </summary>
    public class Replace
    {
        private string find;
        private string replaceWith;
        private string inFile;
        private string outFile;

        public Replace(string find, string replaceWith, string inFile, string outFile)
        {
            this.find = find;
            this.replaceWith = replaceWith;
            this.inFile = inFile;
            this.outFile = outFile;
        }

        public void save()
        {
            Encoding enc = new UTF8Encoding(false);
            string text = File.ReadAllText(inFile, enc);
            File.WriteAllText(outFile, text.Replace(find, replaceWith), enc);
        }
    }
}
