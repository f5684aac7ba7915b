using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evvavo.Data.ServerData;
using Newtonsoft.Json;
using UnityEngine;
using WanzyeeStudio.Json;

namespace Evvavo
{
    public static class Helper
    {
        /// <summary>
        /// Raised with a command for the host application (the launcher that started the client).
        /// </summary>
        public static event Action<object> CommandRequested;
        /// A save that failed, with the reason.
        /// </summary>
        public static event Action<string> OnWrongResponce;

        /// <summary>
        /// Writes the current scene's objects into the project data and the project file it came
        /// from.
        /// </summary>
        public static void SaveSceneObjects(bool forceSave)
        {
            Scene scene = ProjectData.CurrentScene;
            scene.SceneObjects = GameStateData.GetObjectsInScene()
                .OrderBy(x => x.Id)
                .Select(x => new SceneObjectDto
                {
                    InstanceId = x.Id,
                    Name = x.Name,
                    VariableName = x.VariableName,
                    ObjectId = x.IdObject,
                    ParentId = x.Parent?.Id,
                    Index = x.Index,
                    Transform = x.ToLocalTransformDT(),
                    IsActive = x.ActiveSelf,
                    LockChildren = x.LockChildren,
                    SelectableInEditor = x.SelectableInEditor,
                    EnableInLogicEditor = x.EnableInLogicEditor,
                    InspectorValues = new Dictionary<string, object>(x.InspectorValues),
                    Resources = new Dictionary<string, string>(x.Resources)
                })
                .ToList();

            try
            {
                File.WriteAllText(ProjectData.ProjectFile, JsonConvert.SerializeObject(ProjectData.ProjectStructure, Formatting.Indented,
                    new Vector2Converter(), new Vector3Converter(), new ColorConverter()));
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException)
            {
                OnWrongResponce?.Invoke(exception.Message);
                return;
            }

            ProjectData.ObjectsAreChanged = false;
            ProjectData.OnSave?.Invoke(forceSave);
        }

        /// <summary>
        /// Drops the unsaved changes.
        /// </summary>
        public static void ReloadScene() => ProjectManager.ReloadScene();

        public static void RestartProject() => ProjectManager.RestartProject();

        /// <summary>
        /// Shows or hides the platform's own UI (the editor's canvases) for a clean view.
        /// </summary>
        public static void HideUi(bool hide)
        {
            foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>(true))
            {
                canvas.enabled = !hide;
            }
        }
    }
}
