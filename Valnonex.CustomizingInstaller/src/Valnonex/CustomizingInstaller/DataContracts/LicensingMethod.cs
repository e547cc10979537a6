/*
 * Gives each license-counting basis a fixed integer, with Global as the zero default.
 */
namespace Valnonex.CustomizingInstaller.DataContracts
{
    /* How a license is counted */
    public enum LicensingMethod : int
    {
        Global = 0,
        ByWorkplace = 1,
        ByUser = 2,
        ByComputer = 3
    }
}
