namespace LansaLor.CRMInfoCollection {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CRMInfoCollectionSoap", Namespace="http://services.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StructuralObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Info_HDTV_Options[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityKeyMember[]))]
    public class CRMInfoCollection : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetLatestHDTVOptionsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CRMInfoCollection() {
            this.Url = "http://services.example/webservices/DBDataAccess/CRMInfoCollection.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetLatestHDTVOptionsCompletedEventHandler GetLatestHDTVOptionsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetLatestHDTVOptions", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Info_HDTV_Options[] GetLatestHDTVOptions() {
            object[] results = this.Invoke("GetLatestHDTVOptions", new object[0]);
            return ((Info_HDTV_Options[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLatestHDTVOptionsAsync() {
            this.GetLatestHDTVOptionsAsync(null);
        }
        
        /// <remarks/>
        public void GetLatestHDTVOptionsAsync(object userState) {
            if ((this.GetLatestHDTVOptionsOperationCompleted == null)) {
                this.GetLatestHDTVOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestHDTVOptionsOperationCompleted);
            }
            this.InvokeAsync("GetLatestHDTVOptions", new object[0], this.GetLatestHDTVOptionsOperationCompleted, userState);
        }
        
        private void OnGetLatestHDTVOptionsOperationCompleted(object arg) {
            if ((this.GetLatestHDTVOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestHDTVOptionsCompleted(this, new GetLatestHDTVOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Info_HDTV_Options))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public abstract class StructuralObject {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Info_HDTV_Options))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public abstract class EntityObject : StructuralObject {
        
        private EntityKey entityKeyField;
        
        /// <remarks/>
        public EntityKey EntityKey {
            get {
                return this.entityKeyField;
            }
            set {
                this.entityKeyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class Info_HDTV_Options : EntityObject {
        
        private long pricingIDField;
        
        private string fullProductNameField;
        
        private string displayProductNameField;
        
        private string sKUField;
        
        private string manufacturerField;
        
        private string supplierField;
        
        private string referenceURLPageField;
        
        private decimal screenSizeField;
        
        private string displayTechnologyField;
        
        private string resolutionField;
        
        private long contrastRatioField;
        
        private string viewingAngleField;
        
        private string brightnessField;
        
        private string vESAField;
        
        private int inventoryQTYField;
        
        private bool isOnSaleField;

        private System.Nullable<System.DateTime> saleEndDateTimeField;
        
        private decimal costField;
        
        private decimal priceField;
        
        private System.DateTime lastRefreshDateTimeField;
        
        private bool isObsoleteField;
        
        private bool isPublishedField;
        
        private bool isErrorField;
        
        private string errorLogField;
        
        /// <remarks/>
        public long PricingID {
            get {
                return this.pricingIDField;
            }
            set {
                this.pricingIDField = value;
            }
        }
        
        /// <remarks/>
        public string FullProductName {
            get {
                return this.fullProductNameField;
            }
            set {
                this.fullProductNameField = value;
            }
        }
        
        /// <remarks/>
        public string DisplayProductName {
            get {
                return this.displayProductNameField;
            }
            set {
                this.displayProductNameField = value;
            }
        }
        
        /// <remarks/>
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        /// <remarks/>
        public string Supplier {
            get {
                return this.supplierField;
            }
            set {
                this.supplierField = value;
            }
        }
        
        /// <remarks/>
        public string ReferenceURLPage {
            get {
                return this.referenceURLPageField;
            }
            set {
                this.referenceURLPageField = value;
            }
        }
        
        /// <remarks/>
        public decimal ScreenSize {
            get {
                return this.screenSizeField;
            }
            set {
                this.screenSizeField = value;
            }
        }
        
        /// <remarks/>
        public string DisplayTechnology {
            get {
                return this.displayTechnologyField;
            }
            set {
                this.displayTechnologyField = value;
            }
        }
        
        /// <remarks/>
        public string Resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }
        
        /// <remarks/>
        public long ContrastRatio {
            get {
                return this.contrastRatioField;
            }
            set {
                this.contrastRatioField = value;
            }
        }
        
        /// <remarks/>
        public string ViewingAngle {
            get {
                return this.viewingAngleField;
            }
            set {
                this.viewingAngleField = value;
            }
        }
        
        /// <remarks/>
        public string Brightness {
            get {
                return this.brightnessField;
            }
            set {
                this.brightnessField = value;
            }
        }
        
        /// <remarks/>
        public string VESA {
            get {
                return this.vESAField;
            }
            set {
                this.vESAField = value;
            }
        }
        
        /// <remarks/>
        public int InventoryQTY {
            get {
                return this.inventoryQTYField;
            }
            set {
                this.inventoryQTYField = value;
            }
        }
        
        /// <remarks/>
        public bool IsOnSale {
            get {
                return this.isOnSaleField;
            }
            set {
                this.isOnSaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SaleEndDateTime {
            get {
                return this.saleEndDateTimeField;
            }
            set {
                this.saleEndDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public decimal Cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        /// <remarks/>
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime LastRefreshDateTime {
            get {
                return this.lastRefreshDateTimeField;
            }
            set {
                this.lastRefreshDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsObsolete {
            get {
                return this.isObsoleteField;
            }
            set {
                this.isObsoleteField = value;
            }
        }
        
        /// <remarks/>
        public bool IsPublished {
            get {
                return this.isPublishedField;
            }
            set {
                this.isPublishedField = value;
            }
        }
        
        /// <remarks/>
        public bool IsError {
            get {
                return this.isErrorField;
            }
            set {
                this.isErrorField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorLog {
            get {
                return this.errorLogField;
            }
            set {
                this.errorLogField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class EntityKey {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class EntityKeyMember {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void GetLatestHDTVOptionsCompletedEventHandler(object sender, GetLatestHDTVOptionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLatestHDTVOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLatestHDTVOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Info_HDTV_Options[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Info_HDTV_Options[])(this.results[0]));
            }
        }
    }
}
