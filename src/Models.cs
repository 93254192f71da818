/*
 * Plain data shapes for request and response bodies, with settable properties and no logic. Shared
 * shapes such as Address, Batch, Carrier, Label, Manifest, PackageType, Rate, RateResponse,
 * Shipment, Warehouse, MonetaryValue and TrackingInformation are reused by deriving empty per-call
 * classes from them, so each call has its own type with identical fields. Four list responses
 * derive from PagedListResponseBody to gain paging counts. Nullable value-type properties can stay
 * unset, while plain value-type properties always hold a value, zero or the enum's default, when
 * nothing is assigned.
 */
using System;
using System.Collections.Generic;

namespace ZallaNia
{
    /// <summary>
    /// Base of AddressToValidate and nested in Shipment (ShipTo, ShipFrom), Warehouse, parse
    /// results and validation results. AddressResidentialIndicator is nullable so it can be left
    /// out; every other field is a string that may be null.
    /// </summary>
    public class Address { public string Name { get; set; } public string Phone { get; set; } public string CompanyName { get; set; } public string AddressLine1 { get; set; } public string AddressLine2 { get; set; } public string City { get; set; } public string State { get; set; } public string PostalCode { get; set; } public string CountryCode { get; set; } public AddressResidentialIndicator? AddressResidentialIndicator { get; set; } }
    /// <summary>
    /// Base of the insurance and carrier fund bodies. Program.cs compares Amount across rates to
    /// pick the cheapest and prints Currency beside it.
    /// </summary>
    public class MonetaryValue { public Currency Currency { get; set; } public double Amount { get; set; } }
    /// <summary>
    /// Unit is not nullable, so a Weight built with only Value, as Program.cs does with Value = 3,
    /// carries the enum's default unit.
    /// </summary>
    public class Weight { public double Value { get; set; } public WeightUnit Unit { get; set; } }
    public class Error { public ErrorType ErrorType { get; set; } public string Message { get; set; } }
    /// <summary>
    /// The TResult that Program.cs tests for with ApiException&lt;ErrorResponseBody&gt;, joining
    /// each Error's Message.
    /// </summary>
    public class ErrorResponseBody { public IList<Error> Errors { get; set; } }
    /// <summary>
    /// Paging counts shared by ListBatches-, ListLabels-, ListManifests- and
    /// ListShipmentsResponseBody; each of those adds its item list under its own property name.
    /// </summary>
    public class PagedListResponseBody { public int Total { get; set; } public int Page { get; set; } public int Pages { get; set; } }
    public class Tag { public string Name { get; set; } }

    /// <summary>
    /// Adds nothing to Address. Because it is an Address, Program.cs can pass one to
    /// ValidateAddress and then set the same object as a Shipment's ShipTo.
    /// </summary>
    public class AddressToValidate : Address { }
    public class ParseAddressRequestBody { public string Text { get; set; } }
    public class ParseAddressResponseBody { public Address Address { get; set; } }
    /// <summary>
    /// Program.cs reads MatchedAddress with ?., so a null match still prints, but it enumerates
    /// Messages without a null check.
    /// </summary>
    public class AddressValidationResult { public ValidationStatus Status { get; set; } public Address OriginalAddress { get; set; } public Address MatchedAddress { get; set; } public IList<AddressValidationMessage> Messages { get; set; } }
    public class AddressValidationMessage { public AddressValidationCode? Code { get; set; } public string Message { get; set; } }

    /// <summary>
    /// ProcessedAt is nullable and can be absent; CreatedAt is not, so it always holds a value,
    /// DateTimeOffset.MinValue when none was set.
    /// </summary>
    public class Batch { public string BatchId { get; set; } public string ExternalBatchId { get; set; } public string BatchNotes { get; set; } public BatchStatus Status { get; set; } public IList<string> ShipmentIds { get; set; } public DateTimeOffset CreatedAt { get; set; } public DateTimeOffset? ProcessedAt { get; set; } }
    public class CreateBatchResponseBody : Batch { }
    public class GetBatchByIdResponseBody : Batch { }
    public class GetBatchByExternalIdResponseBody : Batch { }
    public class ListBatchesResponseBody : PagedListResponseBody { public IList<Batch> Batches { get; set; } }
    /// <summary>
    /// Overlaps Batch without deriving from it, so a create request cannot carry BatchId, Status or
    /// the timestamps.
    /// </summary>
    public class CreateBatchRequestBody { public string ExternalBatchId { get; set; } public string BatchNotes { get; set; } public IList<string> ShipmentIds { get; set; } }
    /// <summary>
    /// Adding to and removing from a batch use one shape, a list of shipment ids, through the two
    /// derived classes below.
    /// </summary>
    public class ModifyBatchRequestBody { public IList<string> ShipmentIds { get; set; } }
    public class AddToBatchRequestBody : ModifyBatchRequestBody { }
    public class RemoveFromBatchRequestBody : ModifyBatchRequestBody { }
    /// <summary>
    /// ShipDate is nullable so a process request may leave it out.
    /// </summary>
    public class ProcessBatchRequestBody { public DateTimeOffset? ShipDate { get; set; } }
    /// <summary>
    /// Batch errors and shipment errors use this same element type, an id paired with an error
    /// string.
    /// </summary>
    public class ShipmentError { public string ShipmentId { get; set; } public string Error { get; set; } }
    public class ListBatchErrorsResponseBody { public IList<ShipmentError> Errors { get; set; } }
    public class ListShipmentErrorsResponseBody { public IList<ShipmentError> Errors { get; set; } }

