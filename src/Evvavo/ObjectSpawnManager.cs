using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evvavo.Data;
using Evvavo.Models.Data;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Public;

namespace Evvavo
{
    /// <summary>
    /// The platform's spawner. The types' prefabs (their art) are missing, so each object is built
    /// as a placeholder prefab from what its wrapper reaches: the descriptor, the type's own object
    /// component (else the plain one), the named components the wrapper looks up, and blank
    /// objects for the GameObject and Component fields a prefab would have set, one level down
    /// too. Then come its ObjectController and its wrapper.
    /// </summary>
    public static class ObjectSpawnManager
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static ObjectController SpawnObject(SpawnInitParams spawnInitParams)
        {
            PrefabObject prefabObject = ProjectData.ProjectStructure.Objects.First(x => x.Id == spawnInitParams.IdObject);
            Type wrapperType = FindType(prefabObject.Type + "Wrapper") ?? throw new ArgumentException($"No wrapper for object type {prefabObject.Type}");
            int id = spawnInitParams.IdInstance != 0 ? spawnInitParams.IdInstance : GameStateData.GetNextObjectIdInScene();
            ObjectController parent = spawnInitParams.ParentId is int parentId ? GameStateData.GetObjectControllerInSceneById(parentId) : null;
            string name = spawnInitParams.Name ?? prefabObject.Name?.en ?? wrapperType.Name;

            var gameObject = new GameObject(name);
            gameObject.SetActive(false);
            BuildPrefab(gameObject, wrapperType, prefabObject);
            gameObject.transform.SetParent(parent?.gameObject.transform, false);
            (spawnInitParams.LocalTransform ?? spawnInitParams.Transforms?.Values.FirstOrDefault())?.ToTransformUnity(gameObject.transform);
            gameObject.SetActive(spawnInitParams.IsActive);

            var wrapper = (Wrapper) Activator.CreateInstance(wrapperType, new object[] { gameObject });
            VarwinBehaviour.AddBehaviours(wrapper);
            var controller = new ObjectController(id, prefabObject.Id, name, parent, gameObject, wrapper);
            SetEditorState(controller, spawnInitParams);
            GameStateData.RegisterObject(controller);
            ProjectData.OnObjectSpawned(controller, spawnInitParams.InternalSpawn);
            var networkObject = gameObject.GetComponent<NetworkObject>();
            if (networkObject && NetworkManager.Singleton && NetworkManager.Singleton.IsListening)
            {
                networkObject.Spawn();
            }

            return controller;
        }

        /// <summary>
        /// The editor's state of the object: its place among its siblings (after the last one when
        /// none is given), its flags, inspector values and resources.
        /// </summary>
        private static void SetEditorState(ObjectController controller, SpawnInitParams spawnInitParams)
        {
            controller.IdServer = spawnInitParams.IdServer;
            controller.SetVariableName(spawnInitParams.VariableName ?? controller.Name);
            List<ObjectController> siblings = controller.Parent?.Children ?? GameStateData.GetRootObjectsScene();
            controller.Index = spawnInitParams.Index >= 0 ? spawnInitParams.Index : siblings.Where(x => x != controller).Select(x => x.Index + 1).DefaultIfEmpty(0).Max();
            controller.Parent?.Children.Sort((a, b) => a.Index.CompareTo(b.Index));
            controller.LockChildren = spawnInitParams.LockChildren;
            controller.SelectableInEditor = spawnInitParams.SelectableInEditor;
            controller.EnableInLogicEditor = spawnInitParams.EnableInLogicEditor;
            foreach (KeyValuePair<string, object> value in spawnInitParams.InspectorValues ?? new Dictionary<string, object>())
            {
                controller.SetInspectorPropertyValue(value.Key, value.Value, false);
            }

            foreach (KeyValuePair<string, string> resource in spawnInitParams.Resources ?? new Dictionary<string, string>())
            {
                controller.SetResource(resource.Key, resource.Value);
            }
        }

        private static void BuildPrefab(GameObject gameObject, Type wrapperType, PrefabObject prefabObject)
        {
            var descriptor = gameObject.AddComponent<VarwinObjectDescriptor>();
            descriptor.Name = prefabObject.Name?.en;
            descriptor.Guid = prefabObject.Guid;
            descriptor.RootGuid = prefabObject.RootGuid;
            gameObject.AddComponent<MeshFilter>();
            gameObject.AddComponent<MeshRenderer>();
            gameObject.AddComponent<SphereCollider>();

            List<(string Name, Type Type)> members = wrapperType.GetFields(InstanceFields)
                .Select(x => (x.Name, x.FieldType))
                .Concat(wrapperType.GetProperties(InstanceFields).Where(x => x.DeclaringType != typeof(Wrapper)).Select(x => (x.Name, x.PropertyType)))
                .Where(x => typeof(Component).IsAssignableFrom(x.Item2) && !x.Item2.IsAbstract && x.Item2 != typeof(VarwinObjectDescriptor))
                .ToList();

            Type objectType = members.Select(x => x.Type).FirstOrDefault(x => typeof(VarwinObject).IsAssignableFrom(x)) ?? typeof(VarwinObject);
            FillPlaceholders(gameObject.AddComponent(objectType));
            foreach ((string memberName, Type componentType) in members.Where(x => !typeof(VarwinObject).IsAssignableFrom(x.Type)))
            {
                Component component = gameObject.GetComponent(componentType) ?? gameObject.AddComponent(componentType);
                FillPlaceholders(component);
                // Wrappers look a component up by the field it fills or by its type's first index.
                descriptor.Components.Add(new ComponentReference { Name = memberName, Component = component });
                if (memberName != componentType.Name + "_0")
                {
                    descriptor.Components.Add(new ComponentReference { Name = componentType.Name + "_0", Component = component });
                }
            }
        }

        /// <summary>
        /// Gives the GameObject and Component fields that the prefab would have set blank objects,
        /// then does the same one level down, for the component on each part that it makes. Such a
        /// component finds its own pieces under its part (its private fields too), so those get
        /// blank objects as well.
        /// </summary>
        private static void FillPlaceholders(Component component, bool part = false)
        {
            for (Type type = component.GetType(); type != typeof(VarwinObject) && type.Assembly != typeof(Component).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(InstanceFields | BindingFlags.DeclaredOnly))
                {
                    bool serialized = part || field.IsPublic || field.GetCustomAttribute<SerializeField>() != null;
                    if (!serialized || field.IsInitOnly || field.GetValue(component) is UnityEngine.Object assigned && assigned)
                    {
                        continue;
                    }

                    if (field.FieldType == typeof(GameObject))
                    {
                        var child = new GameObject(field.Name);
                        child.transform.SetParent(component.transform, false);
                        field.SetValue(component, child);
                    }
                    else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.FieldType != typeof(Transform))
                    {
                        // The object's own component of that type when it has one (its renderer,
                        // its collider), else one on a blank child.
                        Component placeholder = component.GetComponent(field.FieldType);
                        if (!placeholder)
                        {
                            var child = new GameObject(field.Name);
                            child.transform.SetParent(component.transform, false);
                            placeholder = child.AddComponent(field.FieldType);
                            if (!part)
                            {
                                FillPlaceholders(placeholder, true);
                            }
                        }

                        field.SetValue(component, placeholder);
                    }
                }
            }
        }

        private static Type FindType(string fullName)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(fullName)).FirstOrDefault(x => x != null);
        }
    }
}
