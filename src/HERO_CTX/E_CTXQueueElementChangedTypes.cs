/*
 * Kinds of queue change, with Generic at zero as the default value of the enum.
 */
namespace HERO_CTX
{
    public enum E_CTXQueueElementChangedTypes
    {
        Generic,
        Added,
        Modified,
        Removed,

    }
}
