using System.Linq;

namespace Evvavo.DesktopEditor.Handlers
{
    public partial class DeletedObjectHandler
    {
        /// <summary>
        /// Removing a package removes its objects that are on the scene.
        /// </summary>
        private void OnLibraryPackageRemoved(int[] packageIds)
        {
            OnLibraryObjectsRemoved(packageIds.Where(_packageToObjectsIdsMap.ContainsKey).SelectMany(x => _packageToObjectsIdsMap[x]).Distinct().ToArray());
        }
    }
}
