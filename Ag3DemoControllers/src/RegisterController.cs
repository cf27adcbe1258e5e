/*
 * Runs the member registration form. The password-box handlers copy each box's text into the
 * inherited Password and PasswordConfirmation fields, and the register button sets a wait cursor
 * and sends the collected fields to the web service asynchronously. The completion handler
 * restores the cursor and then does one of two things. It either hands the model the server
 * returned to GotoUpdateProfileHandler, or it builds one dialog listing every validation flag the
 * server set. WebServer must be set before a registration is sent, and the public delegate fields
 * must be assigned before the events that call them fire, because each is invoked without a null
 * check.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.ServiceModel;
using Ag3DemoDataModels;
using Ag3DemoControllers.Ag3DemoWCFService;
using System.Text;

namespace Ag3DemoControllers
{
      /// <summary>
      /// Inherits MembershipDataModel, so the controller itself holds the form's field values that
      /// CreateMemberRegistration later copies into the request.
      /// </summary>
      public class RegisterController : MembershipDataModel, INotifyPropertyChanged
      {
            public delegate void GotoUpdateProfileDelegate(MembershipDataModel membershipInformation);
            public delegate void GotoLoginPageDelegate();
            public delegate void ShowDialogDelegate(string message);

            private GUIHelper _guiHelper;

            public GotoUpdateProfileDelegate GotoUpdateProfileHandler;
            public GotoLoginPageDelegate GotoLoginPageHandler;
            public ShowDialogDelegate ShowDialog;
            private string _webServer;

            public string WebServer
            {
                  get { return _webServer; }
                  set { _webServer = value; }
            }

            public RegisterController()
            {
                  _guiHelper = new GUIHelper();
            }

            #region INotifyPropertyChanged Members
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Overrides the base model's hook so notifications go out through this class's
            /// PropertyChanged event; with no subscriber it does nothing.
            /// </summary>
            public override void RaisePropertyChanged(string propertyName)
            {
                  if (PropertyChanged != null)
                  {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                  }
            }
            #endregion

            public void GotoLoginPage(object sender, RoutedEventArgs e)
            {
                  // Throws NullReferenceException if the view has not assigned
                  // GotoLoginPageHandler.
                  GotoLoginPageHandler();
            }

            public void CreateRegistration(object sender, RoutedEventArgs e)
            {
                  // The wait cursor stays until CreateRegistration_Completed resets it, so it also
                  // covers the network round trip.
                  _guiHelper.SetWaitCursor(sender);
                  CreateMemberRegistration();
            }

            public void CreateMemberRegistration()
            {
                  // The password travels in this call, so it goes over https, as the login does.
                  EndpointAddress address = new EndpointAddress("https://" + WebServer + "/Ag3DemoWebServer/Ag3DemoWCFService.svc");
                  // Transport security requires the https scheme used in the address above; the
                  // two must change together.
                  BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);

                  // A new helper is built for each registration, and the completion handler is
                  // attached before the async call starts so its result is not missed.
                  WCFHelper wcfHelper = new WCFHelper(binding, address);
                  wcfHelper.CreateRegistrationCompleted += new EventHandler<CreateRegistrationCompletedEventArgs>(CreateRegistration_Completed);

                  // Only these five fields go into a fresh model, so the request carries
                  // registration data and nothing else the controller holds.
                  MembershipDataModel membershipInformation = new MembershipDataModel();
                  membershipInformation.EmailAddress = EmailAddress;
                  membershipInformation.Password = Password;
                  membershipInformation.PasswordConfirmation = PasswordConfirmation;
                  membershipInformation.FirstName = FirstName;
                  membershipInformation.LastName = LastName;
                  wcfHelper.CreateRegistrationAsync(membershipInformation);
            }

            void CreateRegistration_Completed(object sender, CreateRegistrationCompletedEventArgs e)
            {
                  // The cursor is restored before any branch, so it returns to default on success,
                  // validation failure and transport error alike.
                  _guiHelper.SetDefaultCursor();

                  // Result rethrows when the call ended with an error, so Error is read first.
                  if (e.Error != null || e.Result == null)
                  {
                        ShowDialog("An error has occurred while trying to register.");
                  }
                  else
                  {
                        MembershipValidationInformation ValidationInformation = e.Result.ValidationInformation;
                        if (ValidationInformation.MemberCreated)
                        {
                              // The server's returned model, not this controller, is what the
                              // update-profile page receives.
                              MembershipDataModel membershipInformation = e.Result;
                              GotoUpdateProfileHandler(membershipInformation);

                        }
                        else
                        {
                              // Each flag is checked on its own, so several lines can appear. For
                              // example, with EmailAddressRequired and PasswordRequired both set,
                              // the dialog shows the header, a blank line, "Email Address is
                              // required." and "Password is required.", with any server text
                              // appended last.
                              StringBuilder ErrorMessage = new StringBuilder();
                              ErrorMessage.Append("The following errors have occurred.\n\n");

                              if (ValidationInformation.EmailAddressAlreadyExists) ErrorMessage.Append("Email Address already exists.\n");
                              if (ValidationInformation.EmailAddressIsInvalid) ErrorMessage.Append("Email Address is invalid.\n");
                              if (ValidationInformation.EmailAddressRequired) ErrorMessage.Append("Email Address is required.\n");
                              if (ValidationInformation.PasswordRequired) ErrorMessage.Append("Password is required.\n");
                              if (ValidationInformation.PasswordConfirmationFailed) ErrorMessage.Append("Password confirmation does not match.\n");
                              if (ValidationInformation.LastNameRequired) ErrorMessage.Append("Last Name required.\n");
                              if (ValidationInformation.FirstNameRequired) ErrorMessage.Append("First Name required.\n");

                              if (ValidationInformation.ErrorMessage != null)
                              {
                                    ErrorMessage.Append(ValidationInformation.ErrorMessage.ToString());
                              }
                              ShowDialog(ErrorMessage.ToString());
                        }
                  }
            }

            public void OriginalPasswordChangedHandler(object sender, RoutedEventArgs args)
            {
                  PasswordBox cur = (PasswordBox)sender;
                  // The sender must be a PasswordBox, or the cast throws InvalidCastException. The
                  // text replaces Password on every change, so the value sent is the box's latest
                  // content.
                  Password = cur.Password.ToString();
            }

            public void ConfirmationPasswordChangedHandler(object sender, RoutedEventArgs args)
            {
                  PasswordBox cur = (PasswordBox)sender;
                  PasswordConfirmation = cur.Password.ToString();
            }
      }
}
