namespace Integradora.BelviRix.PaymentServices {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.accurate.com/acec/PaymentServices")]
    public partial class confirmPaymentRequest {
        
        private string orderIdField;
        
        private string statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.accurate.com/acec/PaymentServices")]
    public partial class confirmPaymentResponse {
        
        private string statusMessageField;
        
        private bool successField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string statusMessage {
            get {
                return this.statusMessageField;
            }
            set {
                this.statusMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class confirmPaymentRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.accurate.com/acec/PaymentServices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.accurate.com/acec/PaymentServices")]
        public Integradora.BelviRix.PaymentServices.confirmPaymentRequest confirmPaymentRequest;
        
        public confirmPaymentRequest1() {
        }
        
        public confirmPaymentRequest1(Integradora.BelviRix.PaymentServices.confirmPaymentRequest confirmPaymentRequest) {
            this.confirmPaymentRequest = confirmPaymentRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class confirmPaymentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.accurate.com/acec/PaymentServices", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.accurate.com/acec/PaymentServices")]
        public Integradora.BelviRix.PaymentServices.confirmPaymentResponse confirmPaymentResponse;
        
        public confirmPaymentResponse1() {
        }
        
        public confirmPaymentResponse1(object confirmPaymentResponse) {
            this.confirmPaymentResponse = ((Integradora.BelviRix.PaymentServices.confirmPaymentResponse)(confirmPaymentResponse));
        }
    }
}
