using System;
using System.IO;
using Evvavo.Client;

namespace PlatformTests
{
    /// <summary>
    /// The client as the start opens it, driven by its typed lines.
    /// </summary>
    public static class Client
    {
        /// <summary>Opens the project as the start does with these arguments; returns what it printed.</summary>
        public static string Start(params string[] args)
        {
            Scenes.Reset();
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Evvavo.Client.Program.Start(args);
            }
            finally
            {
                Console.SetOut(original);
            }

            return output.ToString();
        }

        /// <summary>Carries out the typed lines; returns what they printed.</summary>
        public static string Type(params string[] lines)
        {
            var output = new StringWriter();
            foreach (string line in lines)
            {
                TypedLines.Execute(line, output);
            }

            return output.ToString();
        }
    }
}
