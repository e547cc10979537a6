// Run-time stand-in for WPF's PresentationCore, which Mono has not: the installer's data classes
// (schema items, file rows) hold an ImageSource icon for the window, so the type must load when the
// installation steps run under Mono. It draws nothing; the window itself runs on Windows only.
// Built with the framework assembly's public key (delay-signed) so that the installer's reference binds to it.
namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}
