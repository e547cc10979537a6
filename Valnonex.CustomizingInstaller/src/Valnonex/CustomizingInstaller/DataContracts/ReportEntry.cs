/*
 * Pairs a report file path with a flag that says whether an existing report may be replaced.
 */
namespace Valnonex.CustomizingInstaller.DataContracts
{
    // Customizings.Report
    // Reference to a rdl or xml that shall be uploaded or updated.
    public class ReportEntry
    {
        public bool Overwrite;
        public string FilePath;
    }
}
