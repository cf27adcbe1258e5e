/*
 * Implements the four operations of the service contract. Each call's arguments go unchanged to a
 * Membership object created for that call alone, and its result is returned as is. This class
 * keeps no state between calls, and any exception Membership throws is not handled here.
 */
using Ag3DemoDataModels;
using Ag3DemoServerComponents;

namespace Ag3DemoWebServer
{
    /// <summary>
    /// Hands each call to the Membership component.
    /// </summary>
    public class Ag3DemoWCFService : IAg3DemoWCFService
    {
        public MembershipDataModel CreateRegistration(MembershipDataModel membershipInformation)
        {
            Membership membership = new Membership();
            return membership.CreateRegistration(membershipInformation);
        }

        public MembershipDataModel ValidateLogin(string emailAddress, string password)
        {
            Membership membership = new Membership();
            return membership.ValidateLogin(emailAddress, password);
        }

        public MembershipDataModel UpdateMembershipInformation(MembershipDataModel membershipInformation)
        {
            Membership membership = new Membership();
            return membership.UpdateMembershipInformation(membershipInformation);
        }

        public MembershipDataModel GetMembershipInformation(string emailAddress)
        {
            Membership membership = new Membership();
            return membership.GetMembershipInformation(emailAddress);
        }
    }
}
