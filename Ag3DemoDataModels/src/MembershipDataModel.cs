/*
 * Holds one member's account, address and states-list fields plus a nested object of outcome
 * flags, all marked for the data contract serializer. Each contract setter stores its field and
 * only then calls RaisePropertyChanged with the property's own name, so an override always reads
 * the new value. The base method is empty, so setting a property on a plain instance is a bare
 * assignment.
 */
#region using statements

using System.Runtime.Serialization;

#endregion

namespace Ag3DemoDataModels
{
    /// <summary>
    /// The member record that crosses the WCF service. The controllers derive from it and override
    /// RaisePropertyChanged to notify their bindings.
    /// </summary>
    [DataContract]
    public class MembershipDataModel
    {
        private string _emailAddress;
        private string _password;
        private string _passwordConfirmation;
        private string _firstName;
        private string _lastName;
        private string _addressLine1;
        private string _addressLine2;
        private string _city;
        private string _state;
        private string _zipCode;
        private long _membershipID;
        private string _listOfStates;
        private MembershipValidationInformation _validationInformation;

        /// <summary>
        /// Only code that creates an instance with new runs this. The data contract serializer
        /// skips constructors, so a received object's ValidationInformation holds whatever the
        /// message carried and may be null.
        /// </summary>
        public MembershipDataModel()
        {
            _validationInformation = new MembershipValidationInformation();
        }

        [DataMember]
        public string EmailAddress
        {
            get { return _emailAddress; }
            // As in every setter here, the notification is raised on each assignment, even when
            // the value is unchanged, and also while the serializer fills in a received object.
            set { _emailAddress = value; RaisePropertyChanged("EmailAddress"); }
        }

        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; RaisePropertyChanged("Password"); }
        }

        [DataMember]
        public string PasswordConfirmation
        {
            get { return _passwordConfirmation; }
            set { _passwordConfirmation = value; RaisePropertyChanged("PasswordConfirmation"); }
        }

        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; RaisePropertyChanged("FirstName"); }
        }

        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; RaisePropertyChanged("LastName"); }
        }

        [DataMember]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set { _addressLine1 = value; RaisePropertyChanged("AddressLine1"); }
        }

        [DataMember]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set { _addressLine2 = value; RaisePropertyChanged("AddressLine2"); }
        }

        [DataMember]
        public string City
        {
            get { return _city; }
            set { _city = value; RaisePropertyChanged("City"); }
        }

        [DataMember]
        public string State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        [DataMember]
        public string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; RaisePropertyChanged("ZipCode"); }
        }

        [DataMember]
        public long MembershipID
        {
            get { return _membershipID; }
            set { _membershipID = value; RaisePropertyChanged("MembershipID"); }
        }

        /// <summary>
        /// The XML of Membership.GetListOfStates.
        /// </summary>
        [DataMember]
        public string ListOfStates
        {
            get { return _listOfStates; }
            set { _listOfStates = value; RaisePropertyChanged("ListOfStates"); }
        }

        [DataMember]
        public MembershipValidationInformation ValidationInformation
        {
            get { return _validationInformation; }
            // Replacing the whole object is the only change that raises a notification. Setting a
            // flag inside it raises none, because the nested class has plain auto-properties.
            set { _validationInformation = value; RaisePropertyChanged("ValidationInformation"); }
        }

        /// <summary>
        /// Set by the login page's controller when its service call has come back; not sent.
        /// </summary>
        public bool WCFCallCompleted { get; set; }

        /// <summary>
        /// Receives exactly the name of the property just set; for example, it gets "ZipCode" after
        /// ZipCode is assigned. An override keyed on these strings stops matching if a property is
        /// renamed without its string.
        /// </summary>
        public virtual void RaisePropertyChanged(string propertyName)
        {
        }

        /// <summary>
        /// A fresh instance has every flag false and ErrorMessage null, so a flag reads true only
        /// if something has set it.
        /// </summary>
        [DataContract]
        public class MembershipValidationInformation
        {
            [DataMember]
            public bool HasErrors { get; set; }

            [DataMember]
            public string ErrorMessage { get; set; }

            [DataMember]
            public bool MemberFound { get; set; }

            [DataMember]
            public bool MemberCreated { get; set; }

            [DataMember]
            public bool MemberInformationUpdated { get; set; }

            [DataMember]
            public bool EmailAddressIsInvalid { get; set; }

            [DataMember]
            public bool EmailAddressRequired { get; set; }

            [DataMember]
            public bool EmailAddressAlreadyExists { get; set; }

            [DataMember]
            public bool PasswordRequired { get; set; }

            [DataMember]
            public bool PasswordConfirmationFailed { get; set; }

            [DataMember]
            public bool FirstNameRequired { get; set; }

            [DataMember]
            public bool LastNameRequired { get; set; }
        }
    }
}
