/*
 * Pairs a program file path with its System.Version.
 */
using System;

namespace ElogSupport.Services.Utility.JsonModels
{
    public interface IProgramFile
    {
        string path { get; set; }
        Version version { get; set; }
    }

    public class ProgramFile : IProgramFile
    {
        public ProgramFile(string path, Version version)
        {
            this.path = path;
            this.version = version;
        }

        public string path { get; set; }

        public Version version { get; set; }
    }
}
