/*
 * Size of the explosion; its value indexes the effect arrays.
 */
namespace Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7
{
    public enum ExplosionType
    {
        Small,
        Medium,
        Big
    }
}
