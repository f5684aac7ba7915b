namespace Evvavo.Data
{
    /// <summary>
    /// A package of library objects.
    /// </summary>
    public class Package
    {
        public int Id;
    }
}
