/*
 * A WCF service contract with four operations, each keyed by an activation key id: a key check, a
 * version query, a version update and a bulk info DataSet.
 */
namespace BRATEMEX.DRADETIAService {
    using System.ServiceModel;

    /// <summary>The registration/update SOAP service contract that JBLRServiceSoapClient calls.</summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "DRADETIAService.JBLRServiceSoap")]
    internal interface JBLRServiceSoap {
        /// <summary>
        /// ReplyAction "*" lets each operation accept a reply carrying any action header.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/CheckKey", ReplyAction = "*")]
        bool CheckKey(string activationkeyId);

        [OperationContract(Action = "http://tempuri.org/SoftwareVersion", ReplyAction = "*")]
        string SoftwareVersion(string activationkeyId);

        [OperationContract(Action = "http://tempuri.org/UpdateSoftwareVersion", ReplyAction = "*")]
        string UpdateSoftwareVersion(string activationkeyId, string softwareVersion);

        [OperationContract(Action = "http://tempuri.org/GetAllInfo", ReplyAction = "*")]
        System.Data.DataSet GetAllInfo(string activationkeyId);
    }
}
