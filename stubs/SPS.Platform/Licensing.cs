// Stand-in for the platform's licensing provider (update4u.SPS.Licensing), which cannot be had here.
// It knows no activation key and refuses every licence.
namespace update4u.SPS.Licensing
{
    public sealed class Provider
    {
        public static Provider Instance { get; } = new Provider();

        public bool IsLicensed(string feature) => false;
    }
}
