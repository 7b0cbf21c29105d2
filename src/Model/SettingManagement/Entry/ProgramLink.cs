using System;
using System.Diagnostics;

namespace QualeNia.Model.SettingManagement.Entry
{
    /// <summary>
    /// A program or document at Path, started with Arguments.
    /// </summary>
    public class ProgramLink : IEntry
    {
        public string ID { get; private set; }

        public string Path { get; private set; }

        public string Arguments { get; private set; }

        public ProgramLink(string id, string path, string arguments)
        {
            this.ID = id;
            this.Path = path;
            this.Arguments = arguments;
        }

        public RunResult Run()
        {
            try
            {
                // The scanners-and-cameras program lies in the 64-bit System32, which a 32-bit
                // process reaches only with redirection off.
                if (string.Equals(this.ID, EntryID.SCANNERANDCAMERAS, StringComparison.OrdinalIgnoreCase))
                {
                    using (new Wow64Redirection())
                    {
                        this.Start();
                    }
                }
                else
                {
                    this.Start();
                }
                return new RunResult(true, null);
            }
            catch (Exception ex)
            {
                return new RunResult(false, ex);
            }
        }

        private void Start()
        {
            // Close releases only the Process object's handle. The started program keeps running.
            using (Process.Start(this.Path, this.Arguments ?? string.Empty))
            {
            }
        }
    }
}
