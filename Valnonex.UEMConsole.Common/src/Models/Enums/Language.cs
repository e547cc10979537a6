/*
 * Three language choices without explicit values, so they number 0 to 2.
 */
namespace Valnonex.UEMConsole.Common.Models.Enums
{
    public enum Language
    {
        EngUS,
        EngUK,
        De
    }
}
