// Stand-in for the servers that the product calls and that these machines cannot reach: the
// identity server's token endpoint, the Resume API's items and SendGrid's mail send. It listens on
// http://localhost:5000 and http://localhost:65094; users, items and accepted keys come from
// data.json beside it, and every answer is computed from the request and that data.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
app.Urls.Add("http://localhost:5000");
app.Urls.Add("http://localhost:65094");

var issuedTokens = new ConcurrentDictionary<string, string>();
string Bearer(HttpRequest request) => request.Headers.Authorization.ToString().Replace("Bearer ", "");

// SendGrid: accepts mail sent with a listed key and prints it.
app.MapPost("/v3/mail/send", async (HttpRequest request) =>
{
    if (!data["SendGridKeys"].AsArray().Any(key => (string)key == Bearer(request)))
    {
        Console.WriteLine("Mail refused: the API key is not accepted.");
        return Results.Unauthorized();
    }
    var mail = await JsonNode.ParseAsync(request.Body);
    var plain = mail["content"]?.AsArray().FirstOrDefault(c => (string)c["type"] == "text/plain");
    var personalization = mail["personalizations"]?[0];
    Console.WriteLine($"Mail from {mail["from"]?["email"]} to {personalization?["to"]?[0]?["email"]}, " +
        $"subject \"{personalization?["subject"] ?? mail["subject"]}\": {plain?["value"]}");
    return Results.Accepted();
});

// Identity server: the password grant against the users of data.json; tokens are random and kept in memory.
app.MapPost("/connect/token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var known = data["Users"].AsArray().Any(user => (string)user["Username"] == form["username"] && (string)user["Password"] == form["password"]);
    if (form["grant_type"] != "password" || !known)
        return Results.BadRequest(new { error = "invalid_grant" });

    var accessToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
    issuedTokens[accessToken] = form["username"];
    return Results.Json(new
    {
        access_token = accessToken,
        token_type = "Bearer",
        expires_in = 3600,
        refresh_token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32))
    });
});

// Resume API: the items of data.json, only for a token issued above.
app.MapGet("/api/Items", (HttpRequest request) =>
    issuedTokens.ContainsKey(Bearer(request)) ? Results.Content(data["Items"].ToJsonString(), "application/json") : Results.Unauthorized());

app.Run();
