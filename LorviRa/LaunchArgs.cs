/*
 * Command-line options read through the CommandLine library: -p/--pipe for a named pipe name,
 * -g/--generateJson for the info.json output path, and -h/--help; none is required.
 */
using CommandLine;

namespace LorviRa
{
    public class LaunchArgs
    {
        [Option('p', "pipe", Required = false, HelpText = "Named pipe name.")]
        public string PipeName { get; set; }

        [Option('g', "generateJson", Required = false, HelpText = "Generate info.json with actual generator version.")]
        public string GenerateJsonPath { get; set; }

        [Option('h', "help", Required = false, HelpText = "Print info to console.")]
        public bool HelpRequested { get; set; }
    }
}
