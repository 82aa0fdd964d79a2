using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace FPOffer.Service_GestioneSerie {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Service_GestioneSerie.IGestioneSerie")]
    public interface IGestioneSerie {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGestioneSerie/GetListaSerie", ReplyAction="http://tempuri.org/IGestioneSerie/GetListaSerieResponse")]
        System.Data.DataSet GetListaSerie(int CodiceSoftwareChiamante, System.Collections.Generic.Dictionary<string, System.DateTime> SerieToCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGestioneSerie/GetListaSerieToDownload", ReplyAction="http://tempuri.org/IGestioneSerie/GetListaSerieToDownloadResponse")]
        System.Data.DataSet GetListaSerieToDownload(int CodiceSoftwareChiamante, System.Collections.Generic.Dictionary<string, System.DateTime> SerieToCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGestioneSerie/CheckUpgradeSerie", ReplyAction="http://tempuri.org/IGestioneSerie/CheckUpgradeSerieResponse")]
        bool CheckUpgradeSerie(int CodiceSoftwareChiamante, System.Collections.Generic.Dictionary<string, System.DateTime> SerieToCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGestioneSerie/WCF_Test_Active", ReplyAction="http://tempuri.org/IGestioneSerie/WCF_Test_ActiveResponse")]
        bool WCF_Test_Active();
    }
}
