// A stand-in for the DalvaVel service, which can't be had here: an in-memory server that answers
// the routes of ../shared/api.md from their JSON alone, so that the client can be run and tested.
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public class StandIn
{
    readonly Dictionary<string, Dictionary<string, JsonObject>> db = new[] { "warehouses", "packages", "webhooks", "batches", "shipments", "labels", "manifests", "carriers", "rates" }
        .ToDictionary(name => name, name => new Dictionary<string, JsonObject>());
    readonly List<string> tags = new();
    JsonObject insurance;
    int counter;

    public static void Main(string[] args)
    {
        var app = Start(args.FirstOrDefault() ?? "http://127.0.0.1:5080");
        Console.WriteLine("DalvaVel stand-in listening on " + app.Urls.First());
        app.WaitForShutdown();
    }

    // Port 0 picks a free port; app.Urls tells which.
    public static WebApplication Start(string url)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        app.Urls.Add(url);
        new StandIn().Map(app);
        app.StartAsync().GetAwaiter().GetResult();
        return app;
    }

    void Map(WebApplication app)
    {
        void On(string verb, string pattern, Func<HttpContext, JsonNode, IResult> handle) => app.MapMethods(pattern, new[] { verb }, async (HttpContext c) =>
        {
            var body = c.Request.ContentLength > 0 ? await c.Request.ReadFromJsonAsync<JsonNode>() : null;
            lock (db) return handle(c, body ?? new JsonObject());
        });
        // A route whose {id} names an item of coll: 404 when there is none.
        void For(string verb, string pattern, string coll, Func<HttpContext, JsonNode, JsonObject, IResult> handle)
            => On(verb, pattern, (c, b) => Get(coll, V(c)) is { } x ? handle(c, b, x) : Missing(coll, V(c)));

        foreach (var coll in db.Keys.SkipLast(1))
        {
            On("GET", "/" + coll, (c, b) => Filter(db[coll].Values, c.Request.Query) is var items && coll == "webhooks" ? J(items) : J(Page(coll, items, c)));
            For("GET", $"/{coll}/{{id}}", coll, (c, b, x) => coll == "labels" ? Answer(x, b, c) : J(x));
            if (coll == "carriers") continue;
            For("DELETE", $"/{coll}/{{id}}", coll, (c, b, x) => Done(db[coll].Remove(V(c))));
            For("PUT", $"/{coll}/{{id}}", coll, (c, b, x) =>
            {
                foreach (var (key, value) in b.AsObject()) x[key] = value?.DeepClone();
                if (coll != "shipments") return Done();
                x["modified_at"] = Now();
                x["errors"] = Node(Problems(x["ship_to"]));
                return J(x);
            });
        }
        foreach (var coll in new[] { "warehouses", "packages", "webhooks" })
            On("POST", "/" + coll, (c, b) => J(Add(coll, b.AsObject())));

        // Addresses
        On("POST", "/addresses/parse", (c, b) => ParseAddress(b) is { } a ? J(new { address = a }) : Unparsed());
        On("POST", "/addresses/validate", (c, b) => J(b.AsArray().Select(a =>
        {
            var problems = Problems(a);
            var match = problems.Count == 0 ? a.DeepClone() : null;
            foreach (var field in new[] { "city", "state", "country_code" })
                if (match != null) match[field] = S(a[field])?.ToUpperInvariant();
            return new { status = match != null ? "valid" : "invalid", original_address = a, matched_address = match, messages = problems.Select(p => new { message = p }) };
        })));

        // Batches
        On("POST", "/batches", (c, b) => J(Assign(Add("batches", new JsonObject { ["external_batch_id"] = S(b["external_batch_id"]), ["batch_notes"] = S(b["batch_notes"]), ["status"] = "open" }), b, true)));
        On("GET", "/batches/external_batch_id/{id}", (c, b) => By("batches", "external_batch_id", V(c)) is { } x ? J(x) : Missing("batch", V(c)));
        For("POST", "/batches/{id}/add", "batches", (c, b, x) => Done(Assign(x, b, true)));
        For("POST", "/batches/{id}/remove", "batches", (c, b, x) => Done(Assign(x, b, false)));
        For("GET", "/batches/{id}/errors", "batches", (c, b, x) => J(Page("errors", x["errors"]?.AsArray() ?? [], c, "pagesize")));
        For("POST", "/batches/{id}/process", "batches", (c, b, x) =>
        {
            var errors = new JsonArray();
            foreach (var id in Strings(x["shipment_ids"]))
            {
                var s = Get("shipments", id);
                var error = s == null ? "shipment not found" : S(s["shipment_status"]) == "cancelled" ? "shipment is cancelled" : Label(s, null, c) == null ? "shipment has no carrier" : null;
                if (error != null) errors.Add(Node(new { shipment_id = id, error }));
            }
            x["errors"] = errors;
            x["status"] = errors.Count == 0 ? "completed" : "completed_with_errors";
            return Done(x["processed_at"] = Now());
        });

        // Carriers and connections
        On("POST", "/connections/carriers/{name}", (c, b) =>
        {
            var code = V(c, "name");
            return J(new { carrier_id = S(Add("carriers", Node(new
            {
                carrier_code = code, nickname = S(b["nickname"]), balance = Money(0), packages = new[] { new { package_code = "package", name = "Package" } },
                services = new[] { new { service_code = code + "_ground", name = "Ground" }, new { service_code = code + "_express", name = "Express" } },
                options = new[] { new { name = "signature", description = "Signature on delivery" } },
            }).AsObject())["carrier_id"]) });
        });
        For("DELETE", "/connections/carriers/{name}/{id}", "carriers", (c, b, x) => Done(db["carriers"].Remove(V(c))));
        For("GET", "/connections/carriers/{name}/{id}/settings", "carriers", (c, b, x) => J(new { nickname = x["nickname"], is_primary_account = x["is_primary_account"] }));
        For("PUT", "/connections/carriers/{name}/{id}/settings", "carriers", (c, b, x) =>
        {
            foreach (var field in new[] { "nickname", "is_primary_account" })
                if (b[field] != null) x[field] = b[field].DeepClone();
            return Done();
        });
        For("PUT", "/carriers/{id}/add_funds", "carriers", (c, b, x) => J(new { balance = Fund(x["balance"], b) }));
        foreach (var list in new[] { "options", "packages", "services" })
            For("GET", "/carriers/{id}/" + list, "carriers", (c, b, x) => J(new JsonObject { [list] = x[list].DeepClone() }));

        // Insurance
        On("POST", "/connections/insurance", (c, b) => J(new { }, insurance = Money(0)));
        On("DELETE", "/connections/insurance", (c, b) => J(new { }, insurance = null));
        On("POST", "/insurance/add_funds", (c, b) => insurance == null ? Err(400, "no insurer is connected") : J(Fund(insurance, b)));
        On("GET", "/insurance/balance", (c, b) => insurance == null ? Err(400, "no insurer is connected") : J(insurance));

        // Downloads: labels/<label_id>/label.txt
        On("GET", "/downloads/{dir}/{sub}/{file}", (c, b) =>
        {
            if (V(c, "dir") != "labels" || V(c, "file") != "label.txt" || Get("labels", V(c, "sub")) is not { } label) return Err(404, $"file {c.Request.Path} not found");
            if (c.Request.Query.ContainsKey("download")) c.Response.Headers.ContentDisposition = "attachment; filename=label.txt";
            return Results.Text(LabelText(label));
        });

        // Labels
        On("POST", "/labels", (c, b) => Answer(Label(AddShipment(b["shipment"] ?? new JsonObject()), null, c), b, c));
        For("POST", "/labels/shipment/{id}", "shipments", (c, b, x) => Answer(Label(x, null, c), b, c));
        For("POST", "/labels/rates/{id}", "rates", (c, b, x) => Get("shipments", S(x["shipment_id"])) is { } s ? Answer(Label(s, x, c), b, c) : Missing("shipment", S(x["shipment_id"])));
        On("GET", "/labels/external_shipment_id/{id}", (c, b) => By("labels", "shipment_id", S(By("shipments", "external_shipment_id", V(c))?["shipment_id"])) is { } x
            ? Answer(x, b, c) : Missing("label", V(c)));
        For("POST", "/labels/{id}/return", "labels", (c, b, x) =>
        {
            var back = Label(Get("shipments", S(x["shipment_id"])), x, c);
            back["is_return_label"] = true;
            return Answer(back, b, c);
        });
        For("GET", "/labels/{id}/track", "labels", (c, b, x) => J(Track(x)));
        For("PUT", "/labels/{id}/void", "labels", (c, b, x) =>
        {
            var approved = S(x["status"]) != "voided";
            if (approved) x["voided_at"] = Now();
            x["status"] = "voided";
            return J(new { approved, message = approved ? "label voided" : "label is already voided" });
        });

        // Manifests
        On("POST", "/manifests", (c, b) => Strings(b["label_ids"]).FirstOrDefault(id => Get("labels", id) is not { } l || S(l["carrier_id"]) != S(b["carrier_id"])) is { } bad
            ? Err(400, $"label {bad} is unknown or of another carrier") : J(Add("manifests", b.AsObject())));

        // Rates
        On("POST", "/rates", (c, b) => (b["shipment_id"] != null ? Get("shipments", S(b["shipment_id"])) : b["shipment"]) is { } s
            ? J(Rates(S(s["shipment_id"]), Pounds(s), b["carrier_ids"], true)) : Missing("shipment", S(b["shipment_id"])));
        On("POST", "/rates/bulk", (c, b) => J(Strings(b["shipment_ids"]).Select(id => Get("shipments", id) is { } s ? Rates(id, Pounds(s), b["carrier_ids"], true)
            : Node(new { shipment_id = id, status = "error", rates = new object[0], errors = new[] { Error($"shipment {id} not found") } }))));
        On("POST", "/rates/estimate", (c, b) => J(Rates(null, Weight(b["weight"]), b["carrier_ids"], false)["rates"]));
        For("GET", "/rates/{id}", "rates", (c, b, x) => J(x));

        // Shipments
        On("POST", "/shipments", (c, b) =>
        {
            var list = (b["shipments"]?.AsArray() ?? []).Select(AddShipment).ToList();
            return J(new { has_errors = list.Any(s => s["errors"].AsArray().Count > 0), shipments = list });
        });
        On("GET", "/shipments/external_shipment_id/{id}", (c, b) => By("shipments", "external_shipment_id", V(c)) is { } x ? J(x) : Missing("shipment", V(c)));
        On("POST", "/shipments/parse", (c, b) => ParseAddress(b) is { } a ? J(new { shipment = new { ship_to = a } }) : Unparsed());
        For("PUT", "/shipments/{id}/cancel", "shipments", (c, b, x) => Done(x["shipment_status"] = "cancelled"));
        For("GET", "/shipments/{id}/errors", "shipments", (c, b, x) => J(Page("errors", Strings(x["errors"]).Select(error => Node(new { shipment_id = V(c), error })), c, "pagesize")));
        For("GET", "/shipments/{id}/rates", "shipments", (c, b, x) => J(new
        {
            shipment_id = V(c), status = "completed", errors = new object[0],
            rates = db["rates"].Values.Where(r => S(r["shipment_id"]) == V(c) && Date(r["created_at"]) >= (Date(c.Request.Query["created_at_start"]) ?? DateTimeOffset.MinValue)),
        }));
        For("POST", "/shipments/{id}/tags/{name}", "shipments", (c, b, x) => !tags.Contains(V(c, "name")) ? Missing("tag", V(c, "name"))
            : J(new { shipment_id = V(c), tag = new { name = V(c, "name") } }, x["tags"] = Tags(Strings(x["tags"], "name").Append(V(c, "name")).Distinct())));
        For("DELETE", "/shipments/{id}/tags/{name}", "shipments", (c, b, x) => Done(x["tags"] = Tags(Strings(x["tags"], "name").Where(n => n != V(c, "name")))));

        // Tags
        On("GET", "/tags", (c, b) => J(new { tags = Tags(tags) }));
        On("POST", "/tags/{name}", (c, b) =>
        {
            if (tags.Contains(V(c, "name"))) return Err(400, $"tag {V(c, "name")} already exists");
            tags.Add(V(c, "name"));
            return J(new { name = V(c, "name") });
        });
        On("DELETE", "/tags/{name}", (c, b) => tags.Remove(V(c, "name")) ? Done() : Missing("tag", V(c, "name")));
        On("PUT", "/tags/{name}/{new}", (c, b) => tags.IndexOf(V(c, "name")) is var i && i < 0 ? Missing("tag", V(c, "name")) : Done(tags[i] = V(c, "new")));

        // Tracking: the label with that tracking_number and carrier_code
        foreach (var verb in new[] { "", "/start", "/stop" })
            On(verb == "" ? "GET" : "POST", "/tracking" + verb, (c, b) => db["labels"].Values.FirstOrDefault(l => S(l["tracking_number"]) == c.Request.Query["tracking_number"]
                && S(Get("carriers", S(l["carrier_id"]))?["carrier_code"]) == c.Request.Query["carrier_code"]) is not { } x
                ? Missing("tracking number", c.Request.Query["tracking_number"]) : verb == "" ? J(Track(x)) : Done());
    }

    static string S(JsonNode node) => node?.ToString();
    static string V(HttpContext c, string key = "id") => Uri.UnescapeDataString($"{c.GetRouteValue(key)}");
    static string Now() => DateTimeOffset.UtcNow.ToString("o");
    static DateTimeOffset? Date(object value) => DateTimeOffset.TryParse(value?.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;
    static JsonNode Node(object value) => JsonSerializer.SerializeToNode(value);
    static JsonNode Tags(IEnumerable<string> names) => Node(names.Select(name => new { name }));
    static IEnumerable<string> Strings(JsonNode array, string field = null) => array?.AsArray().Select(x => S(field == null ? x : x[field])) ?? [];
    // effect is only there to be evaluated first.
    static IResult J(object value, object effect = null) => Results.Json(Node(value));
    static IResult Done(object effect = null) => Results.NoContent();
    static JsonObject Error(string message) => new() { ["error_type"] = "validation", ["message"] = message };
    static IResult Err(int status, string message) => Results.Json(new { errors = new[] { Error(message) } }, statusCode: status);
    static string One(string coll) => coll == "batches" ? "batch" : coll.TrimEnd('s');
    static IResult Missing(string what, string id) => Err(404, $"{One(what)} {id} not found");
    static IResult Unparsed() => Err(400, "text needs three lines");
    static JsonObject Money(double amount) => new() { ["currency"] = "usd", ["amount"] = amount };

    static JsonObject Fund(JsonNode money, JsonNode body)
    {
        money["amount"] = Math.Round((double)money["amount"] + ((double?)body["amount"] ?? 0), 2);
        return money.AsObject();
    }

    static double Weight(JsonNode weight) => ((double?)weight?["value"] ?? 0) * (S(weight?["unit"]) switch { "ounce" => 1 / 16.0, "gram" => 1 / 453.6, "kilogram" => 2.2046, _ => 1 });
    static double Pounds(JsonNode shipment) => shipment["packages"]?.AsArray().Sum(p => Weight(p["weight"])) ?? 0;
    static double Price(string service, double pounds) => Math.Round(service.EndsWith("_express") ? 10 + 2 * pounds : 5 + pounds, 2);

    static List<string> Problems(JsonNode address) => new[] { "address_line1", "city", "postal_code", "country_code" }
        .Where(field => string.IsNullOrWhiteSpace(S(address?[field]))).Select(field => field + " is missing").ToList();

    static JsonObject ParseAddress(JsonNode body)
    {
        var lines = (S(body["text"]) ?? "").Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (lines.Length < 3) return null;
        var place = lines[2].Split(',', 2);
        var rest = place.Length > 1 ? place[1].Split(' ', StringSplitOptions.RemoveEmptyEntries) : [];
        return new JsonObject
        {
            ["name"] = lines[0], ["address_line1"] = lines[1], ["city"] = place[0].Trim(), ["state"] = rest.FirstOrDefault(),
            ["postal_code"] = rest.Length > 1 ? string.Join(" ", rest[1..]) : null, ["country_code"] = lines.Length > 3 ? lines[3] : null,
        };
    }

    JsonObject Get(string coll, string id) => id != null && db[coll].TryGetValue(id, out var o) ? o : null;
    JsonObject By(string coll, string field, string value) => db[coll].Values.FirstOrDefault(o => value != null && S(o[field]) == value);

    JsonObject Add(string coll, JsonObject o)
    {
        var id = One(coll)[..2] + "-" + ++counter;
        o[One(coll) + "_id"] = id;
        o["created_at"] = Now();
        return db[coll][id] = o;
    }

    JsonObject AddShipment(JsonNode shipment)
    {
        var o = shipment.DeepClone().AsObject();
        o["shipment_status"] = "pending";
        o["errors"] = Node(Problems(o["ship_to"]));
        Add("shipments", o)["modified_at"] = S(o["created_at"]);
        return o;
    }

    JsonObject Assign(JsonObject batch, JsonNode body, bool add)
    {
        var ids = Strings(batch["shipment_ids"]).ToList();
        foreach (var id in Strings(body["shipment_ids"]))
        {
            ids.Remove(id);
            if (add) ids.Add(id);
            if (Get("shipments", id) is { } s) s["batch_id"] = add ? S(batch["batch_id"]) : null;
        }
        batch["shipment_ids"] = Node(ids);
        return batch;
    }

    // X_start and X_end bound field X.
    static IEnumerable<JsonObject> Filter(IEnumerable<JsonObject> items, IQueryCollection query)
    {
        foreach (var (key, value) in query)
        {
            string text = value;
            if (key is "page" or "page_size" or "sort_by" or "sort_dir") continue;
            else if (key.EndsWith("_start")) items = items.Where(o => Date(o[key[..^6]]) >= Date(text));
            else if (key.EndsWith("_end")) items = items.Where(o => Date(o[key[..^4]]) <= Date(text));
            else if (key == "tag") items = items.Where(o => Strings(o["tags"], "name").Contains(text));
            else if (key == "label_ids") items = items.Where(o => Strings(o["label_ids"]).Any(value.Contains));
            else items = items.Where(o => S(o[key == "label_status" ? "status" : key]) == text);
        }
        if (query["sort_by"].FirstOrDefault() is { } by)
            items = query["sort_dir"] == "desc" ? items.OrderByDescending(o => S(o[by])) : items.OrderBy(o => S(o[by]));
        return items;
    }

    static JsonObject Page(string name, IEnumerable<JsonNode> items, HttpContext c, string sizeKey = "page_size")
    {
        var all = items.ToList();
        var page = Math.Max(int.TryParse(c.Request.Query["page"], out var p) ? p : 1, 1);
        var size = int.TryParse(c.Request.Query[sizeKey], out var s) && s > 0 ? s : Math.Max(all.Count, 1);
        return new JsonObject { [name] = Node(all.Skip((page - 1) * size).Take(size)), ["total"] = all.Count, ["page"] = page, ["pages"] = (all.Count + size - 1) / size };
    }

    JsonObject Rates(string shipmentId, double pounds, JsonNode carrierIds, bool store)
    {
        var rates = new JsonArray();
        var errors = new JsonArray();
        var ids = Strings(carrierIds).ToList();
        foreach (var id in ids.Count > 0 ? ids : db["carriers"].Keys.ToList())
        {
            if (Get("carriers", id) is null) errors.Add(Error($"carrier {id} not found"));
            foreach (var code in Strings(Get("carriers", id)?["services"], "service_code"))
            {
                var rate = new JsonObject { ["shipment_id"] = shipmentId, ["carrier_id"] = id, ["service_code"] = code, ["shipping_amount"] = Money(Price(code, pounds)), ["delivery_days"] = code.EndsWith("_express") ? 2 : 5, ["created_at"] = Now() };
                rates.Add(store ? Add("rates", rate).DeepClone() : rate);
            }
        }
        return new JsonObject { ["shipment_id"] = shipmentId, ["status"] = errors.Count == 0 ? "completed" : rates.Count > 0 ? "partial" : "error", ["rates"] = rates, ["errors"] = errors };
    }

    // Carrier, service and cost from a rate or label, else from the shipment; null without them.
    JsonObject Label(JsonObject shipment, JsonNode from, HttpContext c)
    {
        from ??= shipment;
        string carrier = S(from["carrier_id"]), service = S(from["service_code"]);
        if (carrier == null || service == null) return null;
        var amount = (double?)(from["shipping_amount"] ?? from["shipment_cost"])?["amount"] ?? Price(service, Pounds(shipment));
        shipment["shipment_status"] = "label_purchased";
        var label = Add("labels", new JsonObject
        {
            ["status"] = "completed", ["shipment_id"] = S(shipment["shipment_id"]), ["rate_id"] = S(from["rate_id"]), ["batch_id"] = S(shipment["batch_id"]),
            ["carrier_id"] = carrier, ["service_code"] = service, ["warehouse_id"] = S(shipment["warehouse_id"]), ["tracking_number"] = "TN" + ++counter,
            ["tracking_status"] = "unknown", ["is_return_label"] = false, ["shipment_cost"] = Money(amount), ["ship_date"] = S(shipment["ship_date"]),
        });
        label["label_download"] = new JsonObject { ["href"] = $"{c.Request.Scheme}://{c.Request.Host}/downloads/labels/{label["label_id"]}/label.txt" };
        return label;
    }

    // label_download_type inline (body or query): href is a data URL.
    IResult Answer(JsonObject label, JsonNode body, HttpContext c)
    {
        if (label == null) return Err(400, "the shipment has no carrier_id or service_code");
        var copy = label.DeepClone();
        if ((S(body["label_download_type"]) ?? c.Request.Query["label_download_type"]) == "inline")
            copy["label_download"]["href"] = "data:text/plain;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(LabelText(label)));
        return Results.Json(copy);
    }

    string LabelText(JsonObject label)
    {
        var to = Get("shipments", S(label["shipment_id"]))?["ship_to"];
        return $"Ship to: {to?["name"]}, {to?["address_line1"]}, {to?["city"]}, {to?["state"]} {to?["postal_code"]}, {to?["country_code"]}\n"
            + $"Carrier: {Get("carriers", S(label["carrier_id"]))?["carrier_code"]}\nService: {label["service_code"]}\nTracking number: {label["tracking_number"]}\n";
    }

    static JsonObject Track(JsonObject label)
    {
        var events = new JsonArray(new JsonObject { ["occurred_at"] = S(label["created_at"]), ["description"] = "Label created" });
        if (label["voided_at"] != null) events.Add(new JsonObject { ["occurred_at"] = S(label["voided_at"]), ["description"] = "Label voided" });
        return new JsonObject { ["tracking_number"] = S(label["tracking_number"]), ["status"] = S(label["tracking_status"]), ["events"] = events };
    }
}
