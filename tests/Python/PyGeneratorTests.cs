/*
 * Tests the generator that turns a type's block description JSON into Python wrapper modules, one
 * per locale, by calling it directly, through the command-line program and over a named pipe.
 * Blocks covers each block kind, and Config wraps it with a type name. The generated text is
 * checked by substring and, in the first test, by running python3's ast.parse on every module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using Evvavo.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Python
{
    public class PyGeneratorTests
    {
        /// <summary>
        /// Names here exercise edge cases: None and pass are Python keywords, Mode.Fast is nested,
        /// one function argument is unnamed, one event has no params, and one label holds escaped
        /// quotes and a backslash.
        /// </summary>
        private const string Blocks = """
            [
              {"type": "dynamicValueDictionary", "valueType": "Lamp.Mode", "items": [
                {"shortName": "None", "i18n": {"en": "No mode"}},
                {"shortName": "Mode.Fast", "i18n": {"en": "Fast \"quick\" \\ mode"}}]},
              {"type": "setter", "valueType": "System.Int32", "valueArgFormat": {"en": "to {%}"},
               "items": [{"shortName": "level", "i18n": {"en": "Level", "ru": "Уровень"}}]},
              {"type": "getter", "valueType": "System.Int32", "items": [{"shortName": "level", "i18n": {"en": "Level"}}]},
              {"type": "setter", "valueType": "Lamp.Mode", "isObsolete": true, "items": [{"shortName": "pass"}]},
              {"type": "getter", "valueType": "Evvavo.Wrapper", "items": [{"property": "target"}]},
              {"type": "function", "returnType": "System.String", "isCoroutine": true,
               "args": [{"name": "count", "valueType": "System.Int32"}, {"valueType": "Lamp.Mode"}],
               "items": [{"method": "Blink", "variablesFormat": {"en": "{%} times in {%}"}}]},
              {"type": "action", "args": [{"name": "other", "valueType": "Evvavo.Wrapper"}], "items": [{"shortName": "lambda"}]},
              {"type": "checker", "items": [{"method": "IsOn"}]},
              {"type": "eventWithArguments", "params": [{"name": "power", "valueType": "System.Single"}],
               "items": [{"method": "Switched", "variablesFormat": {"en": "to {%}"}}]},
              {"type": "eventWithArguments", "items": [{"shortName": "Broken"}]}
            ]
            """;

        /// <summary>
        /// Formatting.None keeps the request on one line, which the pipe test needs because both
        /// sides read line by line.
        /// </summary>
        private static string Config(string type) =>
            new JObject { ["Config"] = new JObject { ["type"] = type, ["blocks"] = JArray.Parse(Blocks) } }
                .ToString(Formatting.None);

        [Fact]
        public void EachBlockKindGivesAModulePerLocaleThatParsesAsPython()
        {
            var modules = PyWrapperModuleGenerator.Generate(Config("Evvavo.Types.Lamp"));

            // Assert.Equal on two collections compares them in order, so the keys must follow
            // PyLocalization.Locales exactly.
            Assert.Equal(PyLocalization.Locales, modules.Keys);
            var python = Run("python3", "-c \"import ast,json,sys; [ast.parse(s) for s in json.load(sys.stdin).values()]\"",
                JsonConvert.SerializeObject(modules));
            Assert.True(python.ExitCode == 0, python.StandardError.ReadToEnd());
            string en = modules["en"];
            Assert.Contains("class Lamp(Object):", en);
            Assert.Contains("    class Mode:\n\n        Fast: Any", en);
            // The coroutine function becomes async def, and its unnamed second argument is named
            // arg1 after its position; the event handler takes its float parameter followed by the
            // sending Object.
            Assert.Contains("async def Blink(self, count: int, arg1: Any) -> str:", en);
            Assert.Contains("def AddSwitchedHandler(self, handler: Callable[[float, Object], CoroutineType[Any, Any, None]]) -> None:", en);
            Assert.Contains("def IsOn(self) -> bool:", en);
            Assert.Contains("Уровень", modules["ru"]);
        }

        [Fact]
        public void SetterGetterPairsAndKeywordsStayValidProperties()
        {
            string en = PyWrapperModuleGenerator.Generate(Config("Lamp"))["en"];

            // A getter block after the setter block: one property, its getter documented as readable.
            Assert.Equal(2, en.Split("def level(").Length - 1);
            Assert.Contains("def level(self) -> int:\n        \"\"\"Level\n", en);
            Assert.Contains("@level.setter", en);
            // Keyword names get a trailing underscore: pass becomes pass_ and the None item None_.
            Assert.Contains("@pass_.setter", en);
            Assert.Contains("    None_: Any", en);
        }

        [Fact]
        public void NamesComeFromDisplayNames()
        {
            Assert.Equal("krasnaiaLampa", "Красная лампа".GetPythonName());
            // A leading digit gets the obj prefix; a keyword gets a trailing underscore.
            Assert.Equal("obj2Lamps", "2 lamps".GetPythonName());
            Assert.Equal("class_", "class".GetPythonName());
        }

        [Fact]
        public void GenerateJsonWritesInfoAndNoOptionPrintsHelp()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

            // -g writes the info file to the given path, which is read back for its version and
            // then removed.
            Assert.Equal(0, LorviRa.Program.Main(new[] { "-g", path }));
            Assert.Equal("1.0.0", (string)JObject.Parse(File.ReadAllText(path))["version"]);
            File.Delete(path);

            // Running the built assembly with no arguments prints help listing -g, --generateJson
            // and exits 0.
            var help = Run("dotnet", typeof(LorviRa.Program).Assembly.Location, "");
            Assert.Contains("-g, --generateJson", help.StandardOutput.ReadToEnd());
            Assert.Equal(0, help.ExitCode);
        }

        [Fact]
        public async Task PipeAnswersSeveralRequestsInTurn()
        {
            string name = "py" + Guid.NewGuid().ToString("N");
            // The server runs on a thread-pool task and listens on a pipe name made unique for
            // each run.
            var server = Task.Run(() => LorviRa.Program.Main(new[] { "-p", name }));
            using (var client = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                await client.ConnectAsync(10000);
                var reader = new StreamReader(client);
                var writer = new StreamWriter(client) { AutoFlush = true };
                foreach (var type in new[] { "A.Lamp", "B.Door" })
                {
                    writer.WriteLine(Config(type));
                    var modules = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadLine());
                    // Each reply is one line holding the locale-to-module dictionary; the class
                    // name is the part after the two-character prefix.
                    Assert.Contains($"class {type.Substring(2)}(Object):", modules["kk"]);
                }
            }

            // Disposing the client closes the pipe, after which the server must return 0 within
            // ten seconds.
            Assert.Equal(0, await server.WaitAsync(TimeSpan.FromSeconds(10)));
        }

        private static Process Run(string file, string args, string input)
        {
            var process = Process.Start(new ProcessStartInfo(file, args)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            });
            process.StandardInput.Write(input);
            // Closing stdin gives the child end-of-file, so a reader such as json.load can finish.
            process.StandardInput.Close();
            process.WaitForExit();
            return process;
        }
    }
}
