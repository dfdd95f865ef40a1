namespace dranevan.zentelix {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="mfcSoap", Namespace="http://tempuri.org/")]
    public partial class mfc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback V54OperationCompleted;
        
        private System.Threading.SendOrPostCallback V55OperationCompleted;
        
        private System.Threading.SendOrPostCallback V56OperationCompleted;
        
        private System.Threading.SendOrPostCallback V57OperationCompleted;
        
        private System.Threading.SendOrPostCallback V58OperationCompleted;
        
        private System.Threading.SendOrPostCallback V59OperationCompleted;
        
        private System.Threading.SendOrPostCallback V30OperationCompleted;
        
        private System.Threading.SendOrPostCallback V20OperationCompleted;
        
        private System.Threading.SendOrPostCallback V21OperationCompleted;
        
        private System.Threading.SendOrPostCallback M_F1OperationCompleted;
        
        private System.Threading.SendOrPostCallback M_F3OperationCompleted;
        
        private System.Threading.SendOrPostCallback M_F4OperationCompleted;
        
        private System.Threading.SendOrPostCallback M_F2OperationCompleted;
        
        private System.Threading.SendOrPostCallback X22OperationCompleted;
        
        private System.Threading.SendOrPostCallback New_GetResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback X77OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback GotResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScoreResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback get_ecard_dataOperationCompleted;
        
        private System.Threading.SendOrPostCallback X1OperationCompleted;
        
        private System.Threading.SendOrPostCallback V81OperationCompleted;
        
        private System.Threading.SendOrPostCallback V96OperationCompleted;
        
        private System.Threading.SendOrPostCallback V82OperationCompleted;
        
        private System.Threading.SendOrPostCallback V72OperationCompleted;
        
        private System.Threading.SendOrPostCallback J72X_NEWOperationCompleted;
        
        private System.Threading.SendOrPostCallback J72XOperationCompleted;
        
        private System.Threading.SendOrPostCallback J72OperationCompleted;
        
        private System.Threading.SendOrPostCallback V93OperationCompleted;
        
        private System.Threading.SendOrPostCallback G93OperationCompleted;
        
        private System.Threading.SendOrPostCallback A1OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH94OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH83OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH84OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH85OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH86OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH87OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH88OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH89OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH90OperationCompleted;
        
        private System.Threading.SendOrPostCallback FCH93OperationCompleted;
        
        private System.Threading.SendOrPostCallback V83OperationCompleted;
        
        private System.Threading.SendOrPostCallback V84_XOperationCompleted;
        
        private System.Threading.SendOrPostCallback V84OperationCompleted;
        
        private System.Threading.SendOrPostCallback J100OperationCompleted;
        
        private System.Threading.SendOrPostCallback V97OperationCompleted;
        
        private System.Threading.SendOrPostCallback V85OperationCompleted;
        
        private System.Threading.SendOrPostCallback J85XOperationCompleted;
        
        private System.Threading.SendOrPostCallback J85OperationCompleted;
        
        private System.Threading.SendOrPostCallback V66XOperationCompleted;
        
        private System.Threading.SendOrPostCallback V66OperationCompleted;
        
        private System.Threading.SendOrPostCallback V70OperationCompleted;
        
        private System.Threading.SendOrPostCallback V86OperationCompleted;
        
        private System.Threading.SendOrPostCallback V87OperationCompleted;
        
        private System.Threading.SendOrPostCallback V88OperationCompleted;
        
        private System.Threading.SendOrPostCallback V98OperationCompleted;
        
        private System.Threading.SendOrPostCallback V89OperationCompleted;
        
        private System.Threading.SendOrPostCallback V90OperationCompleted;
        
        private System.Threading.SendOrPostCallback V91OperationCompleted;
        
        private System.Threading.SendOrPostCallback V68OperationCompleted;
        
        private System.Threading.SendOrPostCallback V65OperationCompleted;
        
        private System.Threading.SendOrPostCallback V99OperationCompleted;
        
        private System.Threading.SendOrPostCallback V76OperationCompleted;
        
        private System.Threading.SendOrPostCallback V67OperationCompleted;
        
        private System.Threading.SendOrPostCallback V64OperationCompleted;
        
        private System.Threading.SendOrPostCallback XJ64OperationCompleted;
        
        private System.Threading.SendOrPostCallback J64OperationCompleted;
        
        private System.Threading.SendOrPostCallback V69OperationCompleted;
        
        private System.Threading.SendOrPostCallback V71OperationCompleted;
        
        private System.Threading.SendOrPostCallback V73OperationCompleted;
        
        private System.Threading.SendOrPostCallback J101OperationCompleted;
        
        private System.Threading.SendOrPostCallback XV74OperationCompleted;
        
        private System.Threading.SendOrPostCallback A2OperationCompleted;
        
        private System.Threading.SendOrPostCallback V74OperationCompleted;
        
        private System.Threading.SendOrPostCallback V75OperationCompleted;
        
        private System.Threading.SendOrPostCallback V78OperationCompleted;
        
        private System.Threading.SendOrPostCallback V77OperationCompleted;
        
        private System.Threading.SendOrPostCallback V79OperationCompleted;
        
        private System.Threading.SendOrPostCallback V80OperationCompleted;
        
        private System.Threading.SendOrPostCallback V92OperationCompleted;
        
        private System.Threading.SendOrPostCallback V94OperationCompleted;
        
        private System.Threading.SendOrPostCallback V95OperationCompleted;
        
        private System.Threading.SendOrPostCallback V50OperationCompleted;
        
        private System.Threading.SendOrPostCallback V51OperationCompleted;
        
        private System.Threading.SendOrPostCallback V52OperationCompleted;
        
        private System.Threading.SendOrPostCallback V53OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public mfc() {
            this.Url = global::dranevan.Properties.Settings.Default.dranevan_zentelix_mfc;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        public event V54CompletedEventHandler V54Completed { add { this.v54Completed += value; } remove { this.v54Completed -= value; } }
        
        /// <remarks/>
        public event V55CompletedEventHandler V55Completed { add { this.v55Completed += value; } remove { this.v55Completed -= value; } }
        
        /// <remarks/>
        public event V56CompletedEventHandler V56Completed;
        
        /// <remarks/>
        public event V57CompletedEventHandler V57Completed;
        
        /// <remarks/>
        public event V58CompletedEventHandler V58Completed;
        
        /// <remarks/>
        public event V59CompletedEventHandler V59Completed;
        
        /// <remarks/>
        public event V30CompletedEventHandler V30Completed;
        
        /// <remarks/>
        public event V20CompletedEventHandler V20Completed;
        
        /// <remarks/>
        public event V21CompletedEventHandler V21Completed;
        
        /// <remarks/>
        public event M_F1CompletedEventHandler M_F1Completed;
        
        /// <remarks/>
        public event M_F3CompletedEventHandler M_F3Completed;
        
        /// <remarks/>
        public event M_F4CompletedEventHandler M_F4Completed;
        
        /// <remarks/>
        public event M_F2CompletedEventHandler M_F2Completed;
        
        /// <remarks/>
        public event X22CompletedEventHandler X22Completed;
        
        /// <remarks/>
        public event New_GetResultCompletedEventHandler New_GetResultCompleted;
        
        /// <remarks/>
        public event X77CompletedEventHandler X77Completed;
        
        /// <remarks/>
        public event GetResultCompletedEventHandler GetResultCompleted;
        
        /// <remarks/>
        public event GotResultCompletedEventHandler GotResultCompleted;
        
        /// <remarks/>
        public event GetScoreResultCompletedEventHandler GetScoreResultCompleted;
        
        /// <remarks/>
        public event get_ecard_dataCompletedEventHandler get_ecard_dataCompleted;
        
        /// <remarks/>
        public event X1CompletedEventHandler X1Completed;
        
        /// <remarks/>
        public event V81CompletedEventHandler V81Completed;

        private V54CompletedEventHandler v54Completed;
        
        private V55CompletedEventHandler v55Completed;
        private V98CompletedEventHandler v98Completed;
        private V89CompletedEventHandler v89Completed;
        private V90CompletedEventHandler v90Completed;
        private V91CompletedEventHandler v91Completed;
        private V68CompletedEventHandler v68Completed;
        private V65CompletedEventHandler v65Completed;
        private V99CompletedEventHandler v99Completed;
        private V76CompletedEventHandler v76Completed;
        private V67CompletedEventHandler v67Completed;
        private V64CompletedEventHandler v64Completed;
        private XJ64CompletedEventHandler xj64Completed;
        private J64CompletedEventHandler j64Completed;
        private V69CompletedEventHandler v69Completed;
        private V71CompletedEventHandler v71Completed;
        private V73CompletedEventHandler v73Completed;
        private J101CompletedEventHandler j101Completed;
        private XV74CompletedEventHandler xv74Completed;
        private A2CompletedEventHandler a2Completed;
        private V74CompletedEventHandler v74Completed;
        private V75CompletedEventHandler v75Completed;
        private V78CompletedEventHandler v78Completed;
        private V77CompletedEventHandler v77Completed;
        private V79CompletedEventHandler v79Completed;
        private V80CompletedEventHandler v80Completed;
        private V92CompletedEventHandler v92Completed;
        private V94CompletedEventHandler v94Completed;
        private V95CompletedEventHandler v95Completed;
        private V50CompletedEventHandler v50Completed;
        private V51CompletedEventHandler v51Completed;
        private V52CompletedEventHandler v52Completed;
        private V53CompletedEventHandler v53Completed;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V20", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V20([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            object[] results = this.Invoke("V20", new object[] {
                        s1});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V30", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V30([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            object[] results = this.Invoke("V30", new object[] {
                        s1});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V50", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V50([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            object[] results = this.Invoke("V50", new object[] {
                        s1});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V84", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V84([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            object[] results = this.Invoke("V84", new object[] {
                        s1});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/J72X_NEW", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool J72X_NEW([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            object[] results = this.Invoke("J72X_NEW", new object[] {
                        s1});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V96", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool V96([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] s2) {
            object[] results = this.Invoke("V96", new object[] {
                        s1});
            s2 = ((byte[])(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/J85X", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool J85X([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1, ref string s2) {
            object[] results = this.Invoke("J85X", new object[] {
                        s1,
                        s2});
            s2 = ((string)(results[1]));
            return ((bool)(results[0]));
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
    public delegate void A1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void A2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH83CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH84CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH85CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH86CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH87CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH88CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH89CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH90CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH93CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void FCH94CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void G93CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void GetResultCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void GetScoreResultCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void GotResultCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J100CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J101CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J64CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J72CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J72XCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J72X_NEWCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J85CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void J85XCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void M_F1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void M_F2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void M_F3CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void M_F4CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void New_GetResultCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V20CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V21CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V30CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V50CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V51CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V52CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V53CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V54CompletedEventHandler(object sender, V54CompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V55CompletedEventHandler(object sender, V55CompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V56CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V57CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V58CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V59CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V64CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V65CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V66CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V66XCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V67CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V68CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V69CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V70CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V71CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V72CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V73CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V74CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V75CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V76CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V77CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V78CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V79CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V80CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V81CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V82CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V83CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V84CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V84_XCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V85CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V86CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V87CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V88CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V89CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V90CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V91CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V92CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V93CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V94CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V95CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V96CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V97CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V98CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void V99CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void X1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void X22CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void X77CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void XJ64CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void XV74CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void get_ecard_dataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    
    /// <remarks/>
    public partial class V54CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal V54CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public partial class V55CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal V55CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
}