    /// <summary>
    /// IsPrimaryAccount is bool?, so unset and false stay distinct; Balance and the three lists are
    /// references that may be null.
    /// </summary>
    public class Carrier { public string CarrierId { get; set; } public string CarrierCode { get; set; } public string Nickname { get; set; } public bool? IsPrimaryAccount { get; set; } public MonetaryValue Balance { get; set; } public IList<CarrierService> Services { get; set; } public IList<PackageType> Packages { get; set; } public IList<CarrierOption> Options { get; set; } }
    public class CarrierService { public string ServiceCode { get; set; } public string Name { get; set; } }
    public class CarrierOption { public string Name { get; set; } public string Description { get; set; } }
    public class GetCarriersResponseBody { public IList<Carrier> Carriers { get; set; } }
    public class GetCarrierByIdResponseBody : Carrier { }
    /// <summary>
    /// Funds go in as a bare MonetaryValue, and the new balance comes back wrapped in the Balance
    /// property.
    /// </summary>
    public class AddFundsToCarrierRequestBody : MonetaryValue { }
    public class AddFundsToCarrierResponseBody { public MonetaryValue Balance { get; set; } }
    public class GetCarrierOptionsResponseBody { public IList<CarrierOption> Options { get; set; } }
    public class ListCarrierPackageTypesResponseBody { public IList<PackageType> Packages { get; set; } }
    public class ListCarrierServicesResponseBody { public IList<CarrierService> Services { get; set; } }
    /// <summary>
    /// Program.cs sets only Nickname and passes the returned CarrierId as the one entry of
    /// CarrierIds when rating.
    /// </summary>
    public class ConnectCarrierRequestBody { public string Nickname { get; set; } public string AccountNumber { get; set; } }
    public class ConnectCarrierResponseBody { public string CarrierId { get; set; } }
    /// <summary>
    /// Settings are written and read with the same two fields; IsPrimaryAccount is nullable in
    /// both.
    /// </summary>
    public class UpdateCarrierSettingsRequestBody { public string Nickname { get; set; } public bool? IsPrimaryAccount { get; set; } }
    public class GetCarrierSettingsResponseBody { public string Nickname { get; set; } public bool? IsPrimaryAccount { get; set; } }

    public class ConnectInsurerRequestBody { public string Email { get; set; } public string PolicyId { get; set; } }
    /// <summary>
    /// Connecting and disconnecting an insurer return bodies with no fields.
    /// </summary>
    public class ConnectInsurerResponseBody { }
    public class DisconnectInsurerResponseBody { }
    public class AddFundsToInsuranceRequestBody : MonetaryValue { }
    /// <summary>
    /// Both the add-funds reply and the balance reply are a bare MonetaryValue.
    /// </summary>
    public class AddFundsToInsuranceResponseBody : MonetaryValue { }
    public class GetInsuranceBalanceResponseBody : MonetaryValue { }

    /// <summary>
    /// Event is not nullable, so an unset Event holds the enum's default.
    /// </summary>
    public class Webhook { public string WebhookId { get; set; } public string Url { get; set; } public WebhookEvent Event { get; set; } }
    public class CreateWebhookRequestBody { public string Url { get; set; } public WebhookEvent Event { get; set; } }
    /// <summary>
    /// Carries only Url, so an update through this body cannot change Event.
    /// </summary>
    public class UpdateWebhookRequestBody { public string Url { get; set; } }
    public class CreateWebhookResponseBody : Webhook { }
    public class GetWebhookByIdResponseBody : Webhook { }

