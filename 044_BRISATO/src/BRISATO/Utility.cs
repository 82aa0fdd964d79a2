/*
 * Holds process-wide settings read by the other classes: the root folder for resource paths, which
 * defaults to the executable's startup folder, and a web-mode flag that starts true.
 */
using System.Windows.Forms;

namespace BRISATO
{
    public static class Utility
    {
        private static string _rootPath = System.Windows.Forms.Application.StartupPath;
        private static bool _isWebApplication = true;


        public static string RootPath
        {
           get{return _rootPath;}
           set { _rootPath = value; }
        }

        public static bool IsWebApplication
        {
            get { return _isWebApplication; }
            set { _isWebApplication = value; }
        }

    }
}
