namespace Ag3DemoControllers.Ag3DemoWCFService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreateRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public CreateRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Ag3DemoDataModels.MembershipDataModel Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Ag3DemoDataModels.MembershipDataModel)(this.results[0]));
            }
        }
    }
}
