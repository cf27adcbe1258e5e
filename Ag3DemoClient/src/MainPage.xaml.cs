/*
 * Shows one page at a time inside ContentHolder: a LoginPage is added on load, NavigateToPage
 * swaps it for another, and OnSizeChanged resizes whichever page _currentPage holds.
 */
using System.Windows;
using System.Windows.Controls;
using Ag3DemoClient.Ag3DemoWCFService;
using Ag3DemoDataModels;

namespace Ag3DemoClient
{
    public partial class MainPage : UserControl
    {
        private UserControl _currentPage;
        private long _membershipID = 0;
        public long MembershipID { get { return _membershipID; } set { _membershipID = value; } }

        public MainPage()
        {
            InitializeComponent();
            ContentHolder.SizeChanged += OnSizeChanged;
            Loaded += Page_Loaded;
        }

        private void OnSizeChanged(object sender,SizeChangedEventArgs e) {
            // Example: a holder 302 wide and 410 high gives a page 300 wide and 400 high.
            double newHeight = e.NewSize.Height - 10;//subtract BorderThickness
            double newWidth = e.NewSize.Width - 2;//subtract BorderThickness
            // The resize is skipped unless both results are positive, so a holder 10 high leaves
            // the page unchanged.
            if (newHeight > 0 & newWidth > 0)
            {
                _currentPage.Width = newWidth;
                _currentPage.Height = newHeight;
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            _currentPage = new LoginPage();
            LoginPage loginPage = (LoginPage)_currentPage;
						ContentHolder.Children.Add(loginPage);
						loginPage.txtEmailAddress.IsTabStop = true;
						// Work-around for bug in SL SetFocus method
						loginPage.txtEmailAddress.Focus();
        }

        // Allows Pages to navigate from one page to another.
        public void NavigateToPage(UserControl newPage)
        {
            _currentPage = newPage;
            // The canvas should have no more than one child.
            UserControl oldPage = (UserControl)ContentHolder.Children[0];
            // The new page copies the outgoing page's rendered size, because OnSizeChanged only
            // runs when the holder itself resizes.
            newPage.Width = oldPage.ActualWidth;
            newPage.Height = oldPage.ActualHeight;
            ContentHolder.Children.RemoveAt(0);
            ContentHolder.Children.Add(newPage);
        }
    }
}
