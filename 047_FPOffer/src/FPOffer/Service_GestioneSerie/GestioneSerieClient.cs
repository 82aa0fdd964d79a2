namespace FPOffer.Service_GestioneSerie {
    using System.Data;
    
    /// <summary>
    /// Il client per il contratto WCF denominato IGestioneSerie.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GestioneSerieClient : System.ServiceModel.ClientBase<FPOffer.Service_GestioneSerie.IGestioneSerie>, FPOffer.Service_GestioneSerie.IGestioneSerie {
        
        public GestioneSerieClient() {
        }
        
        public GestioneSerieClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GestioneSerieClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GestioneSerieClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GestioneSerieClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet GetListaSerie(int CodiceSoftwareChiamante, System.Collections.Generic.Dictionary<string, System.DateTime> SerieToCheck) {
            return base.Channel.GetListaSerie(CodiceSoftwareChiamante, SerieToCheck);
        }
        
        public System.Data.DataSet GetListaSerieToDownload(int CodiceSoftwareChiamante, System.Collections.Generic.Dictionary<string, System.DateTime> SerieToCheck) {
            return base.Channel.GetListaSerieToDownload(CodiceSoftwareChiamante, SerieToCheck);
        }
        
        public bool CheckUpgradeSerie(int CodiceSoftwareChiamante, System.Collections.Generic.Dictionary<string, System.DateTime> SerieToCheck) {
            return base.Channel.CheckUpgradeSerie(CodiceSoftwareChiamante, SerieToCheck);
        }
        
        public bool WCF_Test_Active() {
            return base.Channel.WCF_Test_Active();
        }
    }
}
