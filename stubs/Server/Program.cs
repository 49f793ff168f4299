// Replacement of the vendor's server that the client (004) and the updater (005) talk to. It keeps
// what it is sent in memory and answers Result {code, data, msg} as the callers read it.
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
string dataDir = AppContext.BaseDirectory;

var pcStates = new ConcurrentQueue<JsonObject>();
var processes = new ConcurrentQueue<JsonObject>();
var openRepairs = new ConcurrentDictionary<string, string>();
var tokens = new ConcurrentDictionary<string, string>();
int orderSeq = 0;

object Result(string code, object data, string msg) => new { code, data, msg };
string Text(JsonObject body, string name) => body[name]?.ToString() ?? "";
string BaseUrl(HttpRequest req) => $"{req.Scheme}://{req.Host}/";

app.MapPost("/machine/pcState", (JsonObject body) =>
{
    pcStates.Enqueue(body);
    return Result("2001000", null, "success");
});

app.MapPost("/uploadProgress/uploadProgress", (JsonObject body) =>
{
    processes.Enqueue(body);
    return Result("2002000", null, "success");
});

app.MapPost("/repair/addRepair", (JsonObject body) =>
{
    string pcId = Text(body, "pcId");
    if (Text(body, "problemText") == "" || Text(body, "userPhone") == "" || Text(body, "userText") == "")
    {
        return Result("4001000", null, "problem, phone and description are required");
    }
    string order = $"{DateTime.Now:yyyyMMdd}{Interlocked.Increment(ref orderSeq):D4}";
    if (!openRepairs.TryAdd(pcId, order))
    {
        return Result("4005001", openRepairs[pcId], "this PC already has an open repair");
    }
    return Result("2005001", order, "success");
});

app.MapPost("/driver/getNewDriverVersion", (JsonObject body, HttpRequest req) =>
{
    var catalogue = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "drivers.json"))).AsArray();
    var found = new JsonArray();
    foreach (JsonObject entry in catalogue)
    {
        if (Text(entry, "driverType") == Text(body, "driverType") && Text(entry, "driverName") == Text(body, "driverName"))
        {
            var copy = (JsonObject)entry.DeepClone();
            copy["driverurl"] = BaseUrl(req) + Text(entry, "driverurl");
            found.Add(copy);
        }
    }
    return Result("2003000", found, "success");
});

app.MapGet("/drivers/{file}", (string file) =>
{
    string path = Path.Combine(dataDir, "drivers", Path.GetFileName(file));
    return File.Exists(path) ? Results.File(path, "application/octet-stream", file) : Results.NotFound();
});

app.MapPost("/jwt/getJwt", (JsonObject body) =>
{
    string token = tokens.GetOrAdd(Text(body, "pcId"), _ => Guid.NewGuid().ToString("N"));
    return Result("2000000", token, "success");
});

app.Run();
