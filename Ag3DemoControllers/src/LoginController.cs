/*
 * Drives the login screen: it keeps the typed email and password on inherited model properties,
 * calls the membership service's ValidateLogin and routes the answer to the view. The view wires
 * PasswordChangedHandler, Password_KeyDown, Login and GotoRegisterPage to its controls and must
 * set the three delegate fields, which are invoked without null checks. Login puts the UI into a
 * wait state through GUIHelper and starts the asynchronous call; ValidateLogin_Completed restores
 * the UI and either opens the profile page for a found member or shows a dialog listing the
 * reasons.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Browser;
using System.ServiceModel;
using Ag3DemoDataModels;
using Ag3DemoControllers.Ag3DemoWCFService;
using System.Text;

namespace Ag3DemoControllers
{
    public class LoginController:MembershipDataModel, INotifyPropertyChanged
    {
        private GUIHelper _guiHelper;

        public delegate void GotoRegisterPageDelegate();
        public LoginController.GotoRegisterPageDelegate  GotoRegisterPageHandler;

        public delegate void GotoUpdateProfileDelegate(MembershipDataModel membershipInformation);
        public LoginController.GotoUpdateProfileDelegate GotoUpdateProfileHandler;

        public delegate void ShowDialogDelegate(string errorMessage);
        public LoginController.ShowDialogDelegate ShowDialog;

        public event PropertyChangedEventHandler PropertyChanged;

        private string _webServer;
        public string WebServer {
            get { return _webServer; }
            set { _webServer = value; }
        }

        public LoginController() {
            _guiHelper = new GUIHelper();
        }


        /// <summary>
        /// Raises this class's PropertyChanged for any call to RaisePropertyChanged; with no
        /// subscriber the call does nothing.
        /// </summary>
        public override void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public void GotoRegisterPage(object sender, System.Windows.RoutedEventArgs e) {
            this.GotoRegisterPageHandler();
        }

        public void PasswordChangedHandler(object sender, RoutedEventArgs args) {
            PasswordBox thePasswordBox = (PasswordBox)sender;
            // The password is copied into the model on every change, so Login always reads the
            // latest text.
            this.Password = thePasswordBox.Password.ToString();
        }

        public void Password_KeyDown(object sender, KeyEventArgs e)
        {
            // The PasswordBox itself becomes Login's sender, so the wait cursor starts at the box
            // and climbs its parents; the event arguments are not used there, so null is passed.
            if (e.Key.ToString() == "Enter")
            {
                Login(sender, null);
            }
        }

        public void Login(object sender, RoutedEventArgs e) {

            _guiHelper.SetWaitCursor(sender);

            // WebServer sits between the https scheme and the fixed service path, so it must hold
            // only a host, optionally with a port, and no scheme or trailing slash.
            EndpointAddress theEndPointAddress = new EndpointAddress("https://" + this.WebServer + "/Ag3DemoWebServer/Ag3DemoWCFService.svc");
            // Transport security requires the https address built above.
            BasicHttpBinding theBasicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);

            // Each Login builds a new helper and subscribes to it, so handlers never pile up on a
            // shared client.
            WCFHelper theWCFHelper = new WCFHelper(theBasicHttpBinding,theEndPointAddress);
            theWCFHelper.ValidateLoginCompleted += new EventHandler<ValidateLoginCompletedEventArgs>(ValidateLogin_Completed);
            theWCFHelper.ValidateLoginAsync(this.EmailAddress, this.Password);

        }

        private void ValidateLogin_Completed(object sender, ValidateLoginCompletedEventArgs e) {

            this.WCFCallCompleted = true;

            // The cursor is reset before e.Result is read, because Result rethrows when the call
            // ended with an error. This restores the UI even then, and Error is read first.
            _guiHelper.SetDefaultCursor();

            if (e.Error != null || e.Result == null)
            {
                this.ShowDialog("An error has occurred while trying to login.");
            }
            else {

                MembershipDataModel.MembershipValidationInformation theMembershipValidationInformation = e.Result.ValidationInformation;

                if (theMembershipValidationInformation.MemberFound)
                {
   
                    MembershipDataModel theMemberShipDataModelOut = e.Result;
                    this.GotoUpdateProfileHandler(theMemberShipDataModelOut);
                }
                else {
                    //if the information was not right must of been an error
                    StringBuilder theErrorText = new StringBuilder();

                    // With EmailAddressRequired and PasswordRequired set and no ErrorMessage, the
                    // dialog reads this header, a blank line, then "Email Address is required."
                    // and "Password is required." on their own lines.
                    theErrorText.Append("The following errors have occurred.\n\n");

                    if (theMembershipValidationInformation.EmailAddressIsInvalid) theErrorText.Append("Login is invalid.\n");

                    if (theMembershipValidationInformation.EmailAddressRequired) theErrorText.Append("Email Address is required.\n");

                    if (theMembershipValidationInformation.PasswordRequired) theErrorText.Append("Password is required.\n");

                    // A service-side message, such as one placed here by the channel's error
                    // mapping, is appended last without a trailing newline.
                    if (theMembershipValidationInformation.ErrorMessage != null)
                    {
                        theErrorText.Append(theMembershipValidationInformation.ErrorMessage.ToString());
                    }

                    this.ShowDialog(theErrorText.ToString());
                }
            }
        }


    }
}
