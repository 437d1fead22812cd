<%-- Stand-in for the warehouse SOAP service; its code is App_Code/WarehouseService.cs. --%>
<%@ WebService Language="C#" Class="WarehouseService" %>
