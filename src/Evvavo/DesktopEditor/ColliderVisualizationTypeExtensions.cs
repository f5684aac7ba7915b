namespace Evvavo.DesktopEditor
{
    public static class ColliderVisualizationTypeExtensions
    {
        /// <summary>
        /// The following type; after Solid comes None.
        /// </summary>
        public static ColliderVisualizationType Next(this ColliderVisualizationType type)
        {
            return type == ColliderVisualizationType.Solid ? ColliderVisualizationType.None : type + 1;
        }
    }
}
