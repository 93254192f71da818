/*
 * Runs one pass through the client: validates two addresses, connects a carrier, creates a
 * shipment to the first address, rates it with that carrier, buys a label from the cheapest rate,
 * prints the label file, then voids the label. Each id that comes back feeds the next call, and
 * any ApiException ends the pass and is printed.
 */
using ZallaNia;

// One ordinary flow against the service whose URL is the one argument.
var client = new DalvaVelClient(new SingleInstanceHttpClient()) { BaseUrl = args[0] };
try
{
    // Reused later as the ShipTo of the new shipment.
    var to = new AddressToValidate { Name = "Ann Lee", AddressLine1 = "1 Main St", City = "Austin", State = "tx", PostalCode = "78701", CountryCode = "us" };
    foreach (var result in await client.ValidateAddress([to, new AddressToValidate { Name = "Bo Ray", City = "Austin" }]))
        Console.WriteLine($"Address {result.Status}: {result.MatchedAddress?.City} {string.Join("; ", result.Messages.Select(m => m.Message))}");
    var carrierId = (await client.ConnectCarrier(new ConnectCarrierRequestBody { Nickname = "main" }, CarrierName.Ups)).CarrierId;
    Console.WriteLine("Carrier " + carrierId);
    var shipment = (await client.CreateShipments(new() { Shipments = [new() { ShipTo = to, Packages = [new() { Weight = new() { Value = 3 } }] }] })).Shipments[0];
    Console.WriteLine("Shipment " + shipment.ShipmentId);
    var rates = (await client.CalculateRates(new() { ShipmentId = shipment.ShipmentId, CarrierIds = [carrierId] })).Rates;
    foreach (var rate in rates)
        Console.WriteLine($"Rate {rate.ServiceCode}: {rate.ShippingAmount.Amount} {rate.ShippingAmount.Currency}, {rate.DeliveryDays} days");
    var label = await client.CreateLabelFromRate(new(), rates.MinBy(r => r.ShippingAmount.Amount).RateId);
    Console.WriteLine($"Label {label.LabelId}: {label.ServiceCode}, tracking number {label.TrackingNumber}");
    // Disposing the FileResponse also releases the HTTP response, so the stream is read inside the
    // using.
    using (var file = await client.DownloadFile(label.LabelId, "label.txt", "labels"))
        Console.Write(await new StreamReader(file.Stream).ReadToEndAsync());
    Console.WriteLine("Void: " + (await client.VoidLabel(label.LabelId)).Message);
}
catch (ApiException e)
{
    // Prints the parsed error messages when the body came back as an ErrorResponseBody, else the
    // raw response text.
    Console.WriteLine($"Error {e.StatusCode}: " + (e is ApiException<ErrorResponseBody> error ? string.Join("; ", error.Result.Errors.Select(x => x.Message)) : e.Response));
}
