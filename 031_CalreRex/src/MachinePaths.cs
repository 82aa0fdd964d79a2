namespace CalreRex
{
    /// <summary>
    /// One machine's entry, built from each name/work/LDT triple of the pipe-separated machine path
    /// list.
    /// </summary>
    public struct MachinePaths // FPD2296
    {
        public string machineName;
        public string pathWork;
        public string pathLDT;
        public MachinePaths(string mn, string pw, string pl)
        {
            machineName = mn;
            pathWork = pw;
            pathLDT = pl;
        }
    }
}
