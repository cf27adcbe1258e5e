/*
 * Supplies a client whose channel turns failed membership service calls into a returned
 * MembershipDataModel instead of a thrown exception. CreateChannel hands the client's proxy the
 * nested channel type, so the Begin/End pairs below run for each operation. Each Begin method
 * packs its parameters into an object array and starts the call by operation name, and the
 * matching End method completes it under the same name. Any exception from EndInvoke is caught and
 * reported through ValidationInformation, with HasErrors set and ErrorMessage holding the
 * exception's message, so callers must check those fields rather than catch exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.ServiceModel;
using Ag3DemoControllers.Ag3DemoWCFService;
using Ag3DemoDataModels;
using System.ServiceModel.Channels;

namespace Ag3DemoControllers
{
    public class Ag3DemoWCFServiceWrapper : Ag3DemoWCFServiceClient
    {
        /// <summary>
        /// Overrides the base client's channel creation so the proxy dispatches through the nested
        /// channel; passing this ties the channel to this client's endpoint and binding.
        /// </summary>
        protected override Ag3DemoWCFService.IAg3DemoWCFService CreateChannel()
        {
            return new Ag3DemoWCFServiceWrapper.Ag3DemoWCFServiceClientChannel(this);
        }

        /// <summary>
        /// Implements the contract's operations as asynchronous Begin/End pairs on top of
        /// ChannelBase, which does the message building and transport.
        /// </summary>
        private class Ag3DemoWCFServiceClientChannel : ChannelBase<IAg3DemoWCFService>, IAg3DemoWCFService
        {
            public Ag3DemoWCFServiceClientChannel(System.ServiceModel.ClientBase<IAg3DemoWCFService> client) :
                    base(client) { }

            public System.IAsyncResult BeginCreateRegistration(MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = membershipInformation;
                // The operation name string must match the contract operation exactly, and the
                // arguments are sent by position, so the array order must follow the operation's
                // parameters.
                System.IAsyncResult _result = base.BeginInvoke("CreateRegistration", _args, callback, asyncState);
                return _result;
            }

            public MembershipDataModel EndCreateRegistration(System.IAsyncResult result)
            {

                try {
                    // The operation has no out or ref parameters, so an empty array is passed for
                    // EndInvoke to fill.
                    object[] _args = new object[0];

                    MembershipDataModel _result = ((MembershipDataModel)(base.EndInvoke("CreateRegistration", _args, result)));
                    return _result;

                } catch (Exception ex) {
                    MembershipDataModel _result = new MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }

            }

            public System.IAsyncResult BeginValidateLogin(string emailAddress, string password, System.AsyncCallback callback, object asyncState)
            {
                // Email address goes at index 0 and password at index 1, the same order as this
                // method's parameters, because BeginInvoke sends them positionally.
                object[] _args = new object[2];
                _args[0] = emailAddress;
                _args[1] = password;
                System.IAsyncResult _result = base.BeginInvoke("ValidateLogin", _args, callback, asyncState);
                return _result;
            }

            public MembershipDataModel EndValidateLogin(System.IAsyncResult result)
            {
                try {
                    object[] _args = new object[0];
                    MembershipDataModel _result = ((MembershipDataModel)(base.EndInvoke("ValidateLogin", _args, result)));
                    return _result;

                } catch (Exception ex) {
                    MembershipDataModel _result = new MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }
            }

            public System.IAsyncResult BeginUpdateMembershipInformation(MembershipDataModel membershipInformation, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = membershipInformation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMembershipInformation", _args, callback, asyncState);
                return _result;
            }

            public MembershipDataModel EndUpdateMembershipInformation(System.IAsyncResult result)
            {
                try
                {
                    object[] _args = new object[0];
                    MembershipDataModel _result = ((MembershipDataModel)(base.EndInvoke("UpdateMembershipInformation", _args, result)));
                    return _result;

                }
                catch (Exception ex)
                {
                    // Same error mapping as the other End methods: the exception message lands in
                    // ErrorMessage and HasErrors is set.
                    MembershipDataModel _result = new MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }
            }

            public System.IAsyncResult BeginGetMembershipInformation(string emailAddress, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = emailAddress;
                System.IAsyncResult _result = base.BeginInvoke("GetMembershipInformation", _args, callback, asyncState);
                return _result;
            }

            public MembershipDataModel EndGetMembershipInformation(System.IAsyncResult result)
            {

                try {

                    // Only the returned model is read back; the empty array again reflects that no
                    // out parameters exist.
                    object[] _args = new object[0];
                    MembershipDataModel _result = ((MembershipDataModel)(base.EndInvoke("GetMembershipInformation", _args, result)));
                    return _result;

                } catch (Exception ex) {
                    MembershipDataModel _result = new MembershipDataModel();
                    _result.ValidationInformation.HasErrors = true;
                    _result.ValidationInformation.ErrorMessage = ex.Message.ToString();
                    return _result;
                }
                
            }


        }
    }
}
