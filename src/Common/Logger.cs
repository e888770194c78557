using log4net;

namespace Common
{
    /// <summary>
    /// The log of the card printing library
    /// </summary>
    public static class Logger
    {
        public static readonly ILog Instance = LogManager.GetLogger("CardPrinter");
    }
}
