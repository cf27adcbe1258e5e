/*
 * Checks Membership's validation flags by calling it in-process rather than through the web
 * service, with each test reading the returned model's ValidationInformation. The tests cover
 * registration, profile update, login and the static e-mail format check. Registrations use unique
 * e-mail addresses from NewMember, so runs can repeat against the same database without hitting
 * the duplicate-address rule by accident. Only the duplicate and update tests depend on rows that
 * earlier calls in the same test stored.
 */
using System;
using Ag3DemoDataModels;
using Ag3DemoServerComponents;
using Xunit;

namespace Ag3Demo.Tests
{
    /// <summary>
    /// Membership's rules, called directly against the SQL Server stand-in.
    /// </summary>
    [Collection("Database")]
    public class MembershipRulesTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own Membership;
        /// the state that tests share lives in the database.
        /// </summary>
        private readonly Membership _membership = new Membership();

        /// <summary>
        /// Builds a member that passes every registration rule, with matching password and
        /// confirmation; ServiceJobTests reuses it, which is why it is internal static.
        /// </summary>
        internal static MembershipDataModel NewMember(string firstName)
        {
            MembershipDataModel member = new MembershipDataModel();
            member.FirstName = firstName;
            member.LastName = "Tester";
            // The GUID's "N" format is 32 hex digits without hyphens, so "First" gives an address
            // like first.<32 hex digits> at the example domain, fresh on every call.
            member.EmailAddress = firstName.ToLowerInvariant() + "." + Guid.NewGuid().ToString("N") + "@example.com";
            member.Password = "secret";
            member.PasswordConfirmation = "secret";
            return member;
        }

        [Fact]
        public void RegistrationValidationFlagsEachMissingOrWrongFieldAndStoresNothing()
        {
            // A model with nothing set must be reported as missing each required field, not as
            // having a bad address or mismatched password, and nothing is stored.
            MembershipDataModel.MembershipValidationInformation empty = _membership.CreateRegistration(new MembershipDataModel()).ValidationInformation;
            Assert.True(empty.HasErrors);
            Assert.True(empty.FirstNameRequired && empty.LastNameRequired && empty.EmailAddressRequired && empty.PasswordRequired);
            Assert.False(empty.PasswordConfirmationFailed || empty.EmailAddressIsInvalid || empty.MemberCreated);

            // The names are valid here, so only the two wrong fields may be flagged: an address
            // with no at sign and a confirmation that differs from the password.
            MembershipDataModel wrong = NewMember("Wrong");
            wrong.EmailAddress = "wrong.example.com";
            wrong.PasswordConfirmation = "other";
            MembershipDataModel.MembershipValidationInformation wrongInfo = _membership.CreateRegistration(wrong).ValidationInformation;
            Assert.True(wrongInfo.HasErrors && wrongInfo.EmailAddressIsInvalid && wrongInfo.PasswordConfirmationFailed);
            Assert.False(wrongInfo.FirstNameRequired || wrongInfo.EmailAddressRequired || wrongInfo.MemberCreated);

            MembershipDataModel first = NewMember("First");
            Assert.True(_membership.CreateRegistration(first).ValidationInformation.MemberCreated);
            // The second registration copies the first one's address, so only the
            // duplicate-address rule can refuse it.
            MembershipDataModel again = NewMember("Again");
            again.EmailAddress = first.EmailAddress;
            MembershipDataModel.MembershipValidationInformation againInfo = _membership.CreateRegistration(again).ValidationInformation;
            Assert.True(againInfo.HasErrors && againInfo.EmailAddressAlreadyExists);
            Assert.False(againInfo.MemberCreated);
            // The stored row still carries the first member's name, which shows that the refused
            // registration overwrote nothing.
            Assert.Equal("First", _membership.GetMembershipInformation(first.EmailAddress).FirstName);
        }

        [Fact]
        public void UpdateValidationRefusesAnotherMembersEmailAddressButKeepsOnesOwn()
        {
            // Each registration's returned model is used as-is, so its EmailAddress and ID are
            // what the later update compares.
            MembershipDataModel one = _membership.CreateRegistration(NewMember("One"));
            MembershipDataModel other = _membership.CreateRegistration(NewMember("Other"));

            string ownEmailAddress = one.EmailAddress;
            // Taking the other member's address must be refused, and the other record must stay
            // unchanged.
            one.EmailAddress = other.EmailAddress;
            MembershipDataModel taken = _membership.UpdateMembershipInformation(one);
            Assert.True(taken.ValidationInformation.HasErrors && taken.ValidationInformation.EmailAddressAlreadyExists);
            Assert.False(taken.ValidationInformation.MemberInformationUpdated);
            Assert.Equal("Other", _membership.GetMembershipInformation(other.EmailAddress).FirstName);

            // Updating with the member's own unchanged address must succeed, so the duplicate
            // check has to leave out the member's own row.
            MembershipDataModel own = _membership.GetMembershipInformation(ownEmailAddress);
            own.City = "Springfield";
            Assert.True(_membership.UpdateMembershipInformation(own).ValidationInformation.MemberInformationUpdated);

            // Only the ID and a non-empty address with no at sign are set, so the names count as
            // missing and the address counts as invalid rather than missing.
            MembershipDataModel blank = new MembershipDataModel();
            blank.MembershipID = own.MembershipID;
            blank.EmailAddress = "blank";
            MembershipDataModel.MembershipValidationInformation blankInfo = _membership.UpdateMembershipInformation(blank).ValidationInformation;
            Assert.True(blankInfo.HasErrors && blankInfo.FirstNameRequired && blankInfo.LastNameRequired && blankInfo.EmailAddressIsInvalid);
            Assert.False(blankInfo.MemberInformationUpdated);
        }

        [Fact]
        public void LoginRequiresEmailAddressThenPassword()
        {
            // With both values null only the address is flagged, so the password is not checked
            // until an address is present.
            MembershipDataModel.MembershipValidationInformation noEmail = _membership.ValidateLogin(null, null).ValidationInformation;
            Assert.True(noEmail.HasErrors && noEmail.EmailAddressRequired);
            Assert.False(noEmail.PasswordRequired || noEmail.MemberFound);

            MembershipDataModel.MembershipValidationInformation noPassword = _membership.ValidateLogin("ann@example.com", "").ValidationInformation;
            Assert.True(noPassword.HasErrors && noPassword.PasswordRequired);
            Assert.False(noPassword.EmailAddressRequired || noPassword.MemberFound);
        }

        /// <summary>
        /// Valid cases need one at sign, a non-empty name before it and a dotted domain after it,
        /// and a hyphen in the domain is allowed; null, no at sign, an empty name, a doubled at
        /// sign, an empty domain or a domain with no dot each fail.
        /// </summary>
        [Theory]
        [InlineData("ann@example.com", true)]
        [InlineData("ann@my-example.com", true)]
        [InlineData(null, false)]
        [InlineData("ann.example.com", false)]
        [InlineData("@example.com", false)]
        [InlineData("ann@@example.com", false)]
        [InlineData("ann@", false)]
        [InlineData("ann@example", false)]
        public void EmailAddressCheck(string emailAddress, bool valid)
        {
            // IsEmailAddressValid is static, so it needs no Membership instance.
            Assert.Equal(valid, Membership.IsEmailAddressValid(emailAddress));
        }
    }
}
