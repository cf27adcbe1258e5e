/*
 * Loads, shows and saves a member's profile through the web service. GetMembershipInformation
 * requests the record for an email address. Its completion handler either copies the returned
 * fields into the inherited model and parses the returned XML list of states into UnitedStates, or
 * it shows an error dialog. SetStateDisplayValue and States_SelectionChanged keep a state combo
 * box and the State abbreviation in step. Update sends the edited fields back and reports success
 * or the server's validation flags through ShowDialog. WebServer, ShowDialog and GotoLoginPage
 * must be set before these calls, since the code uses them without checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.ServiceModel;
using System.Xml.Linq;
using Ag3DemoDataModels;
using Ag3DemoControllers.Ag3DemoWCFService;
using System.Text;

namespace Ag3DemoControllers
{
      public class UpdateProfileController: MembershipDataModel, INotifyPropertyChanged
      {
            public delegate void ShowDialogDelegate(string errorMessage);
            public delegate void GotoLoginPageDelegate();

            /// <summary>
            /// Holds a deferred LINQ query, so every enumeration re-runs the sort over the parsed
            /// document. It stays null until LoadStates receives a non-null list.
            /// </summary>
            public IEnumerable<States> UnitedStates;
            public List<States> unitedStates;
            private GUIHelper _guiHelper;
            private string _webServer;

            public UpdateProfileController()
            {
                  _guiHelper = new GUIHelper();
            }

            public ShowDialogDelegate ShowDialog;
            public GotoLoginPageDelegate GotoLoginPage;

            public string WebServer
            {
                  get { return _webServer; }
                  set { _webServer = value; }
            }

            #region INotifyPropertyChanged Members
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises PropertyChanged only when a handler is attached, which lets the inherited
            /// model's hook notify bindings on this controller.
            /// </summary>
            public override void RaisePropertyChanged(string propertyName)
            {
                  if (PropertyChanged != null)
                  {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                  }
            }
            #endregion

            /// <summary>
            /// This method sets no wait cursor, yet the completion handler still resets the cursor
            /// to default.
            /// </summary>
            public void GetMembershipInformation(string emailAddress)
            {
                  EndpointAddress address = new EndpointAddress("http://" + WebServer + "/Ag3DemoWebServer/Ag3DemoWCFService.svc");
                  BasicHttpBinding binding = new BasicHttpBinding();

                  WCFHelper wcfHelper = new WCFHelper(binding, address);
                  // The handler is attached before the async call so the completion event cannot
                  // be missed. A new helper is created per request.
                  wcfHelper.GetMembershipInformationCompleted += new EventHandler<GetMembershipInformationCompletedEventArgs>(GetMembershipInformation_Completed);
                  wcfHelper.GetMembershipInformationAsync(emailAddress);
            }

            void GetMembershipInformation_Completed(object sender, GetMembershipInformationCompletedEventArgs e)
            {
                  _guiHelper.SetDefaultCursor();

                  // Result rethrows when the call ended with an error, so Error is read first.
                  if (e.Error != null || e.Result == null)
                  {
                        ShowDialog("An error has occurred while trying to get the membership information.");
                  }
                  else if (e.Result.ValidationInformation.MemberFound)
                  {
                        // The server's flag, not a null check, decides whether the record counts
                        // as found.
                        DisplayMembershipInformation(e.Result);
                  }
                  else
                  {
                        // When the member is not found, the server's message replaces the default
                        // "not found" line rather than being added to it.
                        StringBuilder ErrorMessage = new StringBuilder();
                        ErrorMessage.Append("The following errors have occurred.\n\n");
                        if (e.Result.ValidationInformation.ErrorMessage != null)
                        {
                              ErrorMessage.Append(e.Result.ValidationInformation.ErrorMessage.ToString());
                        }
                        else
                        {
                              ErrorMessage.Append("Membership information was not found.\n");
                        }
                        ShowDialog(ErrorMessage.ToString());
                  }
            }

            /// <summary>
            /// Copies the profile fields but no passwords. MembershipID is kept because Update
            /// sends it back to identify the record.
            /// </summary>
            public void DisplayMembershipInformation(MembershipDataModel membershipInformation)
            {
                  EmailAddress = membershipInformation.EmailAddress;
                  FirstName = membershipInformation.FirstName;
                  LastName = membershipInformation.LastName;
                  AddressLine1 = membershipInformation.AddressLine1;
                  AddressLine2 = membershipInformation.AddressLine2;
                  City = membershipInformation.City;
                  State = membershipInformation.State;
                  ZipCode = membershipInformation.ZipCode;
                  MembershipID = membershipInformation.MembershipID;
                  // The states are loaded after State is set, so a later SetStateDisplayValue call
                  // can match the stored abbreviation against the new list.
                  LoadStates(membershipInformation.ListOfStates);
            }

            public void LoadStates(string listOfStates)
            {
                  // A null list leaves any earlier UnitedStates unchanged.
                  if (listOfStates == null) return;
                  // Malformed XML makes Parse throw, and nothing here catches the exception.
                  XDocument Document = XDocument.Parse(listOfStates);

                  // Each STATES element becomes one States entry, sorted by its STATE text. A
                  // missing ABBREVIATION or STATE child casts to null rather than throwing.
                  UnitedStates =
                      from state in Document.Descendants("STATES")
                      orderby (string)state.Element("STATE")
                      select new States()
                      {
                            Abbreviation = (string)state.Element("ABBREVIATION"),
                            StateName = (string)state.Element("STATE")
                      };
            }

            /// <summary>
            /// The sender must be the ComboBox showing UnitedStates in the same order, because the
            /// match is found by position. For example, with the sorted list Alabama, Alaska,
            /// Arizona and State "AK", the loop ends with SelectedIndex 1. The loop never stops
            /// early, so if an abbreviation repeats, the last match wins.
            /// </summary>
            public void SetStateDisplayValue(object sender)
            {
                  if (UnitedStates == null) return;
                  ComboBox CB = (ComboBox)sender;

                  int Index = 0;
                  int SelectedIndex = -1;

                  foreach (States States in UnitedStates)
                  {
                        if (States.Abbreviation == State)
                        {
                              SelectedIndex = Index;
                        }
                        Index++;
                  }

                  // With no match, this assigns -1 and leaves the box with nothing selected.
                  CB.SelectedIndex = SelectedIndex;
            }

            public void States_SelectionChanged(object sender, SelectionChangedEventArgs e)
            {
                  ComboBox CB = (ComboBox)sender;
                  // The as cast yields null when the selection is cleared or the item is not a
                  // States, and in that case State keeps its value.
                  States States = CB.SelectedItem as States;
                  // SetStateDisplayValue clears the selection (index -1) when no state matches.
                  if (States != null) State = States.Abbreviation;
            }

            public void Logout(object sender, RoutedEventArgs e)
            {
                  // Throws NullReferenceException if the view has not assigned GotoLoginPage.
                  GotoLoginPage();
            }

            public void Update(object sender, RoutedEventArgs e)
            {
                  // The wait cursor lasts until UpdateMembershipInformation_Completed resets it.
                  _guiHelper.SetWaitCursor(sender);

                  // Only the profile fields and MembershipID are sent; the password fields are
                  // left unset in the request.
                  MembershipDataModel membershipInformation = new MembershipDataModel();
                  membershipInformation.MembershipID = MembershipID;
                  membershipInformation.EmailAddress = EmailAddress;
                  membershipInformation.FirstName = FirstName;
                  membershipInformation.LastName = LastName;
                  membershipInformation.AddressLine1 = AddressLine1;
                  membershipInformation.AddressLine2 = AddressLine2;
                  membershipInformation.City = City;
                  membershipInformation.State = State;
                  membershipInformation.ZipCode = ZipCode;

                  EndpointAddress address = new EndpointAddress("http://" + WebServer + "/Ag3DemoWebServer/Ag3DemoWCFService.svc");
                  BasicHttpBinding binding = new BasicHttpBinding();

                  // A new helper is created per update, and its completion handler is attached
                  // before the async call starts.
                  WCFHelper wcfHelper = new WCFHelper(binding, address);
                  wcfHelper.UpdateMembershipInformationCompleted += new EventHandler<UpdateMembershipInformationCompletedEventArgs>(UpdateMembershipInformation_Completed);
                  wcfHelper.UpdateMembershipInformationAsync(membershipInformation);
            }

            void UpdateMembershipInformation_Completed(object sender, UpdateMembershipInformationCompletedEventArgs e)
            {
                  // The cursor resets before any branch, so every outcome restores it.
                  _guiHelper.SetDefaultCursor();

                  // Result rethrows when the call ended with an error, so Error is read first.
                  if (e.Error != null || e.Result == null)
                  {
                        ShowDialog("An error has occurred while trying to login.");
                  }
                  else
                  {
                        MembershipValidationInformation ValidationInformation = e.Result.ValidationInformation;
                        // Success is reported only through a dialog; the controller's fields stay
                        // as the user edited them.
                        if (ValidationInformation.MemberInformationUpdated)
                        {
                              ShowDialog("Membership information has been updated.");
                        }
                        else
                        {
                              // Builds the same message as registration but without the password
                              // checks, since the update request carries no passwords. Server text
                              // is appended after the flag lines.
                              StringBuilder ErrorMessage = new StringBuilder();
                              ErrorMessage.Append("The following errors have occurred.\n\n");

                              if (ValidationInformation.EmailAddressAlreadyExists) ErrorMessage.Append("Email Address already exists.\n");
                              if (ValidationInformation.EmailAddressIsInvalid) ErrorMessage.Append("Email Address is invalid.\n");
                              if (ValidationInformation.EmailAddressRequired) ErrorMessage.Append("Email Address is required.\n");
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
      }
}
