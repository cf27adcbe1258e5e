/*
 * Sets up the registration screen around a RegisterController. The controller gets the page's
 * host, callbacks that go back to sign-in, open the new member's profile page or show a message
 * box, and becomes the binding source. The two password boxes report their changes to separate
 * handlers, one for each box.
 */
using System.Windows;
using System.Windows.Controls;
using Ag3DemoControllers;

namespace Ag3DemoClient
{
    public partial class RegisterPage : UserControl
    {
        private readonly RegisterController _controller = new RegisterController();

        public RegisterPage()
        {
            InitializeComponent();
            _controller.WebServer = App.WebServer;
            _controller.GotoLoginPageHandler = () => App.Navigate(new LoginPage());
            _controller.GotoUpdateProfileHandler = member => App.Navigate(new UpdateProfilePage(member));
            _controller.ShowDialog = message => MessageBox.Show(message);
            DataContext = _controller;

            txtPassword.PasswordChanged += _controller.OriginalPasswordChangedHandler;
            txtPasswordConfirmation.PasswordChanged += _controller.ConfirmationPasswordChangedHandler;
            btnRegister.Click += _controller.CreateRegistration;
            btnLogin.Click += _controller.GotoLoginPage;
        }
    }
}
