/*
 * Runs each client operation once against a server started in-process on a loopback address, then
 * checks the failure paths. The server lives in a static field, so every test in the class talks
 * to the same server and its stored state. The client is an instance field, and xUnit builds a new
 * class instance per test, so each test gets a fresh client. The helpers chain the common setup:
 * Carrier connects one, Ship creates a shipment for it, and Label turns that shipment into a
 * label.
 */
using Xunit;
using ZallaNia;

// A test per job through DalvaVelClient against the stand-in, then the error paths.
public class ClientTests
{
    /// <summary>
    /// Port 0 lets the operating system choose a free port, so the actual address has to be read
    /// back from Urls.
    /// </summary>
    static readonly string Url = StandIn.Start("http://127.0.0.1:0").Urls.First();
    readonly DalvaVelClient c = new(new SingleInstanceHttpClient()) { BaseUrl = Url };
    /// <summary>
    /// The lowercase city "austin" is what Addresses expects to come back as "AUSTIN".
    /// </summary>
    static readonly AddressToValidate To = new() { Name = "Ann Lee", AddressLine1 = "1 Main St", City = "austin", PostalCode = "78701", CountryCode = "US" };

    async Task<string> Carrier() => (await c.ConnectCarrier(new(), CarrierName.Ups)).CarrierId;
    /// <summary>
    /// Only the first of the returned shipments is used. A null carrierId gives a shipment that
    /// Batches relies on to fail.
    /// </summary>
    async Task<Shipment> Ship(string carrierId, double pounds = 2)
        => (await c.CreateShipments(new() { Shipments = [new() { CarrierId = carrierId, ServiceCode = "ups_ground", ShipTo = To, Packages = [new() { Weight = new() { Value = pounds } }] }] })).Shipments[0];
    /// <summary>
    /// Each call connects its own carrier, so two labels made here never share a carrier.
    /// </summary>
    async Task<Label> Label() => await c.CreateLabelFromShipment(new(), (await Ship(await Carrier())).ShipmentId);

    [Fact]
    public async Task Addresses()
    {
        Assert.Equal("78701", (await c.ParseAddress(new() { Text = "Ann\n1 Main St\nAustin, TX 78701" })).Address.PostalCode);
        var results = await c.ValidateAddress([To, new() { City = "Austin" }]);
        // The second address has only a city and is expected to come back Invalid with three
        // messages.
        Assert.Equal(("AUSTIN", ValidationStatus.Invalid, 3), (results[0].MatchedAddress.City, results[1].Status, results[1].Messages.Count));
    }

    [Fact]
    public async Task Batches()
    {
        // The shipment with a null carrier is added to the batch in a separate step, so it is the
        // only one reported in the batch errors.
        string good = (await Ship(await Carrier())).ShipmentId, bad = (await Ship(null)).ShipmentId;
        var batch = await c.CreateBatch(new() { ShipmentIds = [good] });
        await c.AddToBatch(new() { ShipmentIds = [bad] }, batch.BatchId);
        await c.ProcessBatch(new(), batch.BatchId);
        Assert.Equal(BatchStatus.CompletedWithErrors, (await c.GetBatchById(batch.BatchId)).Status);
        Assert.Equal(bad, Assert.Single((await c.ListBatchErrors(batch.BatchId)).Errors).ShipmentId);
    }

    [Fact]
    public async Task Carriers()
    {
        var id = await Carrier();
        await c.AddFundsToCarrier(new() { Amount = 10 }, id);
        // The balance adds up across calls: 10 + 2.5 = 12.5.
        Assert.Equal(12.5, (await c.AddFundsToCarrier(new() { Amount = 2.5 }, id)).Balance.Amount);
        Assert.Equal(["ups_ground", "ups_express"], (await c.ListCarrierServices(id)).Services.Select(s => s.ServiceCode));
    }

