/*
 * Test helpers that build a project structure in memory, open one of its scenes through the client
 * program, and look up the scene's objects by instance id. Errors collects every log message so
 * tests can search it with Logged. Me, Input and the variable accessors go through the player
 * object and the running SceneLogic, so Open has to come first.
 */
using System.Collections.Generic;
using System.Reflection;
using Evvavo;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.Models.Data;
using UnityEngine;
using Varwin;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;
using Scene = Evvavo.Data.ServerData.Scene;

namespace PlatformTests
{
    /// <summary>
    /// Opens a scene with logic through the start: plain objects (a table type) with the given
    /// ids, object i placed at (2i, 0, 0), the player as object 2, the scene's logic plug-in.
    /// </summary>
    public static class LogicScenes
    {
        public static readonly List<string> Errors = new List<string>();

        /// <summary>
        /// The static constructor subscribes once, on first use of the class, and keeps every
        /// message whatever its log type.
        /// </summary>
        static LogicScenes() => Debug.LogReceived += (type, message) => Errors.Add(message);

        public static void Open(int sceneId, string logicAssembly, int[] ids, params (int Child, int Parent)[] children)
        {
            Scenes.Reset();
            // The list is static, so clearing it keeps messages from earlier tests out.
            Errors.Clear();
            // Every scene object uses prefab 1, so all of them are of the table type.
            ProjectData.ProjectStructure.Objects.Add(new PrefabObject { Id = 1, Type = "Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable" });
            Scene scene = AddScene(sceneId, "scene-" + sceneId, ids, children);
            scene.LogicAssembly = logicAssembly;
            ProjectData.SceneId = sceneId;
            Evvavo.Client.Program.OpenScene(scene);
        }

        public static Scene AddScene(int sceneId, string sid, int[] ids, params (int Child, int Parent)[] children)
        {
            var scene = new Scene { Id = sceneId, Sid = sid };
            foreach (int id in ids)
            {
                // Object id is placed at x = 2 × id: id 3 at 6, id 4 at 8.
                scene.SceneObjects.Add(new SceneObjectDto { InstanceId = id, Name = "Object" + id, ObjectId = 1, Transform = new TransformDT { PositionDT = new Vector3DT { x = 2 * id } } });
            }

            foreach ((int child, int parent) in children)
            {
                // Child entries carry no transform, only the ParentId linking them to an object
                // added above.
                scene.SceneObjects.Add(new SceneObjectDto { InstanceId = child, Name = "Object" + child, ObjectId = 1, ParentId = parent });
            }

            ProjectData.ProjectStructure.Scenes.Add(scene);
            return scene;
        }

        public static Wrapper Get(int id) => GameStateData.GetObjectControllerInSceneById(id).Wrapper;

        public static Transform At(int id) => Get(id).GetGameObject().transform;

        public static bool Shown(int id) => Get(id).GetGameObject().activeSelf;

        /// <summary>
        /// The cast to PlayerWrapper fails unless the scene holds the player as object 2.
        /// </summary>
        public static Player Me => ((PlayerWrapper) Get(2)).Player_0;

        /// <summary>The value of a variable of the running scene logic.</summary>
        public static object Var(string name) => Variable(name).Value;

        public static void SetVar(string name, object value) => Variable(name).Value = value;

        /// <summary>
        /// Reads the non-public instance field of that name from SceneLogic.Current; GetField
        /// returns null for an unknown name, so GetValue then throws NullReferenceException.
        /// </summary>
        private static SceneLogic.LogicVariable Variable(string name) =>
            (SceneLogic.LogicVariable) SceneLogic.Current.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SceneLogic.Current);

        public static void Frames(float seconds) => PlayerLoopRunner.Run(seconds);

        /// <summary>As the start's typed line "action id": the player uses, grabs... the object.</summary>
        public static void Input(string action, int id) => Me.Interact(action, Get(id));

        /// <summary>
        /// Matches by substring in any captured message.
        /// </summary>
        public static bool Logged(string text) => Errors.Exists(x => x.Contains(text));
    }
}
