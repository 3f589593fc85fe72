using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Hands every exception that no code catches, on the UI thread or another one, to each added logger.
    /// </summary>
    public class ExceptionLogger
    {
        private List<LoggerImplementation> _loggers = new List<LoggerImplementation>();

        public ExceptionLogger()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        public void AddLogger(LoggerImplementation logger)
        {
            _loggers.Add(logger);
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            _Log(e.Exception);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            _Log(e.ExceptionObject as Exception);
        }

        private void _Log(Exception exception)
        {
            string error = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + exception;
            foreach (LoggerImplementation logger in _loggers)
            {
                try
                {
                    logger.LogError(error);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Sends an error as a GET request: the path of Url with QueryString filled in. The request goes only to
    /// the host that the application setting WebsiteLoggerHost names (this machine in the shipped config);
    /// without that setting nothing is sent.
    /// </summary>
    public class WebsiteLogger : LoggerImplementation
    {
        public string Url;
        public string QueryString;

        public override void LogError(string error)
        {
            string host = ConfigurationManager.AppSettings["WebsiteLoggerHost"];
            if (string.IsNullOrEmpty(host))
                return;
            string address = host.TrimEnd('/') + new Uri(Url).AbsolutePath + "?" + string.Format(QueryString, Uri.EscapeDataString(error));
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadString(address);
                }
            }
            catch (WebException)
            {
            }
        }
    }
}
