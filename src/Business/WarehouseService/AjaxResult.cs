namespace Now.Business.WarehouseService {
    using System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfListOfString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfPurchaseOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfMovementResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfArrayOfOrderInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfWorkFlowStep))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfPurchaseOrderItemInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxValueResultOfChangeResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AjaxListResultOfSelectOption))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.retailer.example/")]
    public class AjaxResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool resultField;
        
        private string messageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("Message");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
