/*
 * Languages the framework names; NONE is first, so it is the default value.
 */
namespace BrataRen.Framework.Core
{
    public enum Language
    {
        NONE,
        DE,
        EN,
        ES,
        FR,
        IT,
        PT_BR,
        RU,
        TR
    }
}
