/*
 * Wraps the generated service client so that finishing any of the four membership operations never
 * throws: each End method catches the exception and returns a new MembershipDataModel whose
 * ValidationInformation carries HasErrors and the exception message. The inherited Async methods
 * and Completed events keep working unchanged because they reach the service through Channel,
 * which CreateChannel here fills with the nested channel. Each Begin method packs its arguments by
 * position into an object array and starts the named operation. Callers must check
 * ValidationInformation.HasErrors on every result instead of relying on exceptions.
 */
namespace Ag3DemoControllers {
    using System;
    
    
    public class WCFHelper : Ag3DemoControllers.Ag3DemoWCFService.Ag3DemoWCFServiceClient {
        
        /// <summary>
        /// The constructors only forward their arguments to the generated client, so the rules for
        /// choosing an endpoint and binding are the base class's; this class keeps no state of its
        /// own.
        /// </summary>
        public WCFHelper() {
        }
        
        public WCFHelper(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public WCFHelper(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public WCFHelper(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public WCFHelper(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Every call through Channel, including the base class's *Async methods, goes through this
        /// channel. Service failures therefore come back as a member record; Error on the completed
        /// event args is set only when a call cannot be started.
        /// </summary>
        protected override Ag3DemoControllers.Ag3DemoWCFService.IAg3DemoWCFService CreateChannel() {
            // Qualifying the name with WCFHelper selects this class's nested channel, not the
            // generated client's private channel of the same name.
            return new WCFHelper.Ag3DemoWCFServiceClientChannel(this);
        }
        
        /// <summary>
        /// The operation name strings below must match the contract's operation names, and the
        /// Begin and End of one operation must pass the same string.
        /// </summary>
        private class Ag3DemoWCFServiceClientChannel : System.ServiceModel.ClientBase<Ag3DemoControllers.Ag3DemoWCFService.IAg3DemoWCFService>.ChannelBase<Ag3DemoControllers.Ag3DemoWCFService.IAg3DemoWCFService>, Ag3DemoControllers.Ag3DemoWCFService.IAg3DemoWCFService {
            
            public Ag3DemoWCFServiceClientChannel(System.ServiceModel.ClientBase<Ag3DemoControllers.Ag3DemoWCFService.IAg3DemoWCFService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCreateRegistration(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState) {
                // The argument array holds only inputs, in the order the contract declares them.
                object[] _args = new object[1];
                _args[0] = membershipInformation;
                System.IAsyncResult _result = base.BeginInvoke("CreateRegistration", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndCreateRegistration(System.IAsyncResult result) {
                // An empty array is passed because these operations return their result directly
                // and have no out or ref parameters.
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result;
                // Any exception from EndInvoke, such as a service fault, a timeout or a failed
                // cast of the reply, lands in the catch below; a null reply passes through as
                // null.
                try
                {
                    _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("CreateRegistration", _args, result)));
                    return _result;
                }
                catch (Exception ex)
                {
                    // Apart from the two validation fields, the fallback record keeps its
                    // constructor defaults, so none of its data fields reflect the server. For
                    // example, a timeout gives HasErrors true and ErrorMessage set to the timeout
                    // exception's message.
                    _result = new Ag3DemoDataModels.MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    // Message is already a string, so ToString returns the same text.
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }            
                 
            }

            public System.IAsyncResult BeginValidateLogin(string emailAddress, string password, System.AsyncCallback callback, object asyncState) {
                // The email address goes in slot 0 and the password in slot 1, matching the
                // contract's parameter order.
                object[] _args = new object[2];
                _args[0] = emailAddress;
                _args[1] = password;
                System.IAsyncResult _result = base.BeginInvoke("ValidateLogin", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndValidateLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result;
                try
                {
                    // A rejected login is whatever the service returns; only exceptions are
                    // converted here.
                    _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("ValidateLogin", _args, result)));
                    return _result;
                }
                catch (Exception ex)
                {
                    _result = new Ag3DemoDataModels.MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }   
                    
               
            }
            
            public System.IAsyncResult BeginUpdateMembershipInformation(Ag3DemoDataModels.MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = membershipInformation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMembershipInformation", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndUpdateMembershipInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result;
                try
                {
                    // Same conversion as for registration: a failed update comes back as an error
                    // record rather than the updated member.
                    _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("UpdateMembershipInformation", _args, result)));
                    return _result;
                }
                catch (Exception ex)
                {
                    _result = new Ag3DemoDataModels.MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }   
                    
                
            }
            
            public System.IAsyncResult BeginGetMembershipInformation(string emailAddress, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                // The email address is the only input and goes in slot 0.
                _args[0] = emailAddress;
                System.IAsyncResult _result = base.BeginInvoke("GetMembershipInformation", _args, callback, asyncState);
                return _result;
            }
            
            public Ag3DemoDataModels.MembershipDataModel EndGetMembershipInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                Ag3DemoDataModels.MembershipDataModel _result;
                try
                {
                    // A failure here also returns a fresh error record, so callers cannot tell a
                    // lookup failure from other errors except by ErrorMessage.
                    _result = ((Ag3DemoDataModels.MembershipDataModel)(base.EndInvoke("GetMembershipInformation", _args, result)));
                    return _result;
                }
                catch (Exception ex)
                {
                    _result = new Ag3DemoDataModels.MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }   
                                    
                
            }
        }
    }
}
