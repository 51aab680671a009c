namespace BRATEMEX.DRADETIAService {
    using System.Data;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class JBLRServiceSoapClient : System.ServiceModel.ClientBase<JBLRServiceSoap>, JBLRServiceSoap {
        
        public JBLRServiceSoapClient() {
        }
        
        public JBLRServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public JBLRServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public JBLRServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public JBLRServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool CheckKey(string activationkeyId) {
            return base.Channel.CheckKey(activationkeyId);
        }
        
        public string SoftwareVersion(string activationkeyId) {
            return base.Channel.SoftwareVersion(activationkeyId);
        }
        
        public string UpdateSoftwareVersion(string activationkeyId, string softwareVersion) {
            return base.Channel.UpdateSoftwareVersion(activationkeyId, softwareVersion);
        }
        
        public System.Data.DataSet GetAllInfo(string activationkeyId) {
            return base.Channel.GetAllInfo(activationkeyId);
        }
    }
}
