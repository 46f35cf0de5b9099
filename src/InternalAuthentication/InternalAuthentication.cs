namespace LansaLor.InternalAuthentication {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="InternalAuthenticationSoap", Namespace="http://services.example/")]
    public class InternalAuthentication : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public InternalAuthentication() {
            this.Url = "http://services.example/webservices/Authentication/InternalAuthentication.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/IsAuthenticated", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsAuthenticated(string domain, string username, string password) {
            object[] results = this.Invoke("IsAuthenticated", new object[] {
                        domain,
                        username,
                        password});
            return ((bool)(results[0]));
        }
    }
}
