/*
 * Names two startup states: Collapsed (0, the default) and Expanded (1).
 */
namespace Valnonex.CustomizingInstaller.Utility
{
    public enum WindowStartupSize
    {
        Collapsed = default,
        Expanded,
    };
}
