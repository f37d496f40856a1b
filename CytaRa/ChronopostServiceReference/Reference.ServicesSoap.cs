namespace CytaRa.ChronopostServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegistarExpedicao4Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao4Response", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicao4ResponseBody Body;
        
        public RegistarExpedicao4Response() {
        }
        
        public RegistarExpedicao4Response(CytaRa.ChronopostServiceReference.RegistarExpedicao4ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class RegistarExpedicao4ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CytaRa.ChronopostServiceReference.RespostaPDF RegistarExpedicao4Result;
        
        public RegistarExpedicao4ResponseBody() {
        }
        
        public RegistarExpedicao4ResponseBody(CytaRa.ChronopostServiceReference.RespostaPDF RegistarExpedicao4Result) {
            this.RegistarExpedicao4Result = RegistarExpedicao4Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServicesSoapClient : System.ServiceModel.ClientBase<CytaRa.ChronopostServiceReference.ServicesSoap>, CytaRa.ChronopostServiceReference.ServicesSoap {
        
        public ServicesSoapClient() {
        }
        
        public ServicesSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServicesSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServicesSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServicesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.ResultadoPagamentoResponse CytaRa.ChronopostServiceReference.ServicesSoap.ResultadoPagamento(CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest request) {
            return base.Channel.ResultadoPagamento(request);
        }
        
        public CytaRa.ChronopostServiceReference.PaymentResult ResultadoPagamento(string token, string expedicaoID, string valorPagar, string resultado) {
            CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest inValue = new CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.ResultadoPagamentoRequestBody();
            inValue.Body.token = token;
            inValue.Body.expedicaoID = expedicaoID;
            inValue.Body.valorPagar = valorPagar;
            inValue.Body.resultado = resultado;
            CytaRa.ChronopostServiceReference.ResultadoPagamentoResponse retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).ResultadoPagamento(inValue);
            return retVal.Body.ResultadoPagamentoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.ResultadoPagamentoResponse> CytaRa.ChronopostServiceReference.ServicesSoap.ResultadoPagamentoAsync(CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest request) {
            return base.Channel.ResultadoPagamentoAsync(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.ResultadoPagamentoResponse> ResultadoPagamentoAsync(string token, string expedicaoID, string valorPagar, string resultado) {
            CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest inValue = new CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.ResultadoPagamentoRequestBody();
            inValue.Body.token = token;
            inValue.Body.expedicaoID = expedicaoID;
            inValue.Body.valorPagar = valorPagar;
            inValue.Body.resultado = resultado;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).ResultadoPagamentoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponse CytaRa.ChronopostServiceReference.ServicesSoap.IniciaAutenticacao(CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest request) {
            return base.Channel.IniciaAutenticacao(request);
        }
        
        public CytaRa.ChronopostServiceReference.AuthenticationResult IniciaAutenticacao(string token, string data) {
            CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest inValue = new CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequestBody();
            inValue.Body.token = token;
            inValue.Body.data = data;
            CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponse retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).IniciaAutenticacao(inValue);
            return retVal.Body.IniciaAutenticacaoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponse> CytaRa.ChronopostServiceReference.ServicesSoap.IniciaAutenticacaoAsync(CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest request) {
            return base.Channel.IniciaAutenticacaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponse> IniciaAutenticacaoAsync(string token, string data) {
            CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest inValue = new CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequestBody();
            inValue.Body.token = token;
            inValue.Body.data = data;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).IniciaAutenticacaoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.ConfirmarTokenResponse CytaRa.ChronopostServiceReference.ServicesSoap.ConfirmarToken(CytaRa.ChronopostServiceReference.ConfirmarTokenRequest request) {
            return base.Channel.ConfirmarToken(request);
        }
        
        public bool ConfirmarToken(string token) {
            CytaRa.ChronopostServiceReference.ConfirmarTokenRequest inValue = new CytaRa.ChronopostServiceReference.ConfirmarTokenRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.ConfirmarTokenRequestBody();
            inValue.Body.token = token;
            CytaRa.ChronopostServiceReference.ConfirmarTokenResponse retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).ConfirmarToken(inValue);
            return retVal.Body.ConfirmarTokenResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.ConfirmarTokenResponse> CytaRa.ChronopostServiceReference.ServicesSoap.ConfirmarTokenAsync(CytaRa.ChronopostServiceReference.ConfirmarTokenRequest request) {
            return base.Channel.ConfirmarTokenAsync(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.ConfirmarTokenResponse> ConfirmarTokenAsync(string token) {
            CytaRa.ChronopostServiceReference.ConfirmarTokenRequest inValue = new CytaRa.ChronopostServiceReference.ConfirmarTokenRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.ConfirmarTokenRequestBody();
            inValue.Body.token = token;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).ConfirmarTokenAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.RegistarExpedicaoResponse CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao(CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest request) {
            return base.Channel.RegistarExpedicao(request);
        }
        
        public CytaRa.ChronopostServiceReference.Resposta RegistarExpedicao(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao expedicao, string tipoResposta, string enviarEmail, string email) {
            CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicaoRequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            CytaRa.ChronopostServiceReference.RegistarExpedicaoResponse retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao(inValue);
            return retVal.Body.RegistarExpedicaoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicaoResponse> CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicaoAsync(CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest request) {
            return base.Channel.RegistarExpedicaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicaoResponse> RegistarExpedicaoAsync(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao expedicao, string tipoResposta, string enviarEmail, string email) {
            CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicaoRequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicaoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.RegistarExpedicao2Response CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao2(CytaRa.ChronopostServiceReference.RegistarExpedicao2Request request) {
            return base.Channel.RegistarExpedicao2(request);
        }
        
        public CytaRa.ChronopostServiceReference.Resposta RegistarExpedicao2(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao expedicao, string tipoResposta, string enviarEmail, string email, string tipoEtiqueta) {
            CytaRa.ChronopostServiceReference.RegistarExpedicao2Request inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicao2Request();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicao2RequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            inValue.Body.tipoEtiqueta = tipoEtiqueta;
            CytaRa.ChronopostServiceReference.RegistarExpedicao2Response retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao2(inValue);
            return retVal.Body.RegistarExpedicao2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao2Response> CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao2Async(CytaRa.ChronopostServiceReference.RegistarExpedicao2Request request) {
            return base.Channel.RegistarExpedicao2Async(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao2Response> RegistarExpedicao2Async(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao expedicao, string tipoResposta, string enviarEmail, string email, string tipoEtiqueta) {
            CytaRa.ChronopostServiceReference.RegistarExpedicao2Request inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicao2Request();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicao2RequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            inValue.Body.tipoEtiqueta = tipoEtiqueta;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.RegistarExpedicao3Response CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao3(CytaRa.ChronopostServiceReference.RegistarExpedicao3Request request) {
            return base.Channel.RegistarExpedicao3(request);
        }
        
        public CytaRa.ChronopostServiceReference.Resposta RegistarExpedicao3(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao2 expedicao, string tipoResposta, string enviarEmail, string email, string tipoEtiqueta) {
            CytaRa.ChronopostServiceReference.RegistarExpedicao3Request inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicao3Request();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicao3RequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            inValue.Body.tipoEtiqueta = tipoEtiqueta;
            CytaRa.ChronopostServiceReference.RegistarExpedicao3Response retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao3(inValue);
            return retVal.Body.RegistarExpedicao3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao3Response> CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao3Async(CytaRa.ChronopostServiceReference.RegistarExpedicao3Request request) {
            return base.Channel.RegistarExpedicao3Async(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao3Response> RegistarExpedicao3Async(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao2 expedicao, string tipoResposta, string enviarEmail, string email, string tipoEtiqueta) {
            CytaRa.ChronopostServiceReference.RegistarExpedicao3Request inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicao3Request();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicao3RequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            inValue.Body.tipoEtiqueta = tipoEtiqueta;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CytaRa.ChronopostServiceReference.RegistarExpedicao4Response CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao4(CytaRa.ChronopostServiceReference.RegistarExpedicao4Request request) {
            return base.Channel.RegistarExpedicao4(request);
        }
        
        public CytaRa.ChronopostServiceReference.RespostaPDF RegistarExpedicao4(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao2 expedicao, string tipoResposta, string enviarEmail, string email, string tipoEtiqueta, string pdfResponse, string zplResponse) {
            CytaRa.ChronopostServiceReference.RegistarExpedicao4Request inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicao4Request();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicao4RequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            inValue.Body.tipoEtiqueta = tipoEtiqueta;
            inValue.Body.pdfResponse = pdfResponse;
            inValue.Body.zplResponse = zplResponse;
            CytaRa.ChronopostServiceReference.RegistarExpedicao4Response retVal = ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao4(inValue);
            return retVal.Body.RegistarExpedicao4Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao4Response> CytaRa.ChronopostServiceReference.ServicesSoap.RegistarExpedicao4Async(CytaRa.ChronopostServiceReference.RegistarExpedicao4Request request) {
            return base.Channel.RegistarExpedicao4Async(request);
        }
        
        public System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao4Response> RegistarExpedicao4Async(string username, string password, CytaRa.ChronopostServiceReference.WSExpedicao2 expedicao, string tipoResposta, string enviarEmail, string email, string tipoEtiqueta, string pdfResponse, string zplResponse) {
            CytaRa.ChronopostServiceReference.RegistarExpedicao4Request inValue = new CytaRa.ChronopostServiceReference.RegistarExpedicao4Request();
            inValue.Body = new CytaRa.ChronopostServiceReference.RegistarExpedicao4RequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            inValue.Body.expedicao = expedicao;
            inValue.Body.tipoResposta = tipoResposta;
            inValue.Body.enviarEmail = enviarEmail;
            inValue.Body.email = email;
            inValue.Body.tipoEtiqueta = tipoEtiqueta;
            inValue.Body.pdfResponse = pdfResponse;
            inValue.Body.zplResponse = zplResponse;
            return ((CytaRa.ChronopostServiceReference.ServicesSoap)(this)).RegistarExpedicao4Async(inValue);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ChronopostServiceReference.ServicesSoap")]
    public interface ServicesSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ResultadoPagamento", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.ResultadoPagamentoResponse ResultadoPagamento(CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ResultadoPagamento", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.ResultadoPagamentoResponse> ResultadoPagamentoAsync(CytaRa.ChronopostServiceReference.ResultadoPagamentoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IniciaAutenticacao", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponse IniciaAutenticacao(CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IniciaAutenticacao", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponse> IniciaAutenticacaoAsync(CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarToken", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.ConfirmarTokenResponse ConfirmarToken(CytaRa.ChronopostServiceReference.ConfirmarTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarToken", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.ConfirmarTokenResponse> ConfirmarTokenAsync(CytaRa.ChronopostServiceReference.ConfirmarTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.RegistarExpedicaoResponse RegistarExpedicao(CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicaoResponse> RegistarExpedicaoAsync(CytaRa.ChronopostServiceReference.RegistarExpedicaoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao2", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.RegistarExpedicao2Response RegistarExpedicao2(CytaRa.ChronopostServiceReference.RegistarExpedicao2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao2", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao2Response> RegistarExpedicao2Async(CytaRa.ChronopostServiceReference.RegistarExpedicao2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao3", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.RegistarExpedicao3Response RegistarExpedicao3(CytaRa.ChronopostServiceReference.RegistarExpedicao3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao3", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao3Response> RegistarExpedicao3Async(CytaRa.ChronopostServiceReference.RegistarExpedicao3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao4", ReplyAction="*")]
        CytaRa.ChronopostServiceReference.RegistarExpedicao4Response RegistarExpedicao4(CytaRa.ChronopostServiceReference.RegistarExpedicao4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegistarExpedicao4", ReplyAction="*")]
        System.Threading.Tasks.Task<CytaRa.ChronopostServiceReference.RegistarExpedicao4Response> RegistarExpedicao4Async(CytaRa.ChronopostServiceReference.RegistarExpedicao4Request request);
    }
}
