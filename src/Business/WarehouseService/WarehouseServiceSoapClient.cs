namespace Now.Business.WarehouseService
{

#pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WarehouseServiceSoapClient : System.ServiceModel.ClientBase<WarehouseServiceSoap>, WarehouseServiceSoap
    {
    
        public WarehouseServiceSoapClient()
        {
        }
    
        public WarehouseServiceSoapClient(string endpointConfigurationName) : 
            base(endpointConfigurationName)
        {
        }
    
        public WarehouseServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
        {
        }
    
        public WarehouseServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
        {
        }
    
        public WarehouseServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
        {
        }
    
        public AjaxResult PrintSizeBarcode()
        {
            return base.Channel.PrintSizeBarcode();
        }
    
        public System.Threading.Tasks.Task<AjaxResult> PrintSizeBarcodeAsync()
        {
            return base.Channel.PrintSizeBarcodeAsync();
        }
    
        public JqGridDataOfLocation User_GetDepartmens(JqGridParamsOfString gridParams)
        {
            return base.Channel.User_GetDepartmens(gridParams);
        }
    
        public System.Threading.Tasks.Task<JqGridDataOfLocation> User_GetDepartmensAsync(JqGridParamsOfString gridParams)
        {
            return base.Channel.User_GetDepartmensAsync(gridParams);
        }
    
        public AjaxListResultOfSelectOption Item_StyleNoLookup(string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.Item_StyleNoLookup(searchText, limit, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> Item_StyleNoLookupAsync(string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.Item_StyleNoLookupAsync(searchText, limit, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_DescriptionLookup(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_DescriptionLookup(purchaseOrderID, searchText, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_DescriptionLookupAsync(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_DescriptionLookupAsync(purchaseOrderID, searchText, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_CountryLookup(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_CountryLookup(purchaseOrderID, searchText, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_CountryLookupAsync(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_CountryLookupAsync(purchaseOrderID, searchText, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_StockSubCategoriesLookup(System.Guid purchaseOrderID, string stockCategoryName, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_StockSubCategoriesLookup(purchaseOrderID, stockCategoryName, searchText, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_StockSubCategoriesLookupAsync(System.Guid purchaseOrderID, string stockCategoryName, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_StockSubCategoriesLookupAsync(purchaseOrderID, stockCategoryName, searchText, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_StockCategoriesLookup(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_StockCategoriesLookup(purchaseOrderID, searchText, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_StockCategoriesLookupAsync(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_StockCategoriesLookupAsync(purchaseOrderID, searchText, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_Lookup(string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_Lookup(searchText, limit, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_LookupAsync(string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_LookupAsync(searchText, limit, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_LookupByLocationCode(string searchText, string locationCode, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_LookupByLocationCode(searchText, locationCode, limit, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_LookupByLocationCodeAsync(string searchText, string locationCode, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_LookupByLocationCodeAsync(searchText, locationCode, limit, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrderItems_Lookup(System.Guid purchaseOrderID, string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrderItems_Lookup(purchaseOrderID, searchText, limit, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrderItems_LookupAsync(System.Guid purchaseOrderID, string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrderItems_LookupAsync(purchaseOrderID, searchText, limit, currentUserID);
        }
    
        public AjaxValueResultOfChangeResult PurchaseOrder_IsAvailableForReceivingItem(System.Guid purchaseOrderID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_IsAvailableForReceivingItem(purchaseOrderID, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxValueResultOfChangeResult> PurchaseOrder_IsAvailableForReceivingItemAsync(System.Guid purchaseOrderID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_IsAvailableForReceivingItemAsync(purchaseOrderID, currentUserID);
        }
    
        public AjaxResult PurchaseOrder_StartReceive(System.Guid purchaseOrderID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_StartReceive(purchaseOrderID, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxResult> PurchaseOrder_StartReceiveAsync(System.Guid purchaseOrderID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_StartReceiveAsync(purchaseOrderID, currentUserID);
        }
    
        public AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_GetItemInfoByStyleNoOrBarcode(System.Guid purchaseOrderID, string styleNoOrBarcode, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetItemInfoByStyleNoOrBarcode(purchaseOrderID, styleNoOrBarcode, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrderItemInfo> PurchaseOrder_GetItemInfoByStyleNoOrBarcodeAsync(System.Guid purchaseOrderID, string styleNoOrBarcode, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetItemInfoByStyleNoOrBarcodeAsync(purchaseOrderID, styleNoOrBarcode, currentUserID);
        }
    
        public AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_GetItemInfoByBarcode(System.Guid purchaseOrderID, string barcode, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetItemInfoByBarcode(purchaseOrderID, barcode, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrderItemInfo> PurchaseOrder_GetItemInfoByBarcodeAsync(System.Guid purchaseOrderID, string barcode, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetItemInfoByBarcodeAsync(purchaseOrderID, barcode, currentUserID);
        }
    
        public AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_GetItemInfoByID(System.Guid purchaseOrderItemID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetItemInfoByID(purchaseOrderItemID, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrderItemInfo> PurchaseOrder_GetItemInfoByIDAsync(System.Guid purchaseOrderItemID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetItemInfoByIDAsync(purchaseOrderItemID, currentUserID);
        }
    
        public AjaxListResultOfSelectOption PurchaseOrder_SizesLookup(string styleNo, string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_SizesLookup(styleNo, searchText, limit, currentUserID);
        }
    
        public System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_SizesLookupAsync(string styleNo, string searchText, int limit, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_SizesLookupAsync(styleNo, searchText, limit, currentUserID);
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PurchaseOrder_AddItemResponse WarehouseServiceSoap.PurchaseOrder_AddItem(PurchaseOrder_AddItemRequest request)
        {
            return base.Channel.PurchaseOrder_AddItem(request);
        }
    
        public AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_AddItem(System.Guid purchaseOrderID, System.Nullable<System.Guid> purchaseOrderItemID, string styleNo, string name, string description, string countryOfOriginID, decimal rrp, decimal weight, string size, string stockCategory, string stockSubCategory, int quantityToReceive, string barcode, bool isSample, System.Guid currentUserID)
        {
            PurchaseOrder_AddItemRequest inValue = new PurchaseOrder_AddItemRequest();
            inValue.purchaseOrderID = purchaseOrderID;
            inValue.purchaseOrderItemID = purchaseOrderItemID;
            inValue.styleNo = styleNo;
            inValue.name = name;
            inValue.description = description;
            inValue.countryOfOriginID = countryOfOriginID;
            inValue.rrp = rrp;
            inValue.weight = weight;
            inValue.size = size;
            inValue.stockCategory = stockCategory;
            inValue.stockSubCategory = stockSubCategory;
            inValue.quantityToReceive = quantityToReceive;
            inValue.barcode = barcode;
            inValue.isSample = isSample;
            inValue.currentUserID = currentUserID;
            PurchaseOrder_AddItemResponse retVal = ((WarehouseServiceSoap)(this)).PurchaseOrder_AddItem(inValue);
            return retVal.PurchaseOrder_AddItemResult;
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PurchaseOrder_AddItemResponse> WarehouseServiceSoap.PurchaseOrder_AddItemAsync(PurchaseOrder_AddItemRequest request)
        {
            return base.Channel.PurchaseOrder_AddItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<PurchaseOrder_AddItemResponse> PurchaseOrder_AddItemAsync(System.Guid purchaseOrderID, System.Nullable<System.Guid> purchaseOrderItemID, string styleNo, string name, string description, string countryOfOriginID, decimal rrp, decimal weight, string size, string stockCategory, string stockSubCategory, int quantityToReceive, string barcode, bool isSample, System.Guid currentUserID)
        {
            PurchaseOrder_AddItemRequest inValue = new PurchaseOrder_AddItemRequest();
            inValue.purchaseOrderID = purchaseOrderID;
            inValue.purchaseOrderItemID = purchaseOrderItemID;
            inValue.styleNo = styleNo;
            inValue.name = name;
            inValue.description = description;
            inValue.countryOfOriginID = countryOfOriginID;
            inValue.rrp = rrp;
            inValue.weight = weight;
            inValue.size = size;
            inValue.stockCategory = stockCategory;
            inValue.stockSubCategory = stockSubCategory;
            inValue.quantityToReceive = quantityToReceive;
            inValue.barcode = barcode;
            inValue.isSample = isSample;
            inValue.currentUserID = currentUserID;
            return ((WarehouseServiceSoap)(this)).PurchaseOrder_AddItemAsync(inValue);
        }
        
        public AjaxValueResultOfObject PurchaseOrder_AssignBarcodeToItem(System.Guid purchaseOrderItemID, string barcode, bool isSample, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_AssignBarcodeToItem(purchaseOrderItemID, barcode, isSample, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfObject> PurchaseOrder_AssignBarcodeToItemAsync(System.Guid purchaseOrderItemID, string barcode, bool isSample, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_AssignBarcodeToItemAsync(purchaseOrderItemID, barcode, isSample, currentUserID);
        }
        
        public AjaxValueResultOfObject PurchaseOrder_AssignBarcodeToItemAndReceive(System.Guid purchaseOrderItemID, string barcode, bool isSample, int quantityToReceive, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_AssignBarcodeToItemAndReceive(purchaseOrderItemID, barcode, isSample, quantityToReceive, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfObject> PurchaseOrder_AssignBarcodeToItemAndReceiveAsync(System.Guid purchaseOrderItemID, string barcode, bool isSample, int quantityToReceive, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_AssignBarcodeToItemAndReceiveAsync(purchaseOrderItemID, barcode, isSample, quantityToReceive, currentUserID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PurchaseOrder_ReprintItemResponse WarehouseServiceSoap.PurchaseOrder_ReprintItem(PurchaseOrder_ReprintItemRequest request)
        {
            return base.Channel.PurchaseOrder_ReprintItem(request);
        }
        
        public AjaxValueResultOfString PurchaseOrder_ReprintItem(System.Guid purchaseOrderID, System.Nullable<System.Guid> purchaseOrderItemID, string styleNo, string sizeName, System.Guid currentUserID)
        {
            PurchaseOrder_ReprintItemRequest inValue = new PurchaseOrder_ReprintItemRequest();
            inValue.purchaseOrderID = purchaseOrderID;
            inValue.purchaseOrderItemID = purchaseOrderItemID;
            inValue.styleNo = styleNo;
            inValue.sizeName = sizeName;
            inValue.currentUserID = currentUserID;
            PurchaseOrder_ReprintItemResponse retVal = ((WarehouseServiceSoap)(this)).PurchaseOrder_ReprintItem(inValue);
            return retVal.PurchaseOrder_ReprintItemResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PurchaseOrder_ReprintItemResponse> WarehouseServiceSoap.PurchaseOrder_ReprintItemAsync(PurchaseOrder_ReprintItemRequest request)
        {
            return base.Channel.PurchaseOrder_ReprintItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<PurchaseOrder_ReprintItemResponse> PurchaseOrder_ReprintItemAsync(System.Guid purchaseOrderID, System.Nullable<System.Guid> purchaseOrderItemID, string styleNo, string sizeName, System.Guid currentUserID)
        {
            PurchaseOrder_ReprintItemRequest inValue = new PurchaseOrder_ReprintItemRequest();
            inValue.purchaseOrderID = purchaseOrderID;
            inValue.purchaseOrderItemID = purchaseOrderItemID;
            inValue.styleNo = styleNo;
            inValue.sizeName = sizeName;
            inValue.currentUserID = currentUserID;
            return ((WarehouseServiceSoap)(this)).PurchaseOrder_ReprintItemAsync(inValue);
        }
        
        public AjaxResult PurchaseOrder_ReceiveItem(bool isSample, System.Guid purchaseOrderItemID, int quantityToReceive, string boxBarcode, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_ReceiveItem(isSample, purchaseOrderItemID, quantityToReceive, boxBarcode, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxResult> PurchaseOrder_ReceiveItemAsync(bool isSample, System.Guid purchaseOrderItemID, int quantityToReceive, string boxBarcode, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_ReceiveItemAsync(isSample, purchaseOrderItemID, quantityToReceive, boxBarcode, currentUserID);
        }
        
        public AjaxValueResultOfPurchaseOrder PurchaseOrder_GetShortInfo(System.Guid purchaseOrderID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetShortInfo(purchaseOrderID, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrder> PurchaseOrder_GetShortInfoAsync(System.Guid purchaseOrderID, System.Guid currentUserID)
        {
            return base.Channel.PurchaseOrder_GetShortInfoAsync(purchaseOrderID, currentUserID);
        }
        
        public AjaxValueResultOfListOfString CreateBoxes(string locationCode, int quantity, System.Guid currentUserID)
        {
            return base.Channel.CreateBoxes(locationCode, quantity, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfListOfString> CreateBoxesAsync(string locationCode, int quantity, System.Guid currentUserID)
        {
            return base.Channel.CreateBoxesAsync(locationCode, quantity, currentUserID);
        }
        
        public AjaxValueResultOfListOfString CreateTotes(string locationCode, int quantity, System.Guid currentUserID)
        {
            return base.Channel.CreateTotes(locationCode, quantity, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfListOfString> CreateTotesAsync(string locationCode, int quantity, System.Guid currentUserID)
        {
            return base.Channel.CreateTotesAsync(locationCode, quantity, currentUserID);
        }
        
        public AjaxValueResultOfListOfString GetBaysSectors(System.Guid currentUserID)
        {
            return base.Channel.GetBaysSectors(currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBaysSectorsAsync(System.Guid currentUserID)
        {
            return base.Channel.GetBaysSectorsAsync(currentUserID);
        }
        
        public AjaxValueResultOfListOfString GetBaysRows(string sector, string column, System.Guid currentUserID)
        {
            return base.Channel.GetBaysRows(sector, column, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBaysRowsAsync(string sector, string column, System.Guid currentUserID)
        {
            return base.Channel.GetBaysRowsAsync(sector, column, currentUserID);
        }
        
        public AjaxValueResultOfListOfString GetBaysColumns(string sector, string row, System.Guid currentUserID)
        {
            return base.Channel.GetBaysColumns(sector, row, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBaysColumnsAsync(string sector, string row, System.Guid currentUserID)
        {
            return base.Channel.GetBaysColumnsAsync(sector, row, currentUserID);
        }
        
        public AjaxValueResultOfListOfString GetBayCellBarcodes(string sector, string column, string row, System.Guid currentUserID)
        {
            return base.Channel.GetBayCellBarcodes(sector, column, row, currentUserID);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBayCellBarcodesAsync(string sector, string column, string row, System.Guid currentUserID)
        {
            return base.Channel.GetBayCellBarcodesAsync(sector, column, row, currentUserID);
        }
        
        public void Authenticate(string username, string password)
        {
            base.Channel.Authenticate(username, password);
        }
        
        public System.Threading.Tasks.Task AuthenticateAsync(string username, string password)
        {
            return base.Channel.AuthenticateAsync(username, password);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AutorefundOrderItemsResponse WarehouseServiceSoap.AutorefundOrderItems(AutorefundOrderItemsRequest request)
        {
            return base.Channel.AutorefundOrderItems(request);
        }
        
        public void AutorefundOrderItems(System.Guid orderID, ItemToRefund[] itemsToRefund)
        {
            AutorefundOrderItemsRequest inValue = new AutorefundOrderItemsRequest();
            inValue.orderID = orderID;
            inValue.itemsToRefund = itemsToRefund;
            AutorefundOrderItemsResponse retVal = ((WarehouseServiceSoap)(this)).AutorefundOrderItems(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AutorefundOrderItemsResponse> WarehouseServiceSoap.AutorefundOrderItemsAsync(AutorefundOrderItemsRequest request)
        {
            return base.Channel.AutorefundOrderItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<AutorefundOrderItemsResponse> AutorefundOrderItemsAsync(System.Guid orderID, ItemToRefund[] itemsToRefund)
        {
            AutorefundOrderItemsRequest inValue = new AutorefundOrderItemsRequest();
            inValue.orderID = orderID;
            inValue.itemsToRefund = itemsToRefund;
            return ((WarehouseServiceSoap)(this)).AutorefundOrderItemsAsync(inValue);
        }
        
        public AjaxValueResultOfObject CheckToteBarcode(string barcode)
        {
            return base.Channel.CheckToteBarcode(barcode);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfObject> CheckToteBarcodeAsync(string barcode)
        {
            return base.Channel.CheckToteBarcodeAsync(barcode);
        }
        
        public AjaxValueResultOfWorkFlowStep Init()
        {
            return base.Channel.Init();
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfWorkFlowStep> InitAsync()
        {
            return base.Channel.InitAsync();
        }
        
        public AjaxValueResultOfWorkFlowStep DoWorkflowStep(string barcode, int currentStep)
        {
            return base.Channel.DoWorkflowStep(barcode, currentStep);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfWorkFlowStep> DoWorkflowStepAsync(string barcode, int currentStep)
        {
            return base.Channel.DoWorkflowStepAsync(barcode, currentStep);
        }
        
        public AjaxValueResultOfArrayOfOrderInfo GetOrderInfo(string barcode)
        {
            return base.Channel.GetOrderInfo(barcode);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfArrayOfOrderInfo> GetOrderInfoAsync(string barcode)
        {
            return base.Channel.GetOrderInfoAsync(barcode);
        }
        
        public AjaxResult ClearLockedQuantity(string id)
        {
            return base.Channel.ClearLockedQuantity(id);
        }
        
        public System.Threading.Tasks.Task<AjaxResult> ClearLockedQuantityAsync(string id)
        {
            return base.Channel.ClearLockedQuantityAsync(id);
        }
        
        public AjaxValueResultOfWorkFlowStep UndoWorkflowStepAjax(int currentStep)
        {
            return base.Channel.UndoWorkflowStepAjax(currentStep);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfWorkFlowStep> UndoWorkflowStepAjaxAsync(int currentStep)
        {
            return base.Channel.UndoWorkflowStepAjaxAsync(currentStep);
        }
        
        public AjaxValueResultOfMovementResult MovementCancel(int currentStepType)
        {
            return base.Channel.MovementCancel(currentStepType);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfMovementResult> MovementCancelAsync(int currentStepType)
        {
            return base.Channel.MovementCancelAsync(currentStepType);
        }
        
        public AjaxValueResultOfMovementResult ScanMovementBarcode(string barcode, int currentStepType)
        {
            return base.Channel.ScanMovementBarcode(barcode, currentStepType);
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfMovementResult> ScanMovementBarcodeAsync(string barcode, int currentStepType)
        {
            return base.Channel.ScanMovementBarcodeAsync(barcode, currentStepType);
        }
        
        public AjaxValueResultOfObject GetBayCellStructure()
        {
            return base.Channel.GetBayCellStructure();
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfObject> GetBayCellStructureAsync()
        {
            return base.Channel.GetBayCellStructureAsync();
        }
        
        public AjaxValueResultOfObject GetBayCellStatistics()
        {
            return base.Channel.GetBayCellStatistics();
        }
        
        public System.Threading.Tasks.Task<AjaxValueResultOfObject> GetBayCellStatisticsAsync()
        {
            return base.Channel.GetBayCellStatisticsAsync();
        }
        
        public SaleOrder GetSaleOrderInfoByTote(string toteBarcode, System.Guid currentUserID)
        {
            return base.Channel.GetSaleOrderInfoByTote(toteBarcode, currentUserID);
        }
        
        public System.Threading.Tasks.Task<SaleOrder> GetSaleOrderInfoByToteAsync(string toteBarcode, System.Guid currentUserID)
        {
            return base.Channel.GetSaleOrderInfoByToteAsync(toteBarcode, currentUserID);
        }
        
        public SaleOrder GetSaleOrderInfoByInvoiceNo(string invoiceNo, System.Guid currentUserID)
        {
            return base.Channel.GetSaleOrderInfoByInvoiceNo(invoiceNo, currentUserID);
        }
        
        public System.Threading.Tasks.Task<SaleOrder> GetSaleOrderInfoByInvoiceNoAsync(string invoiceNo, System.Guid currentUserID)
        {
            return base.Channel.GetSaleOrderInfoByInvoiceNoAsync(invoiceNo, currentUserID);
        }
        
        public int GetNextSystemNumber(System.Guid systemNumberID, System.Guid currentUserID)
        {
            return base.Channel.GetNextSystemNumber(systemNumberID, currentUserID);
        }
        
        public System.Threading.Tasks.Task<int> GetNextSystemNumberAsync(System.Guid systemNumberID, System.Guid currentUserID)
        {
            return base.Channel.GetNextSystemNumberAsync(systemNumberID, currentUserID);
        }
        
        public void OrderSetDispatchByInvoiceNo(int invoiceNo, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID)
        {
            base.Channel.OrderSetDispatchByInvoiceNo(invoiceNo, consignments, consolidatedDeliveryCost, nonConsolidatedDeliveryCost, currentUserID);
        }
        
        public System.Threading.Tasks.Task OrderSetDispatchByInvoiceNoAsync(int invoiceNo, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID)
        {
            return base.Channel.OrderSetDispatchByInvoiceNoAsync(invoiceNo, consignments, consolidatedDeliveryCost, nonConsolidatedDeliveryCost, currentUserID);
        }
        
        public void OrderSetDispatchByPickingNumber(int pickingNumber, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID)
        {
            base.Channel.OrderSetDispatchByPickingNumber(pickingNumber, consignments, consolidatedDeliveryCost, nonConsolidatedDeliveryCost, currentUserID);
        }
        
        public System.Threading.Tasks.Task OrderSetDispatchByPickingNumberAsync(int pickingNumber, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID)
        {
            return base.Channel.OrderSetDispatchByPickingNumberAsync(pickingNumber, consignments, consolidatedDeliveryCost, nonConsolidatedDeliveryCost, currentUserID);
        }
        
        public void OrderSetConsignments(int pickingNumber, ConsignmentInfo[] consignments, System.Guid currentUserID)
        {
            base.Channel.OrderSetConsignments(pickingNumber, consignments, currentUserID);
        }
        
        public System.Threading.Tasks.Task OrderSetConsignmentsAsync(int pickingNumber, ConsignmentInfo[] consignments, System.Guid currentUserID)
        {
            return base.Channel.OrderSetConsignmentsAsync(pickingNumber, consignments, currentUserID);
        }
        
        public GetUserPermissionsResult GetUserPermissions(GetUserPermissionsParameters parameters)
        {
            return base.Channel.GetUserPermissions(parameters);
        }
        
        public System.Threading.Tasks.Task<GetUserPermissionsResult> GetUserPermissionsAsync(GetUserPermissionsParameters parameters)
        {
            return base.Channel.GetUserPermissionsAsync(parameters);
        }
        
        public GetUserPermissionsResult GetUserPermissionsByID(System.Guid userID)
        {
            return base.Channel.GetUserPermissionsByID(userID);
        }
        
        public System.Threading.Tasks.Task<GetUserPermissionsResult> GetUserPermissionsByIDAsync(System.Guid userID)
        {
            return base.Channel.GetUserPermissionsByIDAsync(userID);
        }
    }


#pragma warning restore 1591
}
