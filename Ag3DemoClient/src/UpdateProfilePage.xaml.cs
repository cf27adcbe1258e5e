/*
 * Shows and edits a signed-in member's profile through an UpdateProfileController, which is filled
 * with the member passed in before it becomes the binding source. The page also writes that
 * member's name and ID into the shell page. Logout clears both and returns to sign-in; the
 * controller reaches it through GotoLoginPage.
 */
using System.Windows;
using System.Windows.Controls;
using Ag3DemoControllers;
using Ag3DemoDataModels;

namespace Ag3DemoClient
{
    public partial class UpdateProfilePage : UserControl
    {
        private readonly UpdateProfileController _controller = new UpdateProfileController();

        public UpdateProfilePage(MembershipDataModel membershipInformation)
        {
            InitializeComponent();
            _controller.WebServer = App.WebServer;
            _controller.GotoLoginPage = Logout;
            _controller.ShowDialog = message => MessageBox.Show(message);
            _controller.DisplayMembershipInformation(membershipInformation);
            DataContext = _controller;

            cboStates.ItemsSource = _controller.UnitedStates;
            _controller.SetStateDisplayValue(cboStates);
            // SelectionChanged is subscribed only after SetStateDisplayValue has run, so any
            // selection made while showing the stored state reaches no handler.
            cboStates.SelectionChanged += _controller.States_SelectionChanged;
            btnUpdate.Click += _controller.Update;
            btnLogout.Click += _controller.Logout;

            // The member who is signed in.
            MainPage mainPage = (MainPage)Application.Current.RootVisual;
            mainPage.lblUserName.Text = membershipInformation.FirstName + " " + membershipInformation.LastName;
            mainPage.MembershipID = membershipInformation.MembershipID;
        }

        private void Logout()
        {
            MainPage mainPage = (MainPage)Application.Current.RootVisual;
            mainPage.lblUserName.Text = "";
            mainPage.MembershipID = 0;
            mainPage.NavigateToPage(new LoginPage());
        }
    }
}
