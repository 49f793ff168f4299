// Replacement of the vendor's server that the client and the updater talk to. It keeps
// what it is sent in memory and answers Result {code, data, msg} as the callers read it.
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
//        [--UpdatePackage <folder of the newest client> --UpdateVersion <its version>]
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
string dataDir = AppContext.BaseDirectory;

var pcStates = new ConcurrentQueue<JsonObject>();
var processes = new ConcurrentQueue<JsonObject>();
var openRepairs = new ConcurrentDictionary<string, string>();
var tokens = new ConcurrentDictionary<string, string>();
var hardware = new ConcurrentDictionary<string, JsonObject>();
var secrets = new ConcurrentDictionary<string, (string secret, string securityToken)>();
var files = new ConcurrentDictionary<string, byte[]>();
const string bucket = "pc-logs";

// the newest client package: the folder given at start, zipped
string updateVersion = app.Configuration["UpdateVersion"];
byte[] updatePackage = null;
if (app.Configuration["UpdatePackage"] is string packageDir)
{
    using var zip = new MemoryStream();
    ZipFile.CreateFromDirectory(packageDir, zip);
    updatePackage = zip.ToArray();
}
int orderSeq = 0;

object Result(string code, object data, string msg) => new { code, data, msg };
string Text(JsonObject body, string name) => body[name]?.ToString() ?? "";
string BaseUrl(HttpRequest req) => $"{req.Scheme}://{req.Host}/";

app.MapPost("/machine/pcState", (JsonObject body) =>
{
    pcStates.Enqueue(body);
    return Result("2001000", null, "success");
});

app.MapPost("/machine/hardwareInfo", (JsonObject body) =>
{
    hardware[Text(body, "pcId")] = body;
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

// The upload token: temporary credentials, with this server named as the OSS endpoint.
app.MapPost("/file/getToken", (JsonObject body, HttpRequest req) =>
{
    string id = "STS." + Guid.NewGuid().ToString("N")[..16];
    string secret = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
    string securityToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
    secrets[id] = (secret, securityToken);
    var credentials = new { accessKeyId = id, accessKeySecret = secret, expiration = DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-ddTHH:mm:ssZ"), securityToken };
    var role = new { arn = "acs:ram::pc-client:role/upload", assumedRoleId = "upload:" + Text(body, "pcId") };
    var token = new { assumeRoleResponse = new { assumedRoleUser = role, credentials, requestId = Text(body, "requestId") }, bucket, endPoint = req.Host.ToString() };
    return Result("2004000", token, "success");
});

// The OSS upload: a PUT signed with the token's credentials keeps the file, served back by GET.
app.MapPut("/{bucketName}/{**key}", async (string bucketName, string key, HttpRequest req) =>
{
    string auth = req.Headers.Authorization.ToString();
    string id = auth.StartsWith("OSS ") && auth.Contains(':') ? auth[4..auth.LastIndexOf(':')] : "";
    string securityToken = req.Headers["x-oss-security-token"].ToString();
    if (bucketName != bucket || !secrets.TryGetValue(id, out var issued) || issued.securityToken != securityToken)
    {
        return Results.StatusCode(403);
    }
    // Only x-oss-security-token is signed here. OSS signs every x-oss- header, sorted, so a PUT
    // that carries others fails here but passes there.
    string toSign = $"PUT\n{req.Headers.ContentMD5}\n{req.ContentType}\n{req.Headers.Date}\nx-oss-security-token:{securityToken}\n/{bucketName}/{key}";
    string signature = Convert.ToBase64String(HMACSHA1.HashData(Encoding.UTF8.GetBytes(issued.secret), Encoding.UTF8.GetBytes(toSign)));
    if (auth != $"OSS {id}:{signature}")
    {
        return Results.StatusCode(403);
    }
    using var content = new MemoryStream();
    await req.Body.CopyToAsync(content);
    files[$"{bucketName}/{key}"] = content.ToArray();
    req.HttpContext.Response.Headers.ETag = $"\"{Convert.ToHexString(MD5.HashData(content.ToArray()))}\"";
    return Results.Ok();
});

// Every file comes back as text/xml. OSS returns the Content-Type the file was stored with.
app.MapGet("/{bucketName}/{**key}", (string bucketName, string key) =>
    files.TryGetValue($"{bucketName}/{key}", out var content) ? Results.Bytes(content, "text/xml") : Results.NotFound());

// The upload report: answers with the URL of the file it keeps there.
app.MapPost("/file/uploadFile", (JsonObject body) =>
{
    string path = Uri.TryCreate(Text(body, "fileUrl"), UriKind.Absolute, out var url) ? url.AbsolutePath.TrimStart('/') : "";
    return files.ContainsKey(Uri.UnescapeDataString(path))
        ? Result("2004001", Text(body, "fileUrl"), "success")
        : Result("4004001", null, "no file was uploaded at that URL");
});

// The two pages the client shows.
string Page(string title) => $"<html><head><meta charset=\"utf-8\"><title>{title}</title></head><body><h2>{title}</h2></body></html>";
app.MapGet("/pages/dynamic", () => Results.Content(Page("动态"), "text/html; charset=utf-8"));
app.MapGet("/pages/recommend", () => Results.Content(Page("新品推荐"), "text/html; charset=utf-8"));

// The update check: the newest client when the installed one is older.
app.MapPost("/update/checkUpdate", (JsonObject body, HttpRequest req) =>
{
    if (updatePackage == null || !Version.TryParse(Text(body, "currentVersion"), out var current) || current >= Version.Parse(updateVersion))
    {
        return Result("2006001", null, "the client is up to date");
    }
    var info = new JsonObject
    {
        ["Version"] = updateVersion,
        ["UpdateContent"] = "client " + updateVersion,
        ["DownloadUri"] = BaseUrl(req) + "update/Client.zip",
        ["Time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
        ["Size"] = updatePackage.Length.ToString(),
    };
    return Result("2006000", info, "success");
});

app.MapGet("/update/Client.zip", () => updatePackage == null ? Results.NotFound() : Results.File(updatePackage, "application/zip", "Client.zip"));

app.Run();
