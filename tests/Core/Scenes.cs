/*
 * Provides the test scaffolding that builds scenes and clears static state. RepoRoot walks up from
 * the working directory to the folder holding Program.sln. Reset blanks the player loop, objects,
 * cursor and ProjectData before a scene is built. Spawn registers one prefab and one scene object
 * under the same id and passes a one-object scene to Program.SpawnScene. CleanAfterEachTest is an
 * xUnit before/after attribute that undoes what a test leaves in static fields: it stops the
 * backend, replaces Settings, deletes PlayerPrefs, resets cursors, popups, runtimes and
 * ProjectData fields, and strips component handlers from static delegates.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Desktop.Scripts.DesktopPopup;
using Evvavo;
using Evvavo.Client;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;
using OpenXR.Extensions;
using UnityEngine;
using Varwin;
using Xunit.Sdk;
using Object = UnityEngine.Object;
using Scene = Evvavo.Data.ServerData.Scene;

namespace PlatformTests
{
    /// <summary>
    /// Opens a scene with the start's own code: a fresh engine and platform state, then the
    /// objects spawned through the platform's spawner.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Built on RepoRoot, so it resolves only when the working directory lies somewhere under
        /// the folder holding Program.sln.
        /// </summary>
        public static string ExampleProject => Path.Combine(RepoRoot, "stubs", "server", "data", "example-project.json");

        /// <summary>
        /// Climbs one directory at a time, e.g. from root/tests/bin it checks bin, then tests, then
        /// root. At a filesystem root Path.GetDirectoryName returns null, and the next Path.Combine
        /// then throws rather than looping.
        /// </summary>
        public static string RepoRoot
        {
            get
            {
                string dir = Directory.GetCurrentDirectory();
                while (!File.Exists(Path.Combine(dir, "Program.sln")))
                {
                    dir = Path.GetDirectoryName(dir);
                }

                return dir;
            }
        }

        /// <summary>
        /// Unlike CleanAfterEachTest, which leaves GameMode at Edit, this defaults to Play. The
        /// fresh ProjectStructure matters because Spawn appends to its Objects, and a leftover
        /// entry would give a second prefab with the same id.
        /// </summary>
        public static void Reset(GameMode gameMode = GameMode.Play)
        {
            PlayerLoopRunner.Reset();
            GameStateData.ClearObjects();
            CursorChanger.CurrentCursor = null;
            ProjectData.ObjectsAreLoaded = false;
            ProjectData.GameMode = gameMode;
            ProjectData.ProjectStructure = new ProjectStructure();
        }

        /// <summary>
        /// Runs after every test (see TestSetup.cs), failed ones too, so the next starts as a new
        /// process would: no objects, no backend, and the platform's static state back at its start.
        /// </summary>
        public sealed class CleanAfterEachTest : BeforeAfterTestAttribute
        {
            /// <summary>
            /// xUnit calls this after the test method has returned or thrown. CommandsManager.Clear
            /// and the popup flags are private and are found by name, so renaming any of them makes
            /// GetMethod or GetField return null and this method throw.
            /// </summary>
            public override void After(MethodInfo methodUnderTest)
            {
                PlayerLoopRunner.Reset();
                DropComponentHandlers();
                Backend.Stop();
                // A new Settings drops the ApiHost that Backend.Start wrote, and any Language or
                // other value a test set.
                Settings.Instance = new Settings();
                PlayerPrefs.DeleteAll();
                GameStateData.ClearObjects();
                GameStateData.MissingInRmsSpawnedObjects.Clear();
                GameStateData.MissingResourcesGuids.Clear();
                BaseWindow.AllWindows.Clear();
                LibraryObjectPreview.ResetCache();
                typeof(CommandsManager).GetMethod("Clear", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                // The tool cursor is reverted and set to None before CurrentCursor is nulled, so
                // the null written last is what remains.
                CursorChanger.RevertToolCursor();
                CursorChanger.SetToolCursor(EditorTool.None);
                CursorChanger.CurrentCursor = null;
                // Each pair names a static private field that is set to false. Each field must
                // exist and accept a bool, or SetValue throws.
                foreach ((Type type, string flag) in new[] { (typeof(DesktopPopups), "_isQuitConfirmed"), (typeof(DesktopPopups), "_isTerminatePopupShown"), (typeof(DesktopPopupManager), "_previousPopupState") })
                {
                    type.GetField(flag, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
                }

                OpenXRRuntimeSelector.AvailableRuntimes.Clear();
                OpenXRRuntimeSelector.SetActiveRuntime(null);
                CommandPipe.PipeName = null;
                PrefabObject.EndCursor = null;
                ProjectData.GameMode = GameMode.Edit;
                ProjectData.PlatformMode = PlatformMode.Desktop;
                ProjectData.ExecutionMode = ExecutionMode.Play;
                ProjectData.ProjectFile = null;
                // The chained assignment zeroes the three ids and the object count in one
                // statement.
                ProjectData.ProjectId = ProjectData.SceneId = ProjectData.ProjectConfigurationId = ProjectData.ObjectsCount = 0;
                ProjectData.ObjectsAreChanged = ProjectData.ObjectsAreLoaded = false;
            }

            /// <summary>
            /// Static events keep the handlers of destroyed components (whose OnDestroy may not have
            /// unsubscribed them); the engine does not drop them, so they are dropped here.
            /// </summary>
            private static void DropComponentHandlers()
            {
                // Only UnityEngine's own assembly and those that reference it are scanned, since
                // only their types can hold handlers bound to components. Types with open generic
                // parameters are skipped because their static fields cannot be read, and types
                // whose names start with '<' are left out.
                foreach (Type type in AppDomain.CurrentDomain.GetAssemblies().Where(a => a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
                             .SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters && !t.Name.StartsWith("<")))
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Readonly and const fields are skipped because they cannot be set this
                        // way. Only fields that hold a delegate and are non-null at this moment
                        // are rewritten.
                        if (!field.IsInitOnly && !field.IsLiteral && typeof(Delegate).IsAssignableFrom(field.FieldType) && field.GetValue(null) is Delegate handlers)
                        {
                            // Keeps each invocation whose method is declared outside any
                            // UnityEngine.Object type. Example: a field with one handler from a
                            // MonoBehaviour and one from a plain static class keeps only the
                            // second; with only the first, Delegate.Combine of an empty array
                            // returns null and the field becomes null.
                            field.SetValue(null, Delegate.Combine(handlers.GetInvocationList().Where(x => !OfComponent(x.Method.DeclaringType)).ToArray()));
                        }
                    }
                }
            }

            /// <summary>
            /// Recurses through DeclaringType, so a handler declared in a type nested inside a
            /// component counts as that component's. The recursion stops at a top-level type, whose
            /// DeclaringType is null.
            /// </summary>
            private static bool OfComponent(Type type) => type != null && (typeof(Object).IsAssignableFrom(type) || OfComponent(type.DeclaringType));
        }

        /// <summary>
        /// Spawns one object of the given type (namespace and class name) at the scene's root.
        /// </summary>
        public static T Spawn<T>(string type, int id = 1) where T : Wrapper
        {
            // Both InstanceId and ObjectId are set to id, and the scene's own Id is always 1.
            // Calling Spawn twice with the same id without a Reset adds a second prefab entry with
            // that id.
            ProjectData.ProjectStructure.Objects.Add(new PrefabObject { Id = id, Name = new I18n { en = type }, Type = type });
            var scene = new Scene { Id = 1 };
            scene.SceneObjects.Add(new SceneObjectDto { InstanceId = id, Name = "Object" + id, ObjectId = id });
            // Casts the first spawned object's Wrapper; if it is not a T, an InvalidCastException
            // is thrown.
            return (T) Evvavo.Client.Program.SpawnScene(scene)[0].Wrapper;
        }
    }
}
