using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;

namespace ZallaNia
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.7.0.0 (NJsonSchema v10.1.24.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IDalvaVelClient
    {
        bool ReadResponseAsString { get; set; }

        System.Threading.Tasks.Task<ZallaNia.ParseAddressResponseBody> ParseAddress(ZallaNia.ParseAddressRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.IList<ZallaNia.AddressValidationResult>> ValidateAddress(System.Collections.Generic.IEnumerable<ZallaNia.AddressToValidate> body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListBatchesResponseBody> ListBatches(ZallaNia.BatchStatus? status = null, int? page = null, int? page_size = null, ZallaNia.SortDir? sort_dir = null, ZallaNia.BatchesSortBy? sort_by = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateBatchResponseBody> CreateBatch(ZallaNia.CreateBatchRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetBatchByExternalIdResponseBody> GetBatchByExternalId(string external_batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task DeleteBatch(string batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetBatchByIdResponseBody> GetBatchById(string batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task UpdateBatch(string batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task AddToBatch(ZallaNia.AddToBatchRequestBody body, string batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListBatchErrorsResponseBody> ListBatchErrors(string batch_id, int? page = null, int? pagesize = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task ProcessBatch(ZallaNia.ProcessBatchRequestBody body, string batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task RemoveFromBatch(ZallaNia.RemoveFromBatchRequestBody body, string batch_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetCarriersResponseBody> ListCarriers(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetCarrierByIdResponseBody> GetCarrierById(string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.AddFundsToCarrierResponseBody> AddFundsToCarrier(ZallaNia.AddFundsToCarrierRequestBody body, string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetCarrierOptionsResponseBody> GetCarrierOptions(string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListCarrierPackageTypesResponseBody> ListCarrierPackageTypes(string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListCarrierServicesResponseBody> ListCarrierServices(string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ConnectCarrierResponseBody> ConnectCarrier(ZallaNia.ConnectCarrierRequestBody body, ZallaNia.CarrierName carrier_name, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task DisconnectCarrier(ZallaNia.CarrierName carrier_name, string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetCarrierSettingsResponseBody> GetCarrierSettings(ZallaNia.CarrierNameWithSettings carrier_name, string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task UpdateCarrierSettings(ZallaNia.UpdateCarrierSettingsRequestBody body, ZallaNia.CarrierNameWithSettings carrier_name, string carrier_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.DisconnectInsurerResponseBody> DisconnectInsurer(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ConnectInsurerResponseBody> ConnectInsurer(ZallaNia.ConnectInsurerRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.FileResponse> DownloadFile(string subdir, string filename, string dir, string download = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.IList<ZallaNia.Webhook>> ListWebhooks(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateWebhookResponseBody> CreateWebhook(ZallaNia.CreateWebhookRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetWebhookByIdResponseBody> GetWebhookById(string webhook_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task UpdateWebhook(ZallaNia.UpdateWebhookRequestBody body, string webhook_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task DeleteWebhook(string webhook_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.AddFundsToInsuranceResponseBody> AddFundsToInsurance(ZallaNia.AddFundsToInsuranceRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetInsuranceBalanceResponseBody> GetInsuranceBalance(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListLabelsResponseBody> ListLabels(ZallaNia.LabelStatus? label_status = null, string service_code = null, string carrier_id = null, string tracking_number = null, string batch_id = null, string rate_id = null, string shipment_id = null, string warehouse_id = null, System.DateTimeOffset? created_at_start = null, System.DateTimeOffset? created_at_end = null, int? page = null, int? page_size = null, ZallaNia.SortDir? sort_dir = null, ZallaNia.SortBy? sort_by = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateLabelResponseBody> CreateLabel(ZallaNia.CreateLabelRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetLabelByExternalShipmentIdResponseBody> GetLabelByExternalShipmentId(string external_shipment_id, ZallaNia.LabelDownloadType? label_download_type = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateLabelFromRateResponseBody> CreateLabelFromRate(ZallaNia.CreateLabelFromRateRequestBody body, string rate_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateLabelFromShipmentResponseBody> CreateLabelFromShipment(ZallaNia.CreateLabelFromShipmentRequestBody body, string shipment_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetLabelByIdResponseBody> GetLabelById(string label_id, ZallaNia.LabelDownloadType? label_download_type = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateReturnLabelResponseBody> CreateReturnLabel(ZallaNia.CreateReturnLabelRequestBody body, string label_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetTrackingLogFromLabelResponseBody> GetTrackingLogFromLabel(string label_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.VoidLabelResponseBody> VoidLabel(string label_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListManifestsResponseBody> ListManifests(string warehouse_id = null, System.DateTimeOffset? ship_date_start = null, System.DateTimeOffset? ship_date_end = null, System.DateTimeOffset? created_at_start = null, System.DateTimeOffset? created_at_end = null, string carrier_id = null, int? page = null, int? page_size = null, System.Collections.Generic.IEnumerable<string> label_ids = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateManifestResponseBody> CreateManifest(ZallaNia.CreateManifestRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetManifestByIdResponseBody> GetManifestById(string manifest_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListPackageTypesResponseBody> ListPackageTypes(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreatePackageTypeResponseBody> CreatePackageType(ZallaNia.CreatePackageTypeRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetPackageTypeByIdResponseBody> GetPackageTypeById(string package_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task UpdatePackageType(ZallaNia.UpdatePackageTypeRequestBody body, string package_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task DeletePackageType(string package_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CalculateRatesResponseBody> CalculateRates(ZallaNia.CalculateRatesRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.IList<ZallaNia.BulkRate>> CompareBulkRates(ZallaNia.CompareBulkRatesRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.IList<ZallaNia.Rate>> EstimateRates(ZallaNia.EstimateRatesRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetRateByIdResponseBody> GetRateById(string rate_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListShipmentsResponseBody> ListShipments(ZallaNia.ShipmentStatus? shipment_status = null, string batch_id = null, string tag = null, System.DateTimeOffset? created_at_start = null, System.DateTimeOffset? created_at_end = null, System.DateTimeOffset? modified_at_start = null, System.DateTimeOffset? modified_at_end = null, int? page = null, int? page_size = null, string sales_order_id = null, ZallaNia.SortDir? sort_dir = null, ZallaNia.ShipmentsSortBy? sort_by = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateShipmentsResponseBody> CreateShipments(ZallaNia.CreateShipmentsRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetShipmentByExternalIdResponseBody> GetShipmentByExternalId(string external_shipment_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ParseShipmentResponseBody> ParseShipment(ZallaNia.ParseShipmentRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetShipmentByIdResponseBody> GetShipmentById(string shipment_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.UpdateShipmentResponseBody> UpdateShipment(ZallaNia.UpdateShipmentRequestBody body, string shipment_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task CancelShipments(string shipment_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListShipmentErrorsResponseBody> ListShipmentErrors(string shipment_id, int? page = null, int? pagesize = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListShipmentRatesResponseBody> ListShipmentRates(string shipment_id, System.DateTimeOffset? created_at_start = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.TagShipmentResponseBody> TagShipment(string shipment_id, string tag_name, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task UntagShipment(string shipment_id, string tag_name, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListTagsResponseBody> ListTags(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateTagResponseBody> CreateTag(string tag_name, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task DeleteTag(string tag_name, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task RenameTag(string tag_name, string new_tag_name, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetTrackingLogResponseBody> GetTrackingLog(string carrier_code = null, string tracking_number = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task StartTracking(string carrier_code = null, string tracking_number = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task StopTracking(string carrier_code = null, string tracking_number = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.ListWarehousesResponseBody> ListWarehouses(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.CreateWarehouseResponseBody> CreateWarehouse(ZallaNia.CreateWarehouseRequestBody body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ZallaNia.GetWarehouseByIdResponseBody> GetWarehouseById(string warehouse_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task UpdateWarehouse(ZallaNia.UpdateWarehouseRequestBody body, string warehouse_id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task DeleteWarehouse(string warehouse_id, System.Threading.CancellationToken cancellationToken = default);
    }

}
