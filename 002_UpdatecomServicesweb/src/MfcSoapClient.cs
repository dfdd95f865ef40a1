namespace Update.com.Services.web {
    using System.Web.Services;
    using dranevan.zentelix;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class MfcSoapClient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each event is field-like, so it stays null until a handler is added, and it keeps a
        /// strong reference to every subscriber until the handler is removed with -=. Adding the
        /// same handler again before each call makes it run once per subscription on every
        /// completion. Subscribe once for each client instance.
        /// </summary>
        public event V96CompletedEventHandler V96Completed;
        
        public event V82CompletedEventHandler V82Completed;

        public event V72CompletedEventHandler V72Completed;

        public event J72X_NEWCompletedEventHandler J72X_NEWCompleted;

        public event J72XCompletedEventHandler J72XCompleted;

        public event J72CompletedEventHandler J72Completed;

        public event V93CompletedEventHandler V93Completed;

        public event G93CompletedEventHandler G93Completed;

        public event A1CompletedEventHandler A1Completed;

        public event FCH94CompletedEventHandler FCH94Completed;

        public event FCH83CompletedEventHandler FCH83Completed;

        public event FCH84CompletedEventHandler FCH84Completed;

        public event FCH85CompletedEventHandler FCH85Completed;

        public event FCH86CompletedEventHandler FCH86Completed;

        public event FCH87CompletedEventHandler FCH87Completed;

        public event FCH88CompletedEventHandler FCH88Completed;

        public event FCH89CompletedEventHandler FCH89Completed;

        public event FCH90CompletedEventHandler FCH90Completed;

        public event FCH93CompletedEventHandler FCH93Completed;

        public event V83CompletedEventHandler V83Completed;

        public event V84_XCompletedEventHandler V84_XCompleted;

        public event V84CompletedEventHandler V84Completed;

        public event J100CompletedEventHandler J100Completed;

        public event V97CompletedEventHandler V97Completed;

        public event V85CompletedEventHandler V85Completed;

        public event J85XCompletedEventHandler J85XCompleted;

        public event J85CompletedEventHandler J85Completed;

        public event V66XCompletedEventHandler V66XCompleted;

        public event V66CompletedEventHandler V66Completed;

        public event V70CompletedEventHandler V70Completed;

        public event V86CompletedEventHandler V86Completed;

        public event V87CompletedEventHandler V87Completed;

        public event V88CompletedEventHandler V88Completed;

        private System.Threading.SendOrPostCallback V54OperationCompleted;

        private System.Threading.SendOrPostCallback V55OperationCompleted;

        private V98CompletedEventHandler operationNinetyEightHandler;
        private V89CompletedEventHandler operationEightyNineHandler;
        private V90CompletedEventHandler operationNinetyHandler;
        private V91CompletedEventHandler operationNinetyOneHandler;
        private V68CompletedEventHandler operationSixtyEightHandler;
        private V65CompletedEventHandler operationSixtyFiveHandler;
        private V99CompletedEventHandler operationNinetyNineHandler;
        private V76CompletedEventHandler operationSeventySixHandler;
        private V67CompletedEventHandler operationSixtySevenHandler;
        private V64CompletedEventHandler operationSixtyFourHandler;
        private XJ64CompletedEventHandler operationXJSixtyFourHandler;
        private J64CompletedEventHandler operationJSixtyFourHandler;
        private V69CompletedEventHandler operationSixtyNineHandler;
        private V71CompletedEventHandler operationSeventyOneHandler;
        private V73CompletedEventHandler operationSeventyThreeHandler;
        private J101CompletedEventHandler operationJOneHundredOneHandler;
        private XV74CompletedEventHandler operationXVSeventyFourHandler;
        private A2CompletedEventHandler operationATwoHandler;
        private V74CompletedEventHandler operationSeventyFourHandler;
        private V75CompletedEventHandler operationSeventyFiveHandler;
        private V78CompletedEventHandler operationSeventyEightHandler;
        private V77CompletedEventHandler operationSeventySevenHandler;
        private V79CompletedEventHandler operationSeventyNineHandler;
        private V80CompletedEventHandler operationEightyHandler;
        private V92CompletedEventHandler operationNinetyTwoHandler;
        private V94CompletedEventHandler operationNinetyFourHandler;
        private V95CompletedEventHandler operationNinetyFiveHandler;
        private V50CompletedEventHandler operationFiftyHandler;
        private V51CompletedEventHandler operationFiftyOneHandler;
        private V52CompletedEventHandler operationFiftyTwoHandler;
        private V53CompletedEventHandler operationFiftyThreeHandler;
        private V54CompletedEventHandler operationFiftyFourHandler;
        private V55CompletedEventHandler operationFiftyFiveHandler;
    }
}
