// STAND-IN: the card designer's licence check is not part of this library. This stand-in always
// refuses, so every card carries the DEMO watermark. Nothing may make it pass.
namespace Common.Licensing
{
    public class LicenseManager
    {
        private static readonly LicenseManager current = new LicenseManager();

        private LicenseManager()
        {
        }

        public static LicenseManager Current
        {
            get { return current; }
        }

        /// <summary>
        /// Always false: no licence can be checked here
        /// </summary>
        public bool Validate()
        {
            return false;
        }
    }
}
