/*
 * Declares a SOAP web service client built on SoapHttpClientProtocol, which supplies the HTTP
 * transport, endpoint URL, timeout and XML serialization of SOAP messages. The class body holds
 * only state: public completion events, two SendOrPostCallback fields and private
 * completion-handler delegate fields. Each member has its own delegate type, so handlers attach
 * per operation and are never shared between operations.
 */
namespace Update.com.Services.web {
    using System.Web.Services;
    using dranevan.zentelix;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class MfcSoapClient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each public event is a field-like event: callers add or remove handlers with += and -=.
        /// The event stays null until the first handler is added, so any code that raises it must
        /// check for null first.
        /// </summary>
        public event V96CompletedEventHandler V96Completed;
        
        public event V82CompletedEventHandler V82Completed;

        public event V72CompletedEventHandler V72Completed;

        /// <summary>
        /// J72X_NEWCompleted and J72XCompleted below use different delegate types, as do
        /// V84_XCompleted and V84Completed, so a handler attached to one of a pair is not called
        /// when the other fires.
        /// </summary>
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

        /// <summary>
        /// SendOrPostCallback is the delegate the .NET event-based asynchronous pattern posts
        /// through a SynchronizationContext, which lets completion code run in the context that
        /// started the call, such as a UI thread.
        /// </summary>
        private System.Threading.SendOrPostCallback V54OperationCompleted;

        private System.Threading.SendOrPostCallback V55OperationCompleted;

        /// <summary>
        /// These handler fields are private fields, not events, so code outside the class cannot
        /// subscribe to them. A handler can only be stored here by assignment inside the class, and
        /// assignment replaces any handler already held rather than combining with it.
        /// </summary>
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
        /// <summary>
        /// v54Completed and v55Completed share their numbers with the SendOrPostCallback fields
        /// above but are separate members of different types, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private V54CompletedEventHandler v54Completed;
        private V55CompletedEventHandler v55Completed;
    }
}
