namespace Ag3DemoControllers.Ag3DemoWCFService {
    using System.ServiceModel;
    using Ag3DemoDataModels;
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Ag3DemoWCFService.IAg3DemoWCFService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface IAg3DemoWCFService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAg3DemoWCFService/CreateRegistration", ReplyAction="http://tempuri.org/IAg3DemoWCFService/CreateRegistrationResponse")]
        System.IAsyncResult BeginCreateRegistration(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState);
        
        Ag3DemoDataModels.MembershipDataModel EndCreateRegistration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAg3DemoWCFService/ValidateLogin", ReplyAction="http://tempuri.org/IAg3DemoWCFService/ValidateLoginResponse")]
        System.IAsyncResult BeginValidateLogin(string emailAddress, string password, System.AsyncCallback callback, object asyncState);
        
        Ag3DemoDataModels.MembershipDataModel EndValidateLogin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAg3DemoWCFService/UpdateMembershipInformation", ReplyAction="http://tempuri.org/IAg3DemoWCFService/UpdateMembershipInformationResponse")]
        System.IAsyncResult BeginUpdateMembershipInformation(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState);
        
        Ag3DemoDataModels.MembershipDataModel EndUpdateMembershipInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAg3DemoWCFService/GetMembershipInformation", ReplyAction="http://tempuri.org/IAg3DemoWCFService/GetMembershipInformationResponse")]
        System.IAsyncResult BeginGetMembershipInformation(string emailAddress, System.AsyncCallback callback, object asyncState);
        
        Ag3DemoDataModels.MembershipDataModel EndGetMembershipInformation(System.IAsyncResult result);
    }
}
