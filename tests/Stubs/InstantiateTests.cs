using UnityEngine;
using Xunit;

namespace Program.Tests.Stubs
{
    public class InstantiateTests
    {
        private class Holder : MonoBehaviour
        {
            public Transform Part;
            [SerializeField] private int _count;
            public GameObject Outside;
            [System.NonSerialized] public int Awoken;

            public int Count { get => _count; set => _count = value; }

            private void Awake() => Awoken++;
        }

        public InstantiateTests() => PlayerLoopRunner.Reset();

        [Fact]
        public void CopiesTheHierarchyAndRemapsInnerReferences()
        {
            var prefab = new GameObject("Prefab");
            var part = new GameObject("Part");
            part.transform.SetParent(prefab.transform);
            var holder = prefab.AddComponent<Holder>();
            holder.Part = part.transform;
            holder.Count = 3;
            holder.Outside = new GameObject("Outside");
            var parent = new GameObject("Parent").transform;

            Holder copy = Object.Instantiate(holder, parent);

            Assert.Equal("Prefab(Clone)", copy.name);
            Assert.Same(parent, copy.transform.parent);
            Assert.Same(copy.transform.Find("Part"), copy.Part);
            Assert.Equal(3, copy.Count);
            Assert.Same(holder.Outside, copy.Outside);
            Assert.Equal(1, copy.Awoken);
        }
    }
}
