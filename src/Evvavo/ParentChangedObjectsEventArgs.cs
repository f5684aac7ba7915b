/*
 * Event arguments that carry a list of object controllers.
 */
using System.Collections.Generic;

namespace Evvavo
{
    public class ParentChangedObjectsEventArgs
    {
        public List<ObjectController> ObjectControllers;
    }
}
