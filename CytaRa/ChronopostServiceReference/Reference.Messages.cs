// Chronopost "ServicesSoap" service reference: the request and response messages of ServicesSoap and
// ServicesSoapClient (Reference.ServicesSoap.cs). The caller gives the binding and the address.
namespace CytaRa.ChronopostServiceReference {
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResultadoPagamentoRequest {
        
        /// <summary>
        /// With IsWrapped false, WCF adds no wrapper of its own. This single body member, written
        /// as the ResultadoPagamento element in the tempuri.org namespace, acts as the operation's
        /// wrapper, so its name and namespace must match what the service expects.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ResultadoPagamento", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.ResultadoPagamentoRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ResultadoPagamentoRequestBody {
        
        /// <summary>
        /// EmitDefaultValue false leaves a null field out of the XML instead of sending it as nil,
        /// so a token left unset sends no token element at all.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string token;
        
        /// <summary>
        /// The explicit Order values keep the elements in the declared sequence: token,
        /// expedicaoID, valorPagar, resultado. Without them the serializer would sort by name:
        /// expedicaoID, resultado, token, valorPagar.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string expedicaoID;
        
        /// <summary>
        /// The amount to pay travels as text, so its number format is whatever string the caller
        /// puts here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string valorPagar;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string resultado;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResultadoPagamentoResponse {
        
        /// <summary>
        /// The response mirrors the request: the ResultadoPagamentoResponse element is read into
        /// Body, and its children into the body class below.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ResultadoPagamentoResponse", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.ResultadoPagamentoResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ResultadoPagamentoResponseBody {
        
        /// <summary>
        /// This member is not marked as required, so a missing result element leaves the field null
        /// instead of failing the read.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CytaRa.ChronopostServiceReference.PaymentResult ResultadoPagamentoResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IniciaAutenticacaoRequest {
        
        /// <summary>
        /// Same unwrapped pattern: the IniciaAutenticacao element itself becomes the body and
        /// carries the two strings below.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IniciaAutenticacao", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.IniciaAutenticacaoRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class IniciaAutenticacaoRequestBody {
        
        /// <summary>
        /// Order 0 puts token first and Order 1 puts data after it. Either one is omitted when
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string token;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IniciaAutenticacaoResponse {
        
        /// <summary>
        /// The IniciaAutenticacaoResponse element is read into Body, in the same way as the other
        /// responses.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IniciaAutenticacaoResponse", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.IniciaAutenticacaoResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class IniciaAutenticacaoResponseBody {
        
        /// <summary>
        /// Like ResultadoPagamentoResult, this is left null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CytaRa.ChronopostServiceReference.AuthenticationResult IniciaAutenticacaoResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmarTokenRequest {
        
        /// <summary>
        /// ConfirmarToken sends only the token string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmarToken", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.ConfirmarTokenRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ConfirmarTokenRequestBody {
        
        /// <summary>
        /// A null token is omitted, leaving an empty ConfirmarToken element in the request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string token;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmarTokenResponse {
        
        /// <summary>
        /// The response is unwrapped like the others, with the bool result inside
        /// ConfirmarTokenResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmarTokenResponse", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.ConfirmarTokenResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ConfirmarTokenResponseBody {
        
        /// <summary>
        /// Unlike the other members, this bool keeps the default EmitDefaultValue, so false is
        /// written as an element. When the element is missing on reading, the field also stays
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ConfirmarTokenResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicaoRequest {
        
        /// <summary>
        /// The four RegistarExpedicao bodies share username, password, expedicao, tipoResposta,
        /// enviarEmail and email at Orders 0 to 5. Version 2 appends tipoEtiqueta, 3 and 4 switch
        /// expedicao to WSExpedicao2, and 4 also appends pdfResponse and zplResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicaoRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicaoRequestBody {
        
        /// <summary>
        /// Credentials travel in the message body of each call, not in a header or in the binding.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        /// <summary>
        /// The password is sent as a plain string member next to username and follows the same
        /// omit-when-null rule.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        /// <summary>
        /// The shipment itself. A null value is left out like the strings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public CytaRa.ChronopostServiceReference.WSExpedicao expedicao;
        
        /// <summary>
        /// tipoResposta is text chosen by the caller and is sent only when set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string tipoResposta;
        
        /// <summary>
        /// enviarEmail is a string, not a bool, so the caller chooses the exact text the service
        /// receives.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string enviarEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string email;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicaoResponse {
        
        /// <summary>
        /// The RegistarExpedicaoResponse element is read into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicaoResponse", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicaoResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicaoResponseBody {
        
        /// <summary>
        /// The same Resposta type is returned by RegistarExpedicao2 and 3, so a caller can handle
        /// the three results in one way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CytaRa.ChronopostServiceReference.Resposta RegistarExpedicaoResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicao2Request {
        
        /// <summary>
        /// RegistarExpedicao2 carries the RegistarExpedicao fields plus tipoEtiqueta.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao2", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicao2RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicao2RequestBody {
        
        /// <summary>
        /// Orders 0 to 5 match RegistarExpedicaoRequestBody member for member, so the first six
        /// elements are laid out the same way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        /// <summary>
        /// Still a WSExpedicao here. Only versions 3 and 4 switch to WSExpedicao2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public CytaRa.ChronopostServiceReference.WSExpedicao expedicao;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string tipoResposta;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string enviarEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string email;
        
        /// <summary>
        /// tipoEtiqueta takes Order 6, after email, and is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string tipoEtiqueta;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicao2Response {
        
        /// <summary>
        /// The RegistarExpedicao2Response element is read into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao2Response", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicao2ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicao2ResponseBody {
        
        /// <summary>
        /// Returns Resposta, like version 1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CytaRa.ChronopostServiceReference.Resposta RegistarExpedicao2Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicao3Request {
        
        /// <summary>
        /// RegistarExpedicao3 has the same members and orders as version 2, except for the shipment
        /// type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao3", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicao3RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicao3RequestBody {
        
        /// <summary>
        /// Credentials are again sent in the body, at Orders 0 and 1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        /// <summary>
        /// WSExpedicao2 replaces WSExpedicao at Order 2. The other members keep the names and
        /// orders of version 2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public CytaRa.ChronopostServiceReference.WSExpedicao2 expedicao;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string tipoResposta;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string enviarEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string email;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string tipoEtiqueta;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicao3Response {
        
        /// <summary>
        /// The RegistarExpedicao3Response element is read into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao3Response", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicao3ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicao3ResponseBody {
        
        /// <summary>
        /// Returns Resposta, like versions 1 and 2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CytaRa.ChronopostServiceReference.Resposta RegistarExpedicao3Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegistarExpedicao4Request {
        
        /// <summary>
        /// RegistarExpedicao4 has the largest body, with nine members at Orders 0 to 8.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistarExpedicao4", Namespace="http://tempuri.org/", Order=0)]
        public CytaRa.ChronopostServiceReference.RegistarExpedicao4RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistarExpedicao4RequestBody {
        
        /// <summary>
        /// Orders 0 to 6 match RegistarExpedicao3RequestBody.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        /// <summary>
        /// Uses WSExpedicao2, like version 3.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public CytaRa.ChronopostServiceReference.WSExpedicao2 expedicao;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string tipoResposta;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string enviarEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string email;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string tipoEtiqueta;
        
        /// <summary>
        /// pdfResponse and zplResponse are strings appended at Orders 7 and 8, after tipoEtiqueta.
        /// Left null, they are omitted like the rest.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string pdfResponse;
        
        /// <summary>
        /// Being last in the order, zplResponse is written after pdfResponse whenever both are set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string zplResponse;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentResult", Namespace="http://tempuri.org/")]
    public partial class PaymentResult {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationResult", Namespace="http://tempuri.org/")]
    public partial class AuthenticationResult {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Resposta", Namespace="http://tempuri.org/")]
    public partial class Resposta {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RespostaPDF", Namespace="http://tempuri.org/")]
    public partial class RespostaPDF {
    }
}
