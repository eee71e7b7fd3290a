using log4net;
using log4net.Config;
using System.Configuration;

namespace BridgeManagement.Logger
{
    /// <summary>
    /// log4net logger for a class; the appenders come from the log4net section of App.config
    /// </summary>
    public class Logger<T>
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(T));

        static Logger()
        {
            var repository = LogManager.GetRepository(typeof(T).Assembly);
            if (!repository.Configured && ConfigurationManager.GetSection("log4net") != null)
                XmlConfigurator.Configure(repository);
        }

        public void Error(string message)
        {
            log.Error(message);
        }
    }
}
