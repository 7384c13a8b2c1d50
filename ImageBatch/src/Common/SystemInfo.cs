using System.Configuration;

namespace Common
{
    /// <summary>
    /// ComServer 的地址和本客户端的标识。地址和端口取自程序配置文件（App.config）的 appSettings。
    /// </summary>
    public class SystemInfo
    {
        /// <summary>
        /// Read once, on first use of the class. A missing key or a non-numeric port makes every
        /// later access throw TypeInitializationException.
        /// </summary>
        private static KeyValueConfigurationCollection settings
            = ConfigurationManager.OpenExeConfiguration(typeof(SystemInfo).Assembly.Location).AppSettings.Settings;

        public static readonly string ComServerIP = settings["ComServerIP"].Value;
        public static readonly int ComServerPort = int.Parse(settings["ComServerPort"].Value);

        public const int ProtocolVersion = 1;
        public const int ClientVersion = 1;
        public const string ClientVersionName = "1.0.0";
        public const string AppID = "ImageBatch";
        public const string ClientID = "0";
        public const string ClientType = "PC";
    }
}
