using System.Linq;
using Evvavo;

namespace Varwin
{
    /// <summary>
    /// The scene's spawned objects as its logic reaches them: one object by id, every object of a
    /// type or every child of an object as a group. Results are typed dynamic, as the logic calls
    /// them.
    /// </summary>
    public class ObjectCollection
    {
        public dynamic All => new ObjectGroup(Wrappers);

        public dynamic Get(int id) => GameStateData.GetObjectControllerInSceneById(id)?.Wrapper;

        public dynamic Get(long id) => Get((int) id);

        /// <summary>Every object whose wrapper type has this full (or short) name.</summary>
        public dynamic Get(string typeName) =>
            new ObjectGroup(Wrappers.Where(wrapper => wrapper.GetType().FullName == typeName || wrapper.GetType().Name == typeName));

        public dynamic GetChildren(object parent) =>
            new ObjectGroup(((Wrapper) parent).GetObjectController().Children.Select(child => child.Wrapper));

        private static System.Collections.Generic.IEnumerable<Wrapper> Wrappers =>
            GameStateData.GetObjectsInScene().OrderBy(controller => controller.Id).Select(controller => controller.Wrapper);
    }
}
