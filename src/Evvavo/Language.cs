namespace Evvavo
{
    /// <summary>
    /// The platform's interface languages. The files name Chinese twice; the names are aliases.
    /// </summary>
    public enum Language
    {
        English,
        Russian,
        Chinese,
        Chinesish = Chinese,
        Korean,
        Kazakh
    }
}
