// Stand-in for the ANFIT label web service: runs AnfitServer at the address given (default
// http://127.0.0.1:8731/anfit/) until it is ended (Enter at a terminal also stops it). Point FppDb.Ini GENERAL/ANFIT_URL at it.
using System;
using System.Threading;

namespace AnfitService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8731/anfit/";
            using (new AnfitServer(prefix))
            {
                Console.WriteLine("ANFIT stand-in listening at " + prefix + " - Enter stops it.");
                // Without a terminal (started in the background) standard input ends at once: keep serving.
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
