// Stand-in for the rest of Mono.Android that 001_EscobaDe15Droid names: Android.Resource (the system's ids),
// Android.Net.Uri, and Android.Runtime (named by using lines only).
namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int StatePressed = 16842919;
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string texto;

        private Uri(string Texto)
        {
            texto = Texto;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return texto;
        }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject
    {
    }
}
