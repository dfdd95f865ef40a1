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
            this.Url = global::dranevan.Properties.Settings.Default.瑞信卡券信息化管理软件_zentelix_mfc;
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
        public event V54CompletedEventHandler V54Completed;
        
        /// <remarks/>
        public event V55CompletedEventHandler V55Completed;
        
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
    }
    
}
