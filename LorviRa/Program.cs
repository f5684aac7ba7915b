using System;
using System.IO;
using System.IO.Pipes;
using CommandLine;
using CommandLine.Text;
using Evvavo.Core;
using Newtonsoft.Json;

namespace LorviRa
{
    /// <summary>
    /// The generator's command line: -g writes info.json, -p serves requests on a named pipe, -h or
    /// no option prints the options.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var parser = new Parser(settings =>
            {
                settings.AutoHelp = false;
                settings.AutoVersion = false;
                settings.HelpWriter = null;
            });
            var result = parser.ParseArguments<LaunchArgs>(args);
            var launchArgs = (result as Parsed<LaunchArgs>)?.Value;
            if (launchArgs == null || launchArgs.HelpRequested
                || launchArgs.GenerateJsonPath == null && launchArgs.PipeName == null)
            {
                var help = new HelpText(HeadingInfo.Default) { AutoHelp = false, AutoVersion = false, AddDashesToOption = true };
                if (launchArgs == null)
                {
                    help = HelpText.DefaultParsingErrorsHandler(result, help);
                }

                Console.WriteLine(help.AddOptions(result));
                return launchArgs == null ? 1 : 0;
            }

            if (launchArgs.GenerateJsonPath != null)
            {
                string version = typeof(PyWrapperModuleGenerator).Assembly.GetName().Version.ToString(3);
                File.WriteAllText(launchArgs.GenerateJsonPath, JsonConvert.SerializeObject(new { version }));
            }

            if (launchArgs.PipeName != null)
            {
                Serve(launchArgs.PipeName);
            }

            return 0;
        }

        /// <summary>
        /// Answers each request line (a block configuration) with one line: the modules by locale as
        /// JSON, until the client closes the pipe.
        /// </summary>
        private static void Serve(string pipeName)
        {
            using var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut);
            pipe.WaitForConnection();
            var reader = new StreamReader(pipe);
            var writer = new StreamWriter(pipe) { AutoFlush = true };
            string request;
            while ((request = reader.ReadLine()) != null)
            {
                writer.WriteLine(JsonConvert.SerializeObject(PyWrapperModuleGenerator.Generate(request)));
            }
        }
    }
}
