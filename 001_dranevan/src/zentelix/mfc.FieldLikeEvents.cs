namespace dranevan.zentelix {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class mfc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event V96CompletedEventHandler V96Completed;
        
        /// <remarks/>
        public event V82CompletedEventHandler V82Completed;
        
        /// <remarks/>
        public event V72CompletedEventHandler V72Completed;
        
        /// <remarks/>
        public event J72X_NEWCompletedEventHandler J72X_NEWCompleted;
        
        /// <remarks/>
        public event J72XCompletedEventHandler J72XCompleted;

        /// <remarks/>
        public event J72CompletedEventHandler J72Completed;
        
        /// <remarks/>
        public event V93CompletedEventHandler V93Completed;
        
        /// <remarks/>
        public event G93CompletedEventHandler G93Completed;
        
        /// <remarks/>
        public event A1CompletedEventHandler A1Completed;
        
        /// <remarks/>
        public event FCH94CompletedEventHandler FCH94Completed;
        
        /// <remarks/>
        public event FCH83CompletedEventHandler FCH83Completed;
        
        /// <remarks/>
        public event FCH84CompletedEventHandler FCH84Completed;
        
        /// <remarks/>
        public event FCH85CompletedEventHandler FCH85Completed;
        
        /// <remarks/>
        public event FCH86CompletedEventHandler FCH86Completed;
        
        /// <remarks/>
        public event FCH87CompletedEventHandler FCH87Completed;
        
        /// <remarks/>
        public event FCH88CompletedEventHandler FCH88Completed;
        
        /// <remarks/>
        public event FCH89CompletedEventHandler FCH89Completed;
        
        /// <remarks/>
        public event FCH90CompletedEventHandler FCH90Completed;
        
        /// <remarks/>
        public event FCH93CompletedEventHandler FCH93Completed;
        
        /// <remarks/>
        public event V83CompletedEventHandler V83Completed;
        
        /// <remarks/>
        public event V84_XCompletedEventHandler V84_XCompleted;
        
        /// <remarks/>
        public event V84CompletedEventHandler V84Completed;
        
        /// <remarks/>
        public event J100CompletedEventHandler J100Completed;
        
        /// <remarks/>
        public event V97CompletedEventHandler V97Completed;
        
        /// <remarks/>
        public event V85CompletedEventHandler V85Completed;
        
        /// <remarks/>
        public event J85XCompletedEventHandler J85XCompleted;
        
        /// <remarks/>
        public event J85CompletedEventHandler J85Completed;
        
        /// <remarks/>
        public event V66XCompletedEventHandler V66XCompleted;
        
        /// <remarks/>
        public event V66CompletedEventHandler V66Completed;
        
        /// <remarks/>
        public event V70CompletedEventHandler V70Completed;

        /// <remarks/>
        public event V86CompletedEventHandler V86Completed;

        /// <remarks/>
        public event V87CompletedEventHandler V87Completed;

        /// <remarks/>
        public event V88CompletedEventHandler V88Completed;
    }
}
