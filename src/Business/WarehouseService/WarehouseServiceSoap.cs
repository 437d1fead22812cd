namespace Now.Business.WarehouseService {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.shop.example/", ConfigurationName="WarehouseService.WarehouseServiceSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface WarehouseServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PrintSizeBarcode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxResult PrintSizeBarcode();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PrintSizeBarcode", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> PrintSizeBarcodeAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/User_GetDepartmens", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        JqGridDataOfLocation User_GetDepartmens(JqGridParamsOfString gridParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/User_GetDepartmens", ReplyAction="*")]
        System.Threading.Tasks.Task<JqGridDataOfLocation> User_GetDepartmensAsync(JqGridParamsOfString gridParams);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/Item_StyleNoLookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption Item_StyleNoLookup(string searchText, int limit, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/Item_StyleNoLookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> Item_StyleNoLookupAsync(string searchText, int limit, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_DescriptionLookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_DescriptionLookup(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_DescriptionLookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_DescriptionLookupAsync(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_CountryLookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_CountryLookup(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_CountryLookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_CountryLookupAsync(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_StockSubCategoriesLookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_StockSubCategoriesLookup(System.Guid purchaseOrderID, string stockCategoryName, string searchText, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_StockSubCategoriesLookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_StockSubCategoriesLookupAsync(System.Guid purchaseOrderID, string stockCategoryName, string searchText, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_StockCategoriesLookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_StockCategoriesLookup(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_StockCategoriesLookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_StockCategoriesLookupAsync(System.Guid purchaseOrderID, string searchText, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_Lookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_Lookup(string searchText, int limit, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_Lookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_LookupAsync(string searchText, int limit, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_LookupByLocationCode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_LookupByLocationCode(string searchText, string locationCode, int limit, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_LookupByLocationCode", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_LookupByLocationCodeAsync(string searchText, string locationCode, int limit, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrderItems_Lookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrderItems_Lookup(System.Guid purchaseOrderID, string searchText, int limit, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrderItems_Lookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrderItems_LookupAsync(System.Guid purchaseOrderID, string searchText, int limit, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_IsAvailableForReceivingItem", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfChangeResult PurchaseOrder_IsAvailableForReceivingItem(System.Guid purchaseOrderID, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_IsAvailableForReceivingItem", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfChangeResult> PurchaseOrder_IsAvailableForReceivingItemAsync(System.Guid purchaseOrderID, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_StartReceive", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxResult PurchaseOrder_StartReceive(System.Guid purchaseOrderID, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_StartReceive", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> PurchaseOrder_StartReceiveAsync(System.Guid purchaseOrderID, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetItemInfoByStyleNoOrBarcode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_GetItemInfoByStyleNoOrBarcode(System.Guid purchaseOrderID, string styleNoOrBarcode, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetItemInfoByStyleNoOrBarcode", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrderItemInfo> PurchaseOrder_GetItemInfoByStyleNoOrBarcodeAsync(System.Guid purchaseOrderID, string styleNoOrBarcode, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetItemInfoByBarcode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_GetItemInfoByBarcode(System.Guid purchaseOrderID, string barcode, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetItemInfoByBarcode", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrderItemInfo> PurchaseOrder_GetItemInfoByBarcodeAsync(System.Guid purchaseOrderID, string barcode, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetItemInfoByID", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfPurchaseOrderItemInfo PurchaseOrder_GetItemInfoByID(System.Guid purchaseOrderItemID, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetItemInfoByID", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrderItemInfo> PurchaseOrder_GetItemInfoByIDAsync(System.Guid purchaseOrderItemID, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_SizesLookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxListResultOfSelectOption PurchaseOrder_SizesLookup(string styleNo, string searchText, int limit, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_SizesLookup", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxListResultOfSelectOption> PurchaseOrder_SizesLookupAsync(string styleNo, string searchText, int limit, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_AddItem", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        PurchaseOrder_AddItemResponse PurchaseOrder_AddItem(PurchaseOrder_AddItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_AddItem", ReplyAction="*")]
        System.Threading.Tasks.Task<PurchaseOrder_AddItemResponse> PurchaseOrder_AddItemAsync(PurchaseOrder_AddItemRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_AssignBarcodeToItem", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfObject PurchaseOrder_AssignBarcodeToItem(System.Guid purchaseOrderItemID, string barcode, bool isSample, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_AssignBarcodeToItem", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfObject> PurchaseOrder_AssignBarcodeToItemAsync(System.Guid purchaseOrderItemID, string barcode, bool isSample, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_AssignBarcodeToItemAndReceive", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfObject PurchaseOrder_AssignBarcodeToItemAndReceive(System.Guid purchaseOrderItemID, string barcode, bool isSample, int quantityToReceive, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_AssignBarcodeToItemAndReceive", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfObject> PurchaseOrder_AssignBarcodeToItemAndReceiveAsync(System.Guid purchaseOrderItemID, string barcode, bool isSample, int quantityToReceive, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_ReprintItem", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        PurchaseOrder_ReprintItemResponse PurchaseOrder_ReprintItem(PurchaseOrder_ReprintItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_ReprintItem", ReplyAction="*")]
        System.Threading.Tasks.Task<PurchaseOrder_ReprintItemResponse> PurchaseOrder_ReprintItemAsync(PurchaseOrder_ReprintItemRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_ReceiveItem", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxResult PurchaseOrder_ReceiveItem(bool isSample, System.Guid purchaseOrderItemID, int quantityToReceive, string boxBarcode, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_ReceiveItem", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> PurchaseOrder_ReceiveItemAsync(bool isSample, System.Guid purchaseOrderItemID, int quantityToReceive, string boxBarcode, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetShortInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfPurchaseOrder PurchaseOrder_GetShortInfo(System.Guid purchaseOrderID, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/PurchaseOrder_GetShortInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfPurchaseOrder> PurchaseOrder_GetShortInfoAsync(System.Guid purchaseOrderID, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/CreateBoxes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfListOfString CreateBoxes(string locationCode, int quantity, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/CreateBoxes", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfListOfString> CreateBoxesAsync(string locationCode, int quantity, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/CreateTotes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfListOfString CreateTotes(string locationCode, int quantity, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/CreateTotes", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfListOfString> CreateTotesAsync(string locationCode, int quantity, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBaysSectors", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfListOfString GetBaysSectors(System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBaysSectors", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBaysSectorsAsync(System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBaysRows", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfListOfString GetBaysRows(string sector, string column, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBaysRows", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBaysRowsAsync(string sector, string column, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBaysColumns", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfListOfString GetBaysColumns(string sector, string row, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBaysColumns", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBaysColumnsAsync(string sector, string row, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBayCellBarcodes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfListOfString GetBayCellBarcodes(string sector, string column, string row, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBayCellBarcodes", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfListOfString> GetBayCellBarcodesAsync(string sector, string column, string row, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/Authenticate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        void Authenticate(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/Authenticate", ReplyAction="*")]
        System.Threading.Tasks.Task AuthenticateAsync(string username, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/AutorefundOrderItems", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AutorefundOrderItemsResponse AutorefundOrderItems(AutorefundOrderItemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/AutorefundOrderItems", ReplyAction="*")]
        System.Threading.Tasks.Task<AutorefundOrderItemsResponse> AutorefundOrderItemsAsync(AutorefundOrderItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/CheckToteBarcode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfObject CheckToteBarcode(string barcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/CheckToteBarcode", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfObject> CheckToteBarcodeAsync(string barcode);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/Init", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfWorkFlowStep Init();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/Init", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfWorkFlowStep> InitAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/DoWorkflowStep", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfWorkFlowStep DoWorkflowStep(string barcode, int currentStep);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/DoWorkflowStep", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfWorkFlowStep> DoWorkflowStepAsync(string barcode, int currentStep);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetOrderInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfArrayOfOrderInfo GetOrderInfo(string barcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetOrderInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfArrayOfOrderInfo> GetOrderInfoAsync(string barcode);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/ClearLockedQuantity", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxResult ClearLockedQuantity(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/ClearLockedQuantity", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxResult> ClearLockedQuantityAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/UndoWorkflowStepAjax", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfWorkFlowStep UndoWorkflowStepAjax(int currentStep);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/UndoWorkflowStepAjax", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfWorkFlowStep> UndoWorkflowStepAjaxAsync(int currentStep);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/MovementCancel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfMovementResult MovementCancel(int currentStepType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/MovementCancel", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfMovementResult> MovementCancelAsync(int currentStepType);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/ScanMovementBarcode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfMovementResult ScanMovementBarcode(string barcode, int currentStepType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/ScanMovementBarcode", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfMovementResult> ScanMovementBarcodeAsync(string barcode, int currentStepType);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBayCellStructure", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfObject GetBayCellStructure();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBayCellStructure", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfObject> GetBayCellStructureAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBayCellStatistics", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AjaxValueResultOfObject GetBayCellStatistics();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetBayCellStatistics", ReplyAction="*")]
        System.Threading.Tasks.Task<AjaxValueResultOfObject> GetBayCellStatisticsAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetSaleOrderInfoByTote", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SaleOrder GetSaleOrderInfoByTote(string toteBarcode, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetSaleOrderInfoByTote", ReplyAction="*")]
        System.Threading.Tasks.Task<SaleOrder> GetSaleOrderInfoByToteAsync(string toteBarcode, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetSaleOrderInfoByInvoiceNo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SaleOrder GetSaleOrderInfoByInvoiceNo(string invoiceNo, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetSaleOrderInfoByInvoiceNo", ReplyAction="*")]
        System.Threading.Tasks.Task<SaleOrder> GetSaleOrderInfoByInvoiceNoAsync(string invoiceNo, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetNextSystemNumber", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        int GetNextSystemNumber(System.Guid systemNumberID, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetNextSystemNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetNextSystemNumberAsync(System.Guid systemNumberID, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/OrderSetDispatchByInvoiceNo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        void OrderSetDispatchByInvoiceNo(int invoiceNo, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/OrderSetDispatchByInvoiceNo", ReplyAction="*")]
        System.Threading.Tasks.Task OrderSetDispatchByInvoiceNoAsync(int invoiceNo, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/OrderSetDispatchByPickingNumber", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        void OrderSetDispatchByPickingNumber(int pickingNumber, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/OrderSetDispatchByPickingNumber", ReplyAction="*")]
        System.Threading.Tasks.Task OrderSetDispatchByPickingNumberAsync(int pickingNumber, ConsignmentInfo[] consignments, decimal consolidatedDeliveryCost, decimal nonConsolidatedDeliveryCost, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/OrderSetConsignments", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        void OrderSetConsignments(int pickingNumber, ConsignmentInfo[] consignments, System.Guid currentUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/OrderSetConsignments", ReplyAction="*")]
        System.Threading.Tasks.Task OrderSetConsignmentsAsync(int pickingNumber, ConsignmentInfo[] consignments, System.Guid currentUserID);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetUserPermissions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetUserPermissionsResult GetUserPermissions(GetUserPermissionsParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetUserPermissions", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUserPermissionsResult> GetUserPermissionsAsync(GetUserPermissionsParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetUserPermissionsByID", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseObject))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetUserPermissionsResult GetUserPermissionsByID(System.Guid userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.shop.example/GetUserPermissionsByID", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUserPermissionsResult> GetUserPermissionsByIDAsync(System.Guid userID);
    }
}