    /// <summary>
    /// LabelId is what Program.cs passes on to DownloadFile and VoidLabel; ShipDate is nullable
    /// while CreatedAt always holds a value.
    /// </summary>
    public class Label { public string LabelId { get; set; } public LabelStatus Status { get; set; } public string ShipmentId { get; set; } public string RateId { get; set; } public string BatchId { get; set; } public string CarrierId { get; set; } public string ServiceCode { get; set; } public string WarehouseId { get; set; } public string TrackingNumber { get; set; } public TrackingStatus TrackingStatus { get; set; } public bool IsReturnLabel { get; set; } public MonetaryValue ShipmentCost { get; set; } public DateTimeOffset? ShipDate { get; set; } public DateTimeOffset CreatedAt { get; set; } public LabelDownload LabelDownload { get; set; } }
    public class LabelDownload { public string Href { get; set; } }
    /// <summary>
    /// LabelDownloadType is nullable, so an empty options object, as Program.cs sends with new(),
    /// leaves it unset. Three label request bodies add nothing to it; CreateLabelRequestBody adds
    /// the Shipment to label.
    /// </summary>
    public class LabelOptions { public LabelDownloadType? LabelDownloadType { get; set; } }
    public class CreateLabelFromRateRequestBody : LabelOptions { }
    public class CreateLabelFromShipmentRequestBody : LabelOptions { }
    public class CreateReturnLabelRequestBody : LabelOptions { }
    public class CreateLabelRequestBody : LabelOptions { public Shipment Shipment { get; set; } }
    /// <summary>
    /// These six response types all carry the full Label shape.
    /// </summary>
    public class CreateLabelResponseBody : Label { }
    public class CreateLabelFromRateResponseBody : Label { }
    public class CreateLabelFromShipmentResponseBody : Label { }
    public class CreateReturnLabelResponseBody : Label { }
    public class GetLabelByIdResponseBody : Label { }
    public class GetLabelByExternalShipmentIdResponseBody : Label { }
    public class ListLabelsResponseBody : PagedListResponseBody { public IList<Label> Labels { get; set; } }
    /// <summary>
    /// Shared by both tracking responses, by tracking number or by label.
    /// </summary>
    public class TrackingInformation { public string TrackingNumber { get; set; } public TrackingStatus Status { get; set; } public IList<TrackEvent> Events { get; set; } }
    public class TrackEvent { public DateTimeOffset OccurredAt { get; set; } public string Description { get; set; } }
    public class GetTrackingLogResponseBody : TrackingInformation { }
    public class GetTrackingLogFromLabelResponseBody : TrackingInformation { }
    /// <summary>
    /// Program.cs prints only Message and does not read Approved.
    /// </summary>
    public class VoidLabelResponseBody { public bool Approved { get; set; } public string Message { get; set; } }

    /// <summary>
    /// ShipDate is nullable and CreatedAt is not; LabelIds lists the labels the manifest covers.
    /// </summary>
    public class Manifest { public string ManifestId { get; set; } public string CarrierId { get; set; } public string WarehouseId { get; set; } public DateTimeOffset? ShipDate { get; set; } public DateTimeOffset CreatedAt { get; set; } public IList<string> LabelIds { get; set; } }
    public class CreateManifestRequestBody { public string CarrierId { get; set; } public string WarehouseId { get; set; } public DateTimeOffset? ShipDate { get; set; } public IList<string> LabelIds { get; set; } }
    public class CreateManifestResponseBody : Manifest { }
    public class GetManifestByIdResponseBody : Manifest { }
    public class ListManifestsResponseBody : PagedListResponseBody { public IList<Manifest> Manifests { get; set; } }

    /// <summary>
    /// Create, read and update all use these four fields, so a create or update request can carry
    /// PackageId as well.
    /// </summary>
    public class PackageType { public string PackageId { get; set; } public string PackageCode { get; set; } public string Name { get; set; } public string Description { get; set; } }
    public class ListPackageTypesResponseBody { public IList<PackageType> Packages { get; set; } }
    public class CreatePackageTypeRequestBody : PackageType { }
    public class CreatePackageTypeResponseBody : PackageType { }
    public class GetPackageTypeByIdResponseBody : PackageType { }
    public class UpdatePackageTypeRequestBody : PackageType { }

