using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Varwin.Public
{
    /// <summary>
    /// Runs the scene's collision handlers when an object (or any object of a group) on the first
    /// side starts or stops touching one on the second side; the first side's object is passed
    /// first.
    /// </summary>
    public static class CollisionDispatcher
    {
        public delegate IEnumerator CollisionHandler(dynamic first, dynamic second);

        private static readonly List<(object First, object Second, CollisionHandler Handler, bool End)> Handlers =
            new List<(object, object, CollisionHandler, bool)>();

        public static void AddCollisionStartHandler(object first, object second, CollisionHandler handler) => Handlers.Add((first, second, handler, false));

        public static void AddCollisionEndHandler(object first, object second, CollisionHandler handler) => Handlers.Add((first, second, handler, true));

        internal static void Clear() => Handlers.Clear();

        internal static void Dispatch(Wrapper self, Wrapper other, bool end)
        {
            foreach (var entry in Handlers.ToList())
            {
                if (entry.End == end && Includes(entry.First, self) && Includes(entry.Second, other))
                {
                    SceneLogic.Current?.StartCoroutine(entry.Handler(self, other));
                }
            }
        }

        private static bool Includes(object side, Wrapper wrapper) => side == wrapper || side is ObjectGroup group && group.Contains(wrapper);
    }
}