    [Fact]
    public async Task CarrierConnectionsAndSettings()
    {
        var id = await Carrier();
        // Settings are addressed by both the carrier name and the carrier id.
        await c.UpdateCarrierSettings(new() { Nickname = "spare" }, CarrierNameWithSettings.Ups, id);
        Assert.Equal("spare", (await c.GetCarrierSettings(CarrierNameWithSettings.Ups, id)).Nickname);
        await c.DisconnectCarrier(CarrierName.Ups, id);
        // Once the carrier is disconnected, looking it up by id surfaces as an API error.
        await Assert.ThrowsAsync<ApiException<ErrorResponseBody>>(() => c.GetCarrierById(id));
    }

    [Fact]
    public async Task Insurance()
    {
        await c.ConnectInsurer(new());
        await c.AddFundsToInsurance(new() { Amount = 10 });
        // The insurance balance adds up the same way: 10 + 5.25 = 15.25.
        Assert.Equal(15.25, (await c.AddFundsToInsurance(new() { Amount = 5.25 })).Amount);
    }

    [Fact]
    public async Task Downloads()
    {
        var label = await Label();
        // The stream is read to the end inside the using, before the file is disposed.
        using var file = await c.DownloadFile(label.LabelId, "label.txt", "labels");
        Assert.Contains("Tracking number: " + label.TrackingNumber, await new StreamReader(file.Stream).ReadToEndAsync());
    }

    [Fact]
    public async Task Webhooks()
    {
        var id = (await c.CreateWebhook(new() { Url = "http://hooks/a" })).WebhookId;
        await c.UpdateWebhook(new() { Url = "http://hooks/b" }, id);
        Assert.Equal("http://hooks/b", (await c.GetWebhookById(id)).Url);
        await c.DeleteWebhook(id);
        // ListWebhooks returns a bare collection, while the other list calls wrap theirs in a
        // property.
        Assert.DoesNotContain(await c.ListWebhooks(), w => w.WebhookId == id);
    }

    [Fact]
    public async Task Labels()
    {
        var label = await Label();
        Assert.StartsWith("data:text/plain;base64,", (await c.GetLabelById(label.LabelId, LabelDownloadType.Inline)).LabelDownload.Href);
        Assert.True((await c.CreateReturnLabel(new(), label.LabelId)).IsReturnLabel);
        Assert.True((await c.VoidLabel(label.LabelId)).Approved);
        // A second void of the same label is not approved.
        Assert.False((await c.VoidLabel(label.LabelId)).Approved);
        // Voided goes out as "voided": of the carrier's two labels, only that one is found.
        Assert.Equal(label.LabelId, Assert.Single((await c.ListLabels(label_status: LabelStatus.Voided, carrier_id: label.CarrierId)).Labels).LabelId);
    }

    [Fact]
    public async Task Manifests()
    {
        Label first = await Label(), other = await Label();
        var manifest = await c.CreateManifest(new() { CarrierId = first.CarrierId, LabelIds = [first.LabelId] });
        // The filter names both labels, but only the first one is on a manifest.
        Assert.Equal(manifest.ManifestId, Assert.Single((await c.ListManifests(label_ids: [first.LabelId, other.LabelId])).Manifests).ManifestId);
        // The other label came from its own Carrier() call, so a manifest for the first label's
        // carrier must reject it.
        await Assert.ThrowsAsync<ApiException<ErrorResponseBody>>(() => c.CreateManifest(new() { CarrierId = first.CarrierId, LabelIds = [other.LabelId] }));
    }

    [Fact]
    public async Task PackageTypes()
    {
        var id = (await c.CreatePackageType(new() { Name = "Box" })).PackageId;
        await c.UpdatePackageType(new() { Name = "Big box" }, id);
        Assert.Equal("Big box", (await c.GetPackageTypeById(id)).Name);
        await c.DeletePackageType(id);
        Assert.DoesNotContain((await c.ListPackageTypes()).Packages, p => p.PackageId == id);
    }

