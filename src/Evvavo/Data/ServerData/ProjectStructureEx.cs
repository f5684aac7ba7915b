/*
 * Finds a project configuration by its id, giving null when the list is null or has no match.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evvavo.Data.ServerData
{
    public static class ProjectStructureEx
    {
        public static ProjectConfiguration GetProjectConfigurationById(List<ProjectConfiguration> configurations, int id) => configurations?.FirstOrDefault(x => x.Id == id);
    }
}
