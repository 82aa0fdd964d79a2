/*
 * Base for file objects, with overridable load, save and reload hooks that do nothing here.
 */
namespace FppFileManager
{
    public class FppFileObject
    {
        public string FileName
        {
            get { return _fileName; }
            // Setting the name also derives the _TMP and _BCK sibling names, so they stay in step
            // with it.
            set
            {
                FileName_tmp = value + "_TMP";
                FileName_bck = value + "_BCK";

                _fileName = value;
            }
        }
        protected string FileName_tmp;
        protected string FileName_bck;
        protected string _fileName = string.Empty;

        public virtual void LoadFile(ref int barID)
        {

        }
        public virtual void LoadFile()
        {

        }
        public virtual void SaveFile()
        {
        }

        public virtual void ReloadItems()
        {
        }
    }
}
