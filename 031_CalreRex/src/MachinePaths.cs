namespace CalreRex
{
    /// <summary>
    /// One machine's entry, built from each name/work/LDT triple of the pipe-separated machine path
    /// list.
    /// </summary>
    public struct MachinePaths // FPD2296
    {
        // A property, as the machine combo of the page shows it by name (WPF binds properties only).
        public string machineName { get; set; }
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
