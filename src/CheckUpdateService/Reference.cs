namespace Elnerex.CheckUpdate.Client.CheckUpdateService {
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class HelloWorldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://Elnerex.org/", Order=0)]
        public Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequestBody Body;
        
        public HelloWorldRequest() {
        }
        
        public HelloWorldRequest(Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute()]
    internal class HelloWorldRequestBody {
        
        public HelloWorldRequestBody() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class HelloWorldResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://Elnerex.org/", Order=0)]
        public Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldResponseBody Body;
        
        public HelloWorldResponse() {
        }
        
        public HelloWorldResponse(Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Elnerex.org/")]
    internal class HelloWorldResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
        
        public HelloWorldResponseBody() {
        }
        
        public HelloWorldResponseBody(string HelloWorldResult) {
            this.HelloWorldResult = HelloWorldResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class AuthenticateClientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AuthenticateClient", Namespace="http://Elnerex.org/", Order=0)]
        public Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequestBody Body;
        
        public AuthenticateClientRequest() {
        }
        
        public AuthenticateClientRequest(Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Elnerex.org/")]
    internal class AuthenticateClientRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] clientChallengeMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] serverResponse;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] serverChallenge;
        
        public AuthenticateClientRequestBody() {
        }
        
        public AuthenticateClientRequestBody(byte[] clientChallengeMessage, byte[] serverResponse, byte[] serverChallenge) {
            this.clientChallengeMessage = clientChallengeMessage;
            this.serverResponse = serverResponse;
            this.serverChallenge = serverChallenge;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class AuthenticateClientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AuthenticateClientResponse", Namespace="http://Elnerex.org/", Order=0)]
        public Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientResponseBody Body;
        
        public AuthenticateClientResponse() {
        }
        
        public AuthenticateClientResponse(Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Elnerex.org/")]
    internal class AuthenticateClientResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] serverResponse;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] serverChallenge;
        
        public AuthenticateClientResponseBody() {
        }
        
        public AuthenticateClientResponseBody(byte[] serverResponse, byte[] serverChallenge) {
            this.serverResponse = serverResponse;
            this.serverChallenge = serverChallenge;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class IsProductUpdateAvailableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsProductUpdateAvailable", Namespace="http://Elnerex.org/", Order=0)]
        public Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequestBody Body;
        
        public IsProductUpdateAvailableRequest() {
        }
        
        public IsProductUpdateAvailableRequest(Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Elnerex.org/")]
    internal class IsProductUpdateAvailableRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] clientResponse;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string originalMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string productID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string userID;
        
        public IsProductUpdateAvailableRequestBody() {
        }
        
        public IsProductUpdateAvailableRequestBody(byte[] clientResponse, string originalMessage, string productID, string userID) {
            this.clientResponse = clientResponse;
            this.originalMessage = originalMessage;
            this.productID = productID;
            this.userID = userID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class IsProductUpdateAvailableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsProductUpdateAvailableResponse", Namespace="http://Elnerex.org/", Order=0)]
        public Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableResponseBody Body;
        
        public IsProductUpdateAvailableResponse() {
        }
        
        public IsProductUpdateAvailableResponse(Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Elnerex.org/")]
    internal class IsProductUpdateAvailableResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsProductUpdateAvailableResult;
        
        public IsProductUpdateAvailableResponseBody() {
        }
        
        public IsProductUpdateAvailableResponseBody(bool IsProductUpdateAvailableResult) {
            this.IsProductUpdateAvailableResult = IsProductUpdateAvailableResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Elnerex.org/", ConfigurationName="CheckUpdateService.CheckUpdateServiceSoap")]
    internal interface CheckUpdateServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Elnerex.org/HelloWorld", ReplyAction="*")]
        Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldResponse HelloWorld(Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Elnerex.org/AuthenticateClient", ReplyAction="*")]
        Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientResponse AuthenticateClient(Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Elnerex.org/IsProductUpdateAvailable", ReplyAction="*")]
        Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableResponse IsProductUpdateAvailable(Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    internal class CheckUpdateServiceSoapClient : System.ServiceModel.ClientBase<Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap>, Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap {
        public CheckUpdateServiceSoapClient() {
        }
        
        public CheckUpdateServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CheckUpdateServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CheckUpdateServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CheckUpdateServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldResponse Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap.HelloWorld(Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequest inValue = new Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequest();
            inValue.Body = new Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldRequestBody();
            Elnerex.CheckUpdate.Client.CheckUpdateService.HelloWorldResponse retVal = ((Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientResponse Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap.AuthenticateClient(Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequest request) {
            return base.Channel.AuthenticateClient(request);
        }
        
        public void AuthenticateClient(byte[] clientChallengeMessage, ref byte[] serverResponse, ref byte[] serverChallenge) {
            Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequest inValue = new Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequest();
            inValue.Body = new Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientRequestBody();
            inValue.Body.clientChallengeMessage = clientChallengeMessage;
            inValue.Body.serverResponse = serverResponse;
            inValue.Body.serverChallenge = serverChallenge;
            Elnerex.CheckUpdate.Client.CheckUpdateService.AuthenticateClientResponse retVal = ((Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap)(this)).AuthenticateClient(inValue);
            serverResponse = retVal.Body.serverResponse;
            serverChallenge = retVal.Body.serverChallenge;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableResponse Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap.IsProductUpdateAvailable(Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequest request) {
            return base.Channel.IsProductUpdateAvailable(request);
        }
        
        public bool IsProductUpdateAvailable(byte[] clientResponse, string originalMessage, string productID, string userID) {
            Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequest inValue = new Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequest();
            inValue.Body = new Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableRequestBody();
            inValue.Body.clientResponse = clientResponse;
            inValue.Body.originalMessage = originalMessage;
            inValue.Body.productID = productID;
            inValue.Body.userID = userID;
            Elnerex.CheckUpdate.Client.CheckUpdateService.IsProductUpdateAvailableResponse retVal = ((Elnerex.CheckUpdate.Client.CheckUpdateService.CheckUpdateServiceSoap)(this)).IsProductUpdateAvailable(inValue);
            return retVal.Body.IsProductUpdateAvailableResult;
        }
    }
}
