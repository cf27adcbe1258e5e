/*
 * Sets up the sign-in screen around a LoginController. The constructor gives the controller the
 * page's host, callbacks that open registration or the returned member's profile page, and a
 * message-box callback. It then makes the controller the binding source and routes the password
 * box and both buttons to its handlers.
 */
using System.Windows;
using System.Windows.Controls;
using Ag3DemoControllers;

namespace Ag3DemoClient
{
    public partial class LoginPage : UserControl
    {
        private readonly LoginController _controller = new LoginController();

        public LoginPage()
        {
            InitializeComponent();
            _controller.WebServer = App.WebServer;
            _controller.GotoRegisterPageHandler = () => App.Navigate(new RegisterPage());
            _controller.GotoUpdateProfileHandler = member => App.Navigate(new UpdateProfilePage(member));
            _controller.ShowDialog = message => MessageBox.Show(message);
            DataContext = _controller;

            txtPassword.PasswordChanged += _controller.PasswordChangedHandler;
            txtPassword.KeyDown += _controller.Password_KeyDown;
            btnLogin.Click += _controller.Login;
            btnRegister.Click += _controller.GotoRegisterPage;
        }
    }
}
