namespace Update.com.Services.web {
    using System.Web.Services;
    using dranevan.zentelix;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class MfcSoapClient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each Completed event stores its subscribers in its own private delegate field, which the
        /// matching completion callback invokes.
        /// </summary>
        public event V98CompletedEventHandler V98Completed {
            add { this.v98Completed += value; }
            remove { this.v98Completed -= value; }
        }
        
        public event V89CompletedEventHandler V89Completed {
            add { this.v89Completed += value; }
            remove { this.v89Completed -= value; }
        }
        
        public event V90CompletedEventHandler V90Completed {
            add { this.v90Completed += value; }
            remove { this.v90Completed -= value; }
        }
        
        public event V91CompletedEventHandler V91Completed {
            add { this.v91Completed += value; }
            remove { this.v91Completed -= value; }
        }
        
        public event V68CompletedEventHandler V68Completed {
            add { this.v68Completed += value; }
            remove { this.v68Completed -= value; }
        }
        
        public event V65CompletedEventHandler V65Completed {
            add { this.v65Completed += value; }
            remove { this.v65Completed -= value; }
        }
        
        public event V99CompletedEventHandler V99Completed {
            add { this.v99Completed += value; }
            remove { this.v99Completed -= value; }
        }
        
        public event V76CompletedEventHandler V76Completed {
            add { this.v76Completed += value; }
            remove { this.v76Completed -= value; }
        }
        
        public event V67CompletedEventHandler V67Completed {
            add { this.v67Completed += value; }
            remove { this.v67Completed -= value; }
        }
        
        public event V64CompletedEventHandler V64Completed {
            add { this.v64Completed += value; }
            remove { this.v64Completed -= value; }
        }
        
        /// <summary>
        /// The XJ, J, XV and A events follow the same add and remove pattern as the V events.
        /// </summary>
        public event XJ64CompletedEventHandler XJ64Completed {
            add { this.xj64Completed += value; }
            remove { this.xj64Completed -= value; }
        }
        
        public event J64CompletedEventHandler J64Completed {
            add { this.j64Completed += value; }
            remove { this.j64Completed -= value; }
        }
        
        public event V69CompletedEventHandler V69Completed {
            add { this.v69Completed += value; }
            remove { this.v69Completed -= value; }
        }
        
        public event V71CompletedEventHandler V71Completed {
            add { this.v71Completed += value; }
            remove { this.v71Completed -= value; }
        }
        
        public event V73CompletedEventHandler V73Completed {
            add { this.v73Completed += value; }
            remove { this.v73Completed -= value; }
        }
        
        public event J101CompletedEventHandler J101Completed {
            add { this.j101Completed += value; }
            remove { this.j101Completed -= value; }
        }
        
        public event XV74CompletedEventHandler XV74Completed {
            add { this.xv74Completed += value; }
            remove { this.xv74Completed -= value; }
        }
        
        public event A2CompletedEventHandler A2Completed {
            add { this.a2Completed += value; }
            remove { this.a2Completed -= value; }
        }
        
        public event V74CompletedEventHandler V74Completed {
            add { this.v74Completed += value; }
            remove { this.v74Completed -= value; }
        }
        
        public event V75CompletedEventHandler V75Completed {
            add { this.v75Completed += value; }
            remove { this.v75Completed -= value; }
        }
        
        public event V78CompletedEventHandler V78Completed {
            add { this.v78Completed += value; }
            remove { this.v78Completed -= value; }
        }
        
        public event V77CompletedEventHandler V77Completed {
            add { this.v77Completed += value; }
            remove { this.v77Completed -= value; }
        }
        
        public event V79CompletedEventHandler V79Completed {
            add { this.v79Completed += value; }
            remove { this.v79Completed -= value; }
        }
        
        public event V80CompletedEventHandler V80Completed {
            add { this.v80Completed += value; }
            remove { this.v80Completed -= value; }
        }
        
        public event V92CompletedEventHandler V92Completed {
            add { this.v92Completed += value; }
            remove { this.v92Completed -= value; }
        }
        
        public event V94CompletedEventHandler V94Completed {
            add { this.v94Completed += value; }
            remove { this.v94Completed -= value; }
        }
        
        public event V95CompletedEventHandler V95Completed {
            add { this.v95Completed += value; }
            remove { this.v95Completed -= value; }
        }
        
        public event V50CompletedEventHandler V50Completed {
            add { this.v50Completed += value; }
            remove { this.v50Completed -= value; }
        }
        
        public event V51CompletedEventHandler V51Completed {
            add { this.v51Completed += value; }
            remove { this.v51Completed -= value; }
        }
        
        public event V52CompletedEventHandler V52Completed {
            add { this.v52Completed += value; }
            remove { this.v52Completed -= value; }
        }
        
        public event V53CompletedEventHandler V53Completed {
            add { this.v53Completed += value; }
            remove { this.v53Completed -= value; }
        }
        
        /// <summary>
        /// The action URI, namespaces and element names must match the server's contract exactly,
        /// or the server will not recognise the request and the reply will not deserialize.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V54", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("V54Result")]
        public bool V54([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            // Sends the bytes as base64 inside a wrapped, literal SOAP body, and blocks the
            // calling thread until the reply arrives or Invoke throws.
            object[] results = this.Invoke("V54", new object[] {
                        s1});
            // The first result is the V54Result element. Unboxing a null here would throw instead
            // of returning false.
            return ((bool)(results[0]));
        }
        
        public void V54Async(byte[] s1) {
            // Passes a null userState, so callers get no token to tell overlapping V54 calls apart
            // in the completion handler.
            this.V54Async(s1, null);
        }
        
        public void V54Async(byte[] s1, object userState) {
            // The callback delegate is created on first use and then reused for every later V54
            // call on this instance.
            if ((this.V54OperationCompleted == null)) {
                this.V54OperationCompleted = new System.Threading.SendOrPostCallback(this.OnV54OperationCompleted);
            }
            // Returns at once. Completion is posted through the SynchronizationContext captured
            // when the call started, so calls started on the Windows Forms UI thread raise their
            // handlers on that thread.
            this.InvokeAsync("V54", new object[] {
                        s1}, this.V54OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per background V54 call, whether it succeeded, failed or was cancelled.
        /// </summary>
        private void OnV54OperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any error, and nothing reports
            // it.
            if ((this.v54Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged. Handlers should
                // check Error and Cancelled before using the result.
                this.v54Completed(this, new V54CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/V55", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("V55Result")]
        public bool V55([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] s1) {
            // Same wire shape as V54, differing only in the action name and the result element.
            object[] results = this.Invoke("V55", new object[] {
                        s1});
            return ((bool)(results[0]));
        }
        
        public void V55Async(byte[] s1) {
            this.V55Async(s1, null);
        }
        
        /// <summary>
        /// Same pattern as V54Async, with a separate cached callback, so V54 and V55 completions
        /// never reach each other's subscribers.
        /// </summary>
        public void V55Async(byte[] s1, object userState) {
            if ((this.V55OperationCompleted == null)) {
                this.V55OperationCompleted = new System.Threading.SendOrPostCallback(this.OnV55OperationCompleted);
            }
            this.InvokeAsync("V55", new object[] {
                        s1}, this.V55OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised only when someone has subscribed. Otherwise the outcome is dropped, as with V54.
        /// </summary>
        private void OnV55OperationCompleted(object arg) {
            if ((this.v55Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.v55Completed(this, new V55CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
