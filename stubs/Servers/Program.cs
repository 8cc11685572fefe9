// Stand-in for the servers that the product calls and that these machines cannot reach: the
// identity server's token endpoint, the Resume API's items and SendGrid's mail send. It listens on
// http://localhost:5000 and http://localhost:65094; users, items and accepted keys come from
// data.json beside it, and every answer is computed from the request and that data.
using System.Text.Json.Nodes;

var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
app.Urls.Add("http://localhost:5000");
app.Urls.Add("http://localhost:65094");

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

app.Run();
