namespace AnimalsHelperLibrary
{
    /// <summary>
    /// The kinds of an animal's sounds; Audioble keeps one clip per kind, in this order.
    /// </summary>
    public enum AnimalSoundType
    {
        Idle,
        Voice,
        Steps,
        Attack,
        Hurt,
        Death
    }
}
