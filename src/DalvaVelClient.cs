/*
 * Wraps a JSON HTTP API in typed async methods. Each public method builds a relative route,
 * escaping path values through Route and adding optional query parameters through Query. It then
 * hands the route to Call<T>, which deserializes the JSON reply into T, or to Run, which discards
 * the reply. Both go through Send, which puts BaseUrl in front, serializes any request body with
 * the shared JsonSerializerSettings and turns every non-2xx status into an ApiException. BaseUrl
 * and ReadResponseAsString are read on each request, so changing them affects every later call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace ZallaNia
{
    public partial class DalvaVelClient : IDalvaVelClient
    {
        /// <summary>
        /// Transport for every request; Send passes it each HttpRequestMessage together with
        /// ResponseHeadersRead and the caller's token.
        /// </summary>
        private readonly IHttpClient _httpClient;
        /// <summary>
        /// Stored without trailing slashes because Send always puts exactly one "/" between it and
        /// the route; it stays null until BaseUrl is assigned.
        /// </summary>
        private string _baseUrl;

        public DalvaVelClient(IHttpClient httpClient)
        {
            // Fails at construction, not on the first request, when no transport is given.
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        public string BaseUrl
        {
            get { return _baseUrl; }
            // TrimEnd removes every trailing slash, so a value ending "/v1//" is stored ending
            // "/v1". Assigning null stores null, and the null-conditional keeps that from
            // throwing.
            set { _baseUrl = value?.TrimEnd('/'); }
        }

        /// <summary>
        /// Chooses how Call&lt;T&gt; reads a successful body. When true, the body is buffered into
        /// a string, and that string is included in the ApiException raised for a null result. When
        /// false, the body is deserialized straight from the stream, so that exception carries null
        /// text.
        /// </summary>
        public bool ReadResponseAsString { get; set; }

        /// <summary>
        /// One settings object serves request bodies, successful replies and error bodies.
        /// Properties are named in snake_case, so ShipDate is written as ship_date. Enums are
        /// written as strings, using EnumMember values where present, so
        /// AddressResidentialIndicator.Yes becomes "yes". Null properties are left out of request
        /// JSON. The property is get-only, but the object is mutable, so changes to it apply to
        /// every later call.
        /// </summary>
        public JsonSerializerSettings JsonSerializerSettings { get; } = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
        };

        /// <summary>
        /// Endpoint methods share one pattern. Body, Route and Query run while the arguments are
        /// evaluated, and these methods are not async. So a null body or path value throws
        /// ArgumentNullException directly from the call, not inside the returned task, and no
        /// request is sent.
        /// </summary>
        public Task<ParseAddressResponseBody> ParseAddress(ParseAddressRequestBody body, CancellationToken cancellationToken = default) => Call<ParseAddressResponseBody>("POST", "addresses/parse", cancellationToken, Body(body));

        /// <summary>
        /// The reply is a JSON array. An empty array gives an empty list, while an empty body or
        /// the JSON literal null makes Call throw ApiException.
        /// </summary>
        public Task<IList<AddressValidationResult>> ValidateAddress(IEnumerable<AddressToValidate> body, CancellationToken cancellationToken = default) => Call<IList<AddressValidationResult>>("POST", "addresses/validate", cancellationToken, Body(body));

        /// <summary>
        /// Query takes its keys from the anonymous object's property names, so these parameter
        /// names are the exact query keys. With every filter null the route is just "batches"; with
        /// only page = 2 it is "batches?page=2".
        /// </summary>
        public Task<ListBatchesResponseBody> ListBatches(BatchStatus? status = null, int? page = null, int? page_size = null, SortDir? sort_dir = null, BatchesSortBy? sort_by = null, CancellationToken cancellationToken = default) => Call<ListBatchesResponseBody>("GET", "batches" + Query(new { status, page, page_size, sort_dir, sort_by }), cancellationToken);

        public Task<CreateBatchResponseBody> CreateBatch(CreateBatchRequestBody body, CancellationToken cancellationToken = default) => Call<CreateBatchResponseBody>("POST", "batches", cancellationToken, Body(body));

        /// <summary>
        /// Route escapes the id as a single path segment, so an id containing "/" is sent with
        /// "%2F" and stays within this route.
        /// </summary>
        public Task<GetBatchByExternalIdResponseBody> GetBatchByExternalId(string external_batch_id, CancellationToken cancellationToken = default) => Call<GetBatchByExternalIdResponseBody>("GET", Route("batches/external_batch_id/{0}", external_batch_id), cancellationToken);

        /// <summary>
        /// Run disposes the response without reading it; an error status still raises ApiException
        /// from Send.
        /// </summary>
        public Task DeleteBatch(string batch_id, CancellationToken cancellationToken = default) => Run("DELETE", Route("batches/{0}", batch_id), cancellationToken);

        public Task<GetBatchByIdResponseBody> GetBatchById(string batch_id, CancellationToken cancellationToken = default) => Call<GetBatchByIdResponseBody>("GET", Route("batches/{0}", batch_id), cancellationToken);

        public Task UpdateBatch(string batch_id, CancellationToken cancellationToken = default) => Run("PUT", Route("batches/{0}", batch_id), cancellationToken);

        /// <summary>
        /// The body comes first in the parameter list, but the batch id fills the route; both are
        /// checked for null before anything is sent.
        /// </summary>
        public Task AddToBatch(AddToBatchRequestBody body, string batch_id, CancellationToken cancellationToken = default) => Run("POST", Route("batches/{0}/add", batch_id), cancellationToken, Body(body));

        public Task<ListBatchErrorsResponseBody> ListBatchErrors(string batch_id, int? page = null, int? pagesize = null, CancellationToken cancellationToken = default) => Call<ListBatchErrorsResponseBody>("GET", Route("batches/{0}/errors", batch_id) + Query(new { page, pagesize }), cancellationToken);

        public Task ProcessBatch(ProcessBatchRequestBody body, string batch_id, CancellationToken cancellationToken = default) => Run("POST", Route("batches/{0}/process", batch_id), cancellationToken, Body(body));

        public Task RemoveFromBatch(RemoveFromBatchRequestBody body, string batch_id, CancellationToken cancellationToken = default) => Run("POST", Route("batches/{0}/remove", batch_id), cancellationToken, Body(body));

        public Task<GetCarriersResponseBody> ListCarriers(CancellationToken cancellationToken = default) => Call<GetCarriersResponseBody>("GET", "carriers", cancellationToken);

        public Task<GetCarrierByIdResponseBody> GetCarrierById(string carrier_id, CancellationToken cancellationToken = default) => Call<GetCarrierByIdResponseBody>("GET", Route("carriers/{0}", carrier_id), cancellationToken);

        public Task<AddFundsToCarrierResponseBody> AddFundsToCarrier(AddFundsToCarrierRequestBody body, string carrier_id, CancellationToken cancellationToken = default) => Call<AddFundsToCarrierResponseBody>("PUT", Route("carriers/{0}/add_funds", carrier_id), cancellationToken, Body(body));

        public Task<GetCarrierOptionsResponseBody> GetCarrierOptions(string carrier_id, CancellationToken cancellationToken = default) => Call<GetCarrierOptionsResponseBody>("GET", Route("carriers/{0}/options", carrier_id), cancellationToken);

        public Task<ListCarrierPackageTypesResponseBody> ListCarrierPackageTypes(string carrier_id, CancellationToken cancellationToken = default) => Call<ListCarrierPackageTypesResponseBody>("GET", Route("carriers/{0}/packages", carrier_id), cancellationToken);

        public Task<ListCarrierServicesResponseBody> ListCarrierServices(string carrier_id, CancellationToken cancellationToken = default) => Call<ListCarrierServicesResponseBody>("GET", Route("carriers/{0}/services", carrier_id), cancellationToken);

        /// <summary>
        /// An enum path value goes through Text, so the segment is the enum's serialized string
        /// (its EnumMember value when one exists), not its number.
        /// </summary>
        public Task<ConnectCarrierResponseBody> ConnectCarrier(ConnectCarrierRequestBody body, CarrierName carrier_name, CancellationToken cancellationToken = default) => Call<ConnectCarrierResponseBody>("POST", Route("connections/carriers/{0}", carrier_name), cancellationToken, Body(body));

        /// <summary>
        /// Placeholders are filled in argument order: carrier_name becomes the first segment and
        /// carrier_id the second.
        /// </summary>
        public Task DisconnectCarrier(CarrierName carrier_name, string carrier_id, CancellationToken cancellationToken = default) => Run("DELETE", Route("connections/carriers/{0}/{1}", carrier_name, carrier_id), cancellationToken);

        public Task<GetCarrierSettingsResponseBody> GetCarrierSettings(CarrierNameWithSettings carrier_name, string carrier_id, CancellationToken cancellationToken = default) => Call<GetCarrierSettingsResponseBody>("GET", Route("connections/carriers/{0}/{1}/settings", carrier_name, carrier_id), cancellationToken);

        public Task UpdateCarrierSettings(UpdateCarrierSettingsRequestBody body, CarrierNameWithSettings carrier_name, string carrier_id, CancellationToken cancellationToken = default) => Run("PUT", Route("connections/carriers/{0}/{1}/settings", carrier_name, carrier_id), cancellationToken, Body(body));

        /// <summary>
        /// Although this is a DELETE, it uses Call, so a 2xx reply without a JSON body ends in
        /// ApiException, not in success.
        /// </summary>
        public Task<DisconnectInsurerResponseBody> DisconnectInsurer(CancellationToken cancellationToken = default) => Call<DisconnectInsurerResponseBody>("DELETE", "connections/insurance", cancellationToken);

        public Task<ConnectInsurerResponseBody> ConnectInsurer(ConnectInsurerRequestBody body, CancellationToken cancellationToken = default) => Call<ConnectInsurerResponseBody>("POST", "connections/insurance", cancellationToken, Body(body));

        /// <summary>
        /// Uses Send directly instead of Call, so the body is never parsed as JSON. Route receives
        /// dir, subdir and filename in that order, giving downloads/{dir}/{subdir}/{filename},
        /// which differs from the parameter order. download is added as a query value only when it
        /// is not null.
        /// </summary>
        public async Task<FileResponse> DownloadFile(string subdir, string filename, string dir, string download = null, CancellationToken cancellationToken = default)
        {
            var response = await Send("GET", Route("downloads/{0}/{1}/{2}", dir, subdir, filename) + Query(new { download }), cancellationToken).ConfigureAwait(false);
            // Send asks for ResponseHeadersRead, so with HttpClient the body is not buffered
            // before this stream is handed out.
            var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            // The response is not disposed here. It and its stream are handed to FileResponse, so
            // their lifetime rests with the returned object.
            return new FileResponse((int)response.StatusCode, Headers(response), stream, response);
        }

        public Task<IList<Webhook>> ListWebhooks(CancellationToken cancellationToken = default) => Call<IList<Webhook>>("GET", "webhooks", cancellationToken);

        public Task<CreateWebhookResponseBody> CreateWebhook(CreateWebhookRequestBody body, CancellationToken cancellationToken = default) => Call<CreateWebhookResponseBody>("POST", "webhooks", cancellationToken, Body(body));

        public Task<GetWebhookByIdResponseBody> GetWebhookById(string webhook_id, CancellationToken cancellationToken = default) => Call<GetWebhookByIdResponseBody>("GET", Route("webhooks/{0}", webhook_id), cancellationToken);

        public Task UpdateWebhook(UpdateWebhookRequestBody body, string webhook_id, CancellationToken cancellationToken = default) => Run("PUT", Route("webhooks/{0}", webhook_id), cancellationToken, Body(body));

        public Task DeleteWebhook(string webhook_id, CancellationToken cancellationToken = default) => Run("DELETE", Route("webhooks/{0}", webhook_id), cancellationToken);

        public Task<AddFundsToInsuranceResponseBody> AddFundsToInsurance(AddFundsToInsuranceRequestBody body, CancellationToken cancellationToken = default) => Call<AddFundsToInsuranceResponseBody>("POST", "insurance/add_funds", cancellationToken, Body(body));

        public Task<GetInsuranceBalanceResponseBody> GetInsuranceBalance(CancellationToken cancellationToken = default) => Call<GetInsuranceBalanceResponseBody>("GET", "insurance/balance", cancellationToken);

        /// <summary>
        /// Each DateTimeOffset filter is written with the round-trip "o" format, including its
        /// offset, and then escaped, so ":" becomes "%3A" and a "+" offset becomes "%2B".
        /// </summary>
        public Task<ListLabelsResponseBody> ListLabels(LabelStatus? label_status = null, string service_code = null, string carrier_id = null, string tracking_number = null, string batch_id = null, string rate_id = null, string shipment_id = null, string warehouse_id = null, DateTimeOffset? created_at_start = null, DateTimeOffset? created_at_end = null, int? page = null, int? page_size = null, SortDir? sort_dir = null, SortBy? sort_by = null, CancellationToken cancellationToken = default) => Call<ListLabelsResponseBody>("GET", "labels" + Query(new { label_status, service_code, carrier_id, tracking_number, batch_id, rate_id, shipment_id, warehouse_id, created_at_start, created_at_end, page, page_size, sort_dir, sort_by }), cancellationToken);

        public Task<CreateLabelResponseBody> CreateLabel(CreateLabelRequestBody body, CancellationToken cancellationToken = default) => Call<CreateLabelResponseBody>("POST", "labels", cancellationToken, Body(body));

        /// <summary>
        /// label_download_type is an enum, so Text writes its string value; when it is null the
        /// route gets no query string.
        /// </summary>
        public Task<GetLabelByExternalShipmentIdResponseBody> GetLabelByExternalShipmentId(string external_shipment_id, LabelDownloadType? label_download_type = null, CancellationToken cancellationToken = default) => Call<GetLabelByExternalShipmentIdResponseBody>("GET", Route("labels/external_shipment_id/{0}", external_shipment_id) + Query(new { label_download_type }), cancellationToken);

        public Task<CreateLabelFromRateResponseBody> CreateLabelFromRate(CreateLabelFromRateRequestBody body, string rate_id, CancellationToken cancellationToken = default) => Call<CreateLabelFromRateResponseBody>("POST", Route("labels/rates/{0}", rate_id), cancellationToken, Body(body));

        public Task<CreateLabelFromShipmentResponseBody> CreateLabelFromShipment(CreateLabelFromShipmentRequestBody body, string shipment_id, CancellationToken cancellationToken = default) => Call<CreateLabelFromShipmentResponseBody>("POST", Route("labels/shipment/{0}", shipment_id), cancellationToken, Body(body));

        public Task<GetLabelByIdResponseBody> GetLabelById(string label_id, LabelDownloadType? label_download_type = null, CancellationToken cancellationToken = default) => Call<GetLabelByIdResponseBody>("GET", Route("labels/{0}", label_id) + Query(new { label_download_type }), cancellationToken);

        public Task<CreateReturnLabelResponseBody> CreateReturnLabel(CreateReturnLabelRequestBody body, string label_id, CancellationToken cancellationToken = default) => Call<CreateReturnLabelResponseBody>("POST", Route("labels/{0}/return", label_id), cancellationToken, Body(body));

        public Task<GetTrackingLogFromLabelResponseBody> GetTrackingLogFromLabel(string label_id, CancellationToken cancellationToken = default) => Call<GetTrackingLogFromLabelResponseBody>("GET", Route("labels/{0}/track", label_id), cancellationToken);

        /// <summary>
        /// A PUT without a body: Send attaches no Content when body is null, and the reply is still
        /// deserialized.
        /// </summary>
        public Task<VoidLabelResponseBody> VoidLabel(string label_id, CancellationToken cancellationToken = default) => Call<VoidLabelResponseBody>("PUT", Route("labels/{0}/void", label_id), cancellationToken);

        /// <summary>
        /// label_ids is an IEnumerable&lt;string&gt;, which Query treats as a list and repeats, so
        /// ids "a" and "b" give "label_ids=a&amp;label_ids=b". A null element is skipped, and a
        /// null list adds nothing.
        /// </summary>
        public Task<ListManifestsResponseBody> ListManifests(string warehouse_id = null, DateTimeOffset? ship_date_start = null, DateTimeOffset? ship_date_end = null, DateTimeOffset? created_at_start = null, DateTimeOffset? created_at_end = null, string carrier_id = null, int? page = null, int? page_size = null, IEnumerable<string> label_ids = null, CancellationToken cancellationToken = default) => Call<ListManifestsResponseBody>("GET", "manifests" + Query(new { warehouse_id, ship_date_start, ship_date_end, created_at_start, created_at_end, carrier_id, page, page_size, label_ids }), cancellationToken);

        public Task<CreateManifestResponseBody> CreateManifest(CreateManifestRequestBody body, CancellationToken cancellationToken = default) => Call<CreateManifestResponseBody>("POST", "manifests", cancellationToken, Body(body));

        public Task<GetManifestByIdResponseBody> GetManifestById(string manifest_id, CancellationToken cancellationToken = default) => Call<GetManifestByIdResponseBody>("GET", Route("manifests/{0}", manifest_id), cancellationToken);

        public Task<ListPackageTypesResponseBody> ListPackageTypes(CancellationToken cancellationToken = default) => Call<ListPackageTypesResponseBody>("GET", "packages", cancellationToken);

        public Task<CreatePackageTypeResponseBody> CreatePackageType(CreatePackageTypeRequestBody body, CancellationToken cancellationToken = default) => Call<CreatePackageTypeResponseBody>("POST", "packages", cancellationToken, Body(body));

        public Task<GetPackageTypeByIdResponseBody> GetPackageTypeById(string package_id, CancellationToken cancellationToken = default) => Call<GetPackageTypeByIdResponseBody>("GET", Route("packages/{0}", package_id), cancellationToken);

        public Task UpdatePackageType(UpdatePackageTypeRequestBody body, string package_id, CancellationToken cancellationToken = default) => Run("PUT", Route("packages/{0}", package_id), cancellationToken, Body(body));

        public Task DeletePackageType(string package_id, CancellationToken cancellationToken = default) => Run("DELETE", Route("packages/{0}", package_id), cancellationToken);

        public Task<CalculateRatesResponseBody> CalculateRates(CalculateRatesRequestBody body, CancellationToken cancellationToken = default) => Call<CalculateRatesResponseBody>("POST", "rates", cancellationToken, Body(body));

        public Task<IList<BulkRate>> CompareBulkRates(CompareBulkRatesRequestBody body, CancellationToken cancellationToken = default) => Call<IList<BulkRate>>("POST", "rates/bulk", cancellationToken, Body(body));

        public Task<IList<Rate>> EstimateRates(EstimateRatesRequestBody body, CancellationToken cancellationToken = default) => Call<IList<Rate>>("POST", "rates/estimate", cancellationToken, Body(body));

        public Task<GetRateByIdResponseBody> GetRateById(string rate_id, CancellationToken cancellationToken = default) => Call<GetRateByIdResponseBody>("GET", Route("rates/{0}", rate_id), cancellationToken);

        /// <summary>
        /// Twelve optional filters map one-to-one to query keys. Unset filters are left out, so any
        /// subset can be combined.
        /// </summary>
        public Task<ListShipmentsResponseBody> ListShipments(ShipmentStatus? shipment_status = null, string batch_id = null, string tag = null, DateTimeOffset? created_at_start = null, DateTimeOffset? created_at_end = null, DateTimeOffset? modified_at_start = null, DateTimeOffset? modified_at_end = null, int? page = null, int? page_size = null, string sales_order_id = null, SortDir? sort_dir = null, ShipmentsSortBy? sort_by = null, CancellationToken cancellationToken = default) => Call<ListShipmentsResponseBody>("GET", "shipments" + Query(new { shipment_status, batch_id, tag, created_at_start, created_at_end, modified_at_start, modified_at_end, page, page_size, sales_order_id, sort_dir, sort_by }), cancellationToken);

        public Task<CreateShipmentsResponseBody> CreateShipments(CreateShipmentsRequestBody body, CancellationToken cancellationToken = default) => Call<CreateShipmentsResponseBody>("POST", "shipments", cancellationToken, Body(body));

        public Task<GetShipmentByExternalIdResponseBody> GetShipmentByExternalId(string external_shipment_id, CancellationToken cancellationToken = default) => Call<GetShipmentByExternalIdResponseBody>("GET", Route("shipments/external_shipment_id/{0}", external_shipment_id), cancellationToken);

        public Task<ParseShipmentResponseBody> ParseShipment(ParseShipmentRequestBody body, CancellationToken cancellationToken = default) => Call<ParseShipmentResponseBody>("POST", "shipments/parse", cancellationToken, Body(body));

        public Task<GetShipmentByIdResponseBody> GetShipmentById(string shipment_id, CancellationToken cancellationToken = default) => Call<GetShipmentByIdResponseBody>("GET", Route("shipments/{0}", shipment_id), cancellationToken);

        public Task<UpdateShipmentResponseBody> UpdateShipment(UpdateShipmentRequestBody body, string shipment_id, CancellationToken cancellationToken = default) => Call<UpdateShipmentResponseBody>("PUT", Route("shipments/{0}", shipment_id), cancellationToken, Body(body));

        public Task CancelShipments(string shipment_id, CancellationToken cancellationToken = default) => Run("PUT", Route("shipments/{0}/cancel", shipment_id), cancellationToken);

        public Task<ListShipmentErrorsResponseBody> ListShipmentErrors(string shipment_id, int? page = null, int? pagesize = null, CancellationToken cancellationToken = default) => Call<ListShipmentErrorsResponseBody>("GET", Route("shipments/{0}/errors", shipment_id) + Query(new { page, pagesize }), cancellationToken);

        public Task<ListShipmentRatesResponseBody> ListShipmentRates(string shipment_id, DateTimeOffset? created_at_start = null, CancellationToken cancellationToken = default) => Call<ListShipmentRatesResponseBody>("GET", Route("shipments/{0}/rates", shipment_id) + Query(new { created_at_start }), cancellationToken);

        /// <summary>
        /// Both values go into the path, and a tag name with spaces or "/" is percent-escaped, so
        /// "on hold" becomes "on%20hold".
        /// </summary>
        public Task<TagShipmentResponseBody> TagShipment(string shipment_id, string tag_name, CancellationToken cancellationToken = default) => Call<TagShipmentResponseBody>("POST", Route("shipments/{0}/tags/{1}", shipment_id, tag_name), cancellationToken);

        public Task UntagShipment(string shipment_id, string tag_name, CancellationToken cancellationToken = default) => Run("DELETE", Route("shipments/{0}/tags/{1}", shipment_id, tag_name), cancellationToken);

        public Task<ListTagsResponseBody> ListTags(CancellationToken cancellationToken = default) => Call<ListTagsResponseBody>("GET", "tags", cancellationToken);

        public Task<CreateTagResponseBody> CreateTag(string tag_name, CancellationToken cancellationToken = default) => Call<CreateTagResponseBody>("POST", Route("tags/{0}", tag_name), cancellationToken);

        public Task DeleteTag(string tag_name, CancellationToken cancellationToken = default) => Run("DELETE", Route("tags/{0}", tag_name), cancellationToken);

        /// <summary>
        /// The new name travels as the second path segment, escaped like the first, and no body is
        /// sent.
        /// </summary>
        public Task RenameTag(string tag_name, string new_tag_name, CancellationToken cancellationToken = default) => Run("PUT", Route("tags/{0}/{1}", tag_name, new_tag_name), cancellationToken);

        public Task<GetTrackingLogResponseBody> GetTrackingLog(string carrier_code = null, string tracking_number = null, CancellationToken cancellationToken = default) => Call<GetTrackingLogResponseBody>("GET", "tracking" + Query(new { carrier_code, tracking_number }), cancellationToken);

        /// <summary>
        /// A POST with only a query string: no Content is attached, and with both arguments null
        /// the route is just "tracking/start".
        /// </summary>
        public Task StartTracking(string carrier_code = null, string tracking_number = null, CancellationToken cancellationToken = default) => Run("POST", "tracking/start" + Query(new { carrier_code, tracking_number }), cancellationToken);

        public Task StopTracking(string carrier_code = null, string tracking_number = null, CancellationToken cancellationToken = default) => Run("POST", "tracking/stop" + Query(new { carrier_code, tracking_number }), cancellationToken);

        public Task<ListWarehousesResponseBody> ListWarehouses(CancellationToken cancellationToken = default) => Call<ListWarehousesResponseBody>("GET", "warehouses", cancellationToken);

        public Task<CreateWarehouseResponseBody> CreateWarehouse(CreateWarehouseRequestBody body, CancellationToken cancellationToken = default) => Call<CreateWarehouseResponseBody>("POST", "warehouses", cancellationToken, Body(body));

        public Task<GetWarehouseByIdResponseBody> GetWarehouseById(string warehouse_id, CancellationToken cancellationToken = default) => Call<GetWarehouseByIdResponseBody>("GET", Route("warehouses/{0}", warehouse_id), cancellationToken);

        public Task UpdateWarehouse(UpdateWarehouseRequestBody body, string warehouse_id, CancellationToken cancellationToken = default) => Run("PUT", Route("warehouses/{0}", warehouse_id), cancellationToken, Body(body));

        public Task DeleteWarehouse(string warehouse_id, CancellationToken cancellationToken = default) => Run("DELETE", Route("warehouses/{0}", warehouse_id), cancellationToken);

        /// <summary>
        /// Returns its argument unchanged or throws. It runs while the endpoint methods evaluate
        /// their arguments, before Call or Run starts.
        /// </summary>
        private static object Body(object body) => body ?? throw new ArgumentNullException(nameof(body));

        /// <summary>
        /// Each value is null-checked (reported as "path") and turned into text by Text. It is then
        /// escaped with Uri.EscapeDataString and only after that placed into the template by
        /// string.Format, so template slashes stay while slashes inside values become %2F. For
        /// example, ("tags/{0}/{1}", "a b", "c") gives "tags/a%20b/c". Fewer values than
        /// placeholders makes string.Format throw FormatException.
        /// </summary>
        private static string Route(string template, params object[] values) => string.Format(template, values.Select(v => Uri.EscapeDataString(Text(v ?? throw new ArgumentNullException("path")))).ToArray());

        /// <summary>"?name=value&amp;…" of the properties that are not null; a list repeats its name.</summary>
        private static string Query(object values)
        {
            var parts = new List<string>();
            // A property whose value is a sequence of reference types, such as
            // IEnumerable<string>, passes the as-cast and yields one pair per element. Anything
            // else becomes a one-element array; this includes a string, which is IEnumerable<char>
            // and not IEnumerable<object>, and a boxed int. A null value also takes the fallback
            // array and is then skipped by the null test.
            foreach (var property in values.GetType().GetProperties())
                foreach (var value in property.GetValue(values) as IEnumerable<object> ?? new[] { property.GetValue(values) })
                    if (value != null)
                        parts.Add(property.Name + "=" + Uri.EscapeDataString(Text(value)));
            // When there are no non-null values the result is "", so the route is left untouched.
            // For example, new { page = (int?)2, pagesize = (int?)null } gives "?page=2".
            return parts.Count == 0 ? "" : "?" + string.Join("&", parts);
        }

        private static string Text(object value)
        {
            // StringEnumConverter turns the enum into a quoted JSON string, using its EnumMember
            // value when present. Trimming the quotes leaves, for example, "yes" for
            // AddressResidentialIndicator.Yes.
            if (value is Enum)
                return JsonConvert.SerializeObject(value, new StringEnumConverter()).Trim('"');
            // The round-trip "o" format keeps fractional seconds and the offset, so the exact
            // instant is sent.
            if (value is DateTimeOffset date)
                return date.ToString("o", CultureInfo.InvariantCulture);
            // Invariant culture keeps numbers independent of the thread culture, so 1.5 stays
            // "1.5" and never becomes "1,5".
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Errors surface from Send; on success the response is disposed without its body being
        /// read.
        /// </summary>
        private async Task Run(string method, string route, CancellationToken cancellationToken, object body = null)
            => (await Send(method, route, cancellationToken, body).ConfigureAwait(false)).Dispose();

        private async Task<T> Call<T>(string method, string route, CancellationToken cancellationToken, object body = null)
        {
            // The using disposes the response, and with it the content stream, once
            // deserialization finishes or throws.
            using (var response = await Send(method, route, cancellationToken, body).ConfigureAwait(false))
            {
                string text = null;
                // text is assigned only inside the string branch. It stays null on the streaming
                // path, and that null is what the exception below reports.
                var result = ReadResponseAsString
                    ? JsonConvert.DeserializeObject<T>(text = await response.Content.ReadAsStringAsync().ConfigureAwait(false), JsonSerializerSettings)
                    : JsonSerializer.Create(JsonSerializerSettings).Deserialize<T>(new JsonTextReader(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(false))));
                // An empty body or the JSON literal null deserializes to null, as with a 204 reply
                // to a Call-based method. That result is rejected here instead of being returned
                // to the caller.
                if (result == null)
                    throw new ApiException("Response was null which was not expected.", (int)response.StatusCode, text, Headers(response), null);
                return result;
            }
        }

        private async Task<HttpResponseMessage> Send(string method, string route, CancellationToken cancellationToken, object body = null)
        {
            // The URL is BaseUrl, a slash, then the route, so a BaseUrl ending "/v1" with route
            // "tags" gives ".../v1/tags". The request is disposed when this block ends, taking its
            // Content with it. The response is not disposed, so on success the caller owns it.
            using (var request = new HttpRequestMessage(new HttpMethod(method), BaseUrl + "/" + route))
            {
                // Only non-null bodies get Content; endpoints without a body send none at all, not
                // even an empty JSON object.
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body, JsonSerializerSettings), Encoding.UTF8, "application/json");
                request.Headers.Accept.ParseAdd("application/json");
                // ResponseHeadersRead returns as soon as the headers arrive, leaving the body
                // unread so Call and DownloadFile can stream it.
                var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                var status = (int)response.StatusCode;
                // Any status from 200 through 299 counts as success, including 204. Any other
                // status, such as 304 or 404, goes to the error path.
                if (status >= 200 && status < 300)
                    return response;
                // On failure the response never reaches a caller, so this method disposes it
                // itself after reading the body.
                using (response)
                {
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var message = "The HTTP status code of the response was not expected (" + status + ").";
                    ErrorResponseBody errors = null;
                    // A body that is not valid JSON throws JsonException, which is ignored, and an
                    // empty body deserializes to null. Either way the error falls back to the
                    // untyped ApiException.
                    try { errors = JsonConvert.DeserializeObject<ErrorResponseBody>(text, JsonSerializerSettings); }
                    catch (JsonException) { }
                    if (errors == null)
                        throw new ApiException(message, status, text, Headers(response), null);
                    // When the body parses, the typed exception carries it along with the same
                    // status, raw text and headers.
                    throw new ApiException<ErrorResponseBody>(message, status, text, Headers(response), errors, null);
                }
            }
        }

        /// <summary>
        /// Merges response headers and content headers, such as Content-Type, into one map. A name
        /// present in both keeps the content value because it is written last. The dictionary uses
        /// the default case-sensitive string comparer, so lookups must match the stored name's
        /// case.
        /// </summary>
        private static IReadOnlyDictionary<string, IEnumerable<string>> Headers(HttpResponseMessage response)
        {
            var headers = new Dictionary<string, IEnumerable<string>>();
            foreach (var header in response.Headers.Concat(response.Content.Headers))
                headers[header.Key] = header.Value;
            return headers;
        }
    }
}