    [Fact]
    public async Task Rates()
    {
        var carrier = await Carrier();
        var rates = await c.CalculateRates(new() { ShipmentId = (await Ship(carrier, 3)).ShipmentId, CarrierIds = [carrier, "ca-0"] });
        // A 3-pound shipment rated against its own carrier and "ca-0" is expected to give Partial,
        // with amounts 8.0 and 16.0 in that order.
        Assert.Equal((RateResponseStatus.Partial, 8.0, 16.0), (rates.Status, rates.Rates[0].ShippingAmount.Amount, rates.Rates[1].ShippingAmount.Amount));
        // An estimate needs no shipment. 32 ounces on one carrier is expected to cost 7.0.
        Assert.Equal(7.0, (await c.EstimateRates(new() { CarrierIds = [carrier], Weight = new() { Value = 32, Unit = WeightUnit.Ounce } }))[0].ShippingAmount.Amount);
    }

    [Fact]
    public async Task Shipments()
    {
        var created = await c.CreateShipments(new() { Shipments = [new() { ExternalShipmentId = "x-1", ShipTo = To }, new() { ShipTo = new() }] });
        // HasErrors is true for the whole call even though only the second shipment, whose ShipTo
        // is empty, has errors, and it has four.
        Assert.Equal((true, 0, 4), (created.HasErrors, created.Shipments[0].Errors.Count, created.Shipments[1].Errors.Count));
        // Supplying a full address on update clears those errors.
        Assert.Empty((await c.UpdateShipment(new() { ShipTo = To }, created.Shipments[1].ShipmentId)).Errors);
        await c.CancelShipments(created.Shipments[0].ShipmentId);
        // The cancelled shipment is found again through the external id it was created with.
        Assert.Equal(ShipmentStatus.Cancelled, (await c.GetShipmentByExternalId("x-1")).ShipmentStatus);
    }

    [Fact]
    public async Task Tags()
    {
        var shipment = await Ship(null);
        await c.CreateTag("red");
        await c.RenameTag("red", "blue");
        await c.TagShipment(shipment.ShipmentId, "blue");
        Assert.Equal(shipment.ShipmentId, Assert.Single((await c.ListShipments(tag: "blue")).Shipments).ShipmentId);
        await c.DeleteTag("blue");
        Assert.Empty((await c.ListTags()).Tags);
    }

    [Fact]
    public async Task Tracking()
    {
        var label = await Label();
        await c.StartTracking("ups", label.TrackingNumber);
        await c.VoidLabel(label.LabelId);
        // Events come back in the order they happened, so voiding after tracking starts adds a
        // second entry.
        Assert.Equal(["Label created", "Label voided"], (await c.GetTrackingLog("ups", label.TrackingNumber)).Events.Select(e => e.Description));
    }

    [Fact]
    public async Task Warehouses()
    {
        var id = (await c.CreateWarehouse(new() { Name = "North" })).WarehouseId;
        await c.UpdateWarehouse(new() { Name = "South" }, id);
        // This switch only affects this test's client instance, so the remaining calls here go
        // through the string-reading path.
        c.ReadResponseAsString = true;
        Assert.Equal("South", (await c.GetWarehouseById(id)).Name);
        await c.DeleteWarehouse(id);
        Assert.DoesNotContain((await c.ListWarehouses()).Warehouses, w => w.WarehouseId == id);
    }

    [Fact]
    public async Task ErrorPaths()
    {
        var error = await Assert.ThrowsAsync<ApiException<ErrorResponseBody>>(() => c.GetShipmentById("sh-0"));
        // A 404 is raised as ApiException, and its Result holds the parsed error body.
        Assert.Equal((404, ErrorType.Validation, "shipment sh-0 not found"), (error.StatusCode, error.Result.Errors[0].ErrorType, error.Result.Errors[0].Message));
        // A null body or a null id is rejected with ArgumentNullException, not with an API error.
        await Assert.ThrowsAsync<ArgumentNullException>(() => c.CreateWarehouse(null));
        await Assert.ThrowsAsync<ArgumentNullException>(() => c.GetWarehouseById(null));
    }
}
