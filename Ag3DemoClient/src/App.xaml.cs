using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

namespace Ag3DemoClient
{
    public partial class App : Application
    {
        public App()
        {
            Startup += Application_Startup;
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            RootVisual = new MainPage();
        }

        /// <summary>
        /// The host of the page that loaded the application, with its port when it is not the
        /// default: what the controllers put between the scheme and /Ag3DemoWebServer.
        /// </summary>
        public static string WebServer
        {
            get
            {
                Uri page = HtmlPage.Document.DocumentUri;
                return page.IsDefaultPort ? page.Host : page.Host + ":" + page.Port;
            }
        }

        public static void Navigate(UserControl page)
        {
            ((MainPage)Current.RootVisual).NavigateToPage(page);
        }
    }
}
