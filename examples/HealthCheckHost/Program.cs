using System;
using System.IO;
using System.Windows;
using CommonLib;
using SystemManager;

namespace HealthCheckHost
{
    /// <summary>
    /// The shortest host of the Health Check control: a window holding it, with the System Manager stand-in answering its requests.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application app = new Application();
            SystemManagerStandIn server = new SystemManagerStandIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system.json"));
            HealthCheck.MainWindow control = new HealthCheck.MainWindow();

            control.SetRequest(delegate (ref RequestObj req)
            {
                HealthcheckInfo info = req.m_lstData[0] as HealthcheckInfo;
                info.m_strHealthInfo = server.GetHealthCheckInfo(info.m_type);
                if (req.m_nParam == 0)
                {
                    // asynchronous: the answer comes back through OnResponse
                    RequestObj answered = req;
                    control.Dispatcher.BeginInvoke(new Action(delegate { control.OnResponse(answered); }));
                }
                return 0;
            });

            Window window = new Window { Title = "Health Check", Content = control, Width = 1100, Height = 750 };
            window.Closed += delegate { control.bExit = true; };
            app.Run(window);
        }
    }
}