    /// <summary>
    /// DeliveryDays is int?, and Program.cs interpolates it directly: a null prints as empty text,
    /// giving ", 2 days" for 2 but ",  days" for null.
    /// </summary>
    public class Rate { public string RateId { get; set; } public string ShipmentId { get; set; } public string CarrierId { get; set; } public string ServiceCode { get; set; } public MonetaryValue ShippingAmount { get; set; } public int? DeliveryDays { get; set; } public DateTimeOffset CreatedAt { get; set; } }
    /// <summary>
    /// Status and Errors sit beside Rates, so one response can hold rates and errors at once; three
    /// rate responses share this shape.
    /// </summary>
    public class RateResponse { public string ShipmentId { get; set; } public RateResponseStatus Status { get; set; } public IList<Rate> Rates { get; set; } public IList<Error> Errors { get; set; } }
    public class CalculateRatesResponseBody : RateResponse { }
    public class BulkRate : RateResponse { }
    public class ListShipmentRatesResponseBody : RateResponse { }
    public class GetRateByIdResponseBody : Rate { }
    /// <summary>
    /// Offers both ShipmentId and an inline Shipment; Program.cs sets only ShipmentId and
    /// CarrierIds.
    /// </summary>
    public class CalculateRatesRequestBody { public string ShipmentId { get; set; } public Shipment Shipment { get; set; } public IList<string> CarrierIds { get; set; } }
    public class CompareBulkRatesRequestBody { public IList<string> ShipmentIds { get; set; } public IList<string> CarrierIds { get; set; } }
    /// <summary>
    /// Rates without a stored shipment: origin and destination postal and country codes plus one
    /// Weight.
    /// </summary>
    public class EstimateRatesRequestBody { public IList<string> CarrierIds { get; set; } public string FromPostalCode { get; set; } public string FromCountryCode { get; set; } public string ToPostalCode { get; set; } public string ToCountryCode { get; set; } public Weight Weight { get; set; } }

    /// <summary>
    /// Every value-type property is nullable, so a shipment built in code, like Program.cs's with
    /// only ShipTo and Packages, leaves the rest unset. The same class is sent inside
    /// CreateShipmentsRequestBody, CalculateRatesRequestBody and CreateLabelRequestBody, and four
    /// shipment bodies derive from it.
    /// </summary>
    public class Shipment { public string ShipmentId { get; set; } public string ExternalShipmentId { get; set; } public string SalesOrderId { get; set; } public string BatchId { get; set; } public string CarrierId { get; set; } public string ServiceCode { get; set; } public string WarehouseId { get; set; } public ShipmentStatus? ShipmentStatus { get; set; } public DateTimeOffset? ShipDate { get; set; } public DateTimeOffset? CreatedAt { get; set; } public DateTimeOffset? ModifiedAt { get; set; } public Address ShipTo { get; set; } public Address ShipFrom { get; set; } public IList<Package> Packages { get; set; } public IList<Tag> Tags { get; set; } public CollectOnDelivery CollectOnDelivery { get; set; } public IList<string> Errors { get; set; } }
    /// <summary>
    /// Weight is a reference that may be null; Contents is nullable and can be left out.
    /// </summary>
    public class Package { public Weight Weight { get; set; } public PackageContents? Contents { get; set; } }
    public class CollectOnDelivery { public CollectOnDeliveryPaymentType PaymentType { get; set; } public MonetaryValue PaymentAmount { get; set; } }
    public class GetShipmentByIdResponseBody : Shipment { }
    public class GetShipmentByExternalIdResponseBody : Shipment { }
    public class UpdateShipmentRequestBody : Shipment { }
    public class UpdateShipmentResponseBody : Shipment { }
    public class ListShipmentsResponseBody : PagedListResponseBody { public IList<Shipment> Shipments { get; set; } }
    public class CreateShipmentsRequestBody { public IList<Shipment> Shipments { get; set; } }
    /// <summary>
    /// HasErrors is reported beside the list; Program.cs reads Shipments[0] for the one shipment it
    /// sent.
    /// </summary>
    public class CreateShipmentsResponseBody { public bool HasErrors { get; set; } public IList<Shipment> Shipments { get; set; } }
    /// <summary>
    /// The request sends free text and the reply carries the Shipment built from it.
    /// </summary>
    public class ParseShipmentRequestBody { public string Text { get; set; } }
    public class ParseShipmentResponseBody { public Shipment Shipment { get; set; } }
    /// <summary>
    /// Echoes the shipment id and the Tag that was applied.
    /// </summary>
    public class TagShipmentResponseBody { public string ShipmentId { get; set; } public Tag Tag { get; set; } }

    public class ListTagsResponseBody { public IList<Tag> Tags { get; set; } }
    public class CreateTagResponseBody : Tag { }

    /// <summary>
    /// Holds two separate Address objects, origin and return, each of which may be null.
    /// </summary>
    public class Warehouse { public string WarehouseId { get; set; } public string Name { get; set; } public Address OriginAddress { get; set; } public Address ReturnAddress { get; set; } }
    public class ListWarehousesResponseBody { public IList<Warehouse> Warehouses { get; set; } }
    public class CreateWarehouseRequestBody : Warehouse { }
    public class CreateWarehouseResponseBody : Warehouse { }
    public class GetWarehouseByIdResponseBody : Warehouse { }
    public class UpdateWarehouseRequestBody : Warehouse { }
}
