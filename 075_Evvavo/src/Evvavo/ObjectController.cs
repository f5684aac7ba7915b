using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo
{
    /// <summary>
    /// A spawned object of the scene: its instance id, library object, name, place in the
    /// hierarchy, GameObject and wrapper.
    /// </summary>
    public class ObjectController
    {
        public int Id { get; }
        public int IdObject { get; }
        public string Name { get; set; }
        public ObjectController Parent { get; }
        public List<ObjectController> Children { get; } = new List<ObjectController>();
        public GameObject gameObject { get; }
        public GameObject RootGameObject => gameObject;
        public Wrapper Wrapper { get; }

        public ObjectController(int id, int idObject, string name, ObjectController parent, GameObject gameObject, Wrapper wrapper)
        {
            Id = id;
            IdObject = idObject;
            Name = name;
            Parent = parent;
            this.gameObject = gameObject;
            Wrapper = wrapper;
            parent?.Children.Add(this);
        }

        public string GetLocalizedName() => Name;

        /// <summary>
        /// Tells the object's mode subscribers, inactive ones included, of the game mode change.
        /// </summary>
        public void ExecuteSwitchGameModeOnObject(GameMode newMode, GameMode oldMode)
        {
            foreach (ISwitchModeSubscriber subscriber in gameObject.GetComponentsInChildren<ISwitchModeSubscriber>(true))
            {
                // A nested object's subscribers belong to its own controller.
                if (((Component) subscriber).GetComponentInParent<VarwinObjectDescriptor>(true).gameObject == gameObject)
                {
                    subscriber.OnSwitchMode(newMode, oldMode);
                }
            }
        }
    }
}
