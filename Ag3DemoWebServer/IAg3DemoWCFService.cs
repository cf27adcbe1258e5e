/*
 * Declares the four WCF operations the clients call. Each returns a MembershipDataModel, so
 * results and validation flags come back inside that one object.
 */
using System.ServiceModel;
using Ag3DemoDataModels;

namespace Ag3DemoWebServer
{
    [ServiceContract]
    public interface IAg3DemoWCFService
    {
        [OperationContract]
        MembershipDataModel CreateRegistration(MembershipDataModel membershipInformation);

        [OperationContract]
        MembershipDataModel ValidateLogin(string emailAddress, string password);

        [OperationContract]
        MembershipDataModel UpdateMembershipInformation(MembershipDataModel membershipInformation);

        [OperationContract]
        MembershipDataModel GetMembershipInformation(string emailAddress);
    }
}
