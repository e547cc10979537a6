/*
 * Pairs a report file path or search pattern with an overwrite flag.
 */
namespace CustomizingInstaller.DataContracts
{
    public class ReportEntry
    {
        public bool Overwrite;
        public string FilePath;
    }
}
