// Stand-in for the conference web service, which can't be reached here: ASP.NET Core with SoapCore
// on 127.0.0.1 (port 5080 unless --urls says otherwise), answering the six operations of the app's
// SOAP proxy at /mobile/services.asmx from data.json beside it, or from the file that --data names.
using System.ServiceModel;
using System.Text.Json.Nodes;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<IServices>(new Services(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json")));
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<IServices>("/mobile/services.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:5080");

[ServiceContract(Namespace = "http://tempuri.org/")]
public interface IServices
{
    [OperationContract]
    string GetAllEvents(string MyUsername, string MyPassword);

    [OperationContract]
    string GetAllWorkShops(string SubSite, string LanguageValue, string MyUsername, string MyPassword);

    [OperationContract]
    string GetAllSpeakers(string SubSite, string LanguageValue, string MyUsername, string MyPassword);

    [OperationContract]
    string GetAllSessions(string SubSite, string LanguageValue, string MyUsername, string MyPassword);

    [OperationContract]
    string GetProgram(string SubSite, string SessionTitle, string LanguageValue, string MyUsername, string MyPassword);

    [OperationContract]
    string GetSponsors(string SubSite, string MyUsername, string MyPassword);
}

/// <summary>
/// Answers as JSON text. Data per event sits under Sites, by SubSite, and then by language: "EN"
/// for English, "EL" for any other LanguageValue, as the app reads it.
/// </summary>
public class Services(string dataFile) : IServices
{
    readonly JsonNode data = JsonNode.Parse(File.ReadAllText(dataFile))!;

    public string GetAllEvents(string MyUsername, string MyPassword) =>
        new JsonObject { ["BriveBexEventList"] = data["Events"]!.DeepClone() }.ToJsonString();

    public string GetAllWorkShops(string SubSite, string LanguageValue, string MyUsername, string MyPassword) =>
        List(Language(SubSite, LanguageValue)?["WorkShops"]);

    public string GetAllSpeakers(string SubSite, string LanguageValue, string MyUsername, string MyPassword) =>
        List(Language(SubSite, LanguageValue)?["Speakers"]);

    public string GetAllSessions(string SubSite, string LanguageValue, string MyUsername, string MyPassword) =>
        List(Language(SubSite, LanguageValue)?["Sessions"]);

    public string GetProgram(string SubSite, string SessionTitle, string LanguageValue, string MyUsername, string MyPassword) =>
        List(Language(SubSite, LanguageValue)?["Programs"]?[SessionTitle]);

    public string GetSponsors(string SubSite, string MyUsername, string MyPassword) =>
        new JsonObject { ["Item1"] = Copy(Site(SubSite)?["Sponsors"]), ["Item2"] = Copy(Site(SubSite)?["Tiers"]) }.ToJsonString();

    JsonNode? Site(string subSite) => data["Sites"]![subSite];

    JsonNode? Language(string subSite, string languageValue) => Site(subSite)?[languageValue == "EN" ? "EN" : "EL"];

    static JsonNode Copy(JsonNode? records) => records?.DeepClone() ?? new JsonArray();

    static string List(JsonNode? records) => Copy(records).ToJsonString();
}
