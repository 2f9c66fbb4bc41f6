// Stand-in for the AI service (https://ai.service.example) and the log service
// (https://log.service.example) that galtaVia posts to; neither can be reached here.
// It predicts from the counts of stubs/counts.csv (drug code, disease code, count), and the votes
// it is sent change those counts. Start it with --urls, and point RESTAPI_BASE_URL at it.
var counts = new Dictionary<(string YCode, string SkCode), int>();
foreach (var fields in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "counts.csv")).Skip(1).Select(x => x.Split(',')))
{
    counts[(fields[0], fields[1])] = int.Parse(fields[2]);
}

// Each disease seen with the drugs, with its count summed over them, highest first.
List<(string SkCode, int Count)> CountsFor(IEnumerable<string> yCodes)
{
    lock (counts)
    {
        return counts.Where(x => yCodes.Contains(x.Key.YCode) && x.Value > 0)
            .GroupBy(x => x.Key.SkCode, x => x.Value)
            .Select(x => (x.Key, x.Sum()))
            .OrderByDescending(x => x.Item2)
            .ToList();
    }
}

var app = WebApplication.CreateBuilder(args).Build();

app.MapPost("/api/predict/disease", (PredictRequest request) =>
{
    var found = CountsFor(request.Ycodes);
    double total = found.Sum(x => x.Count);
    return new { result = found.Select(x => new { disease = x.SkCode, probability = x.Count / total }) };
});

app.MapPost("/api/predict/disease-count", (CountRequest request) =>
    new { result = CountsFor(new[] { request.Ycode }).Select(x => new { disease = x.SkCode, count = x.Count }) });

app.MapPost("/api/collect-db/v1/sk-like-count", (LikeRequest request) =>
{
    lock (counts)
    {
        foreach (var data in request.Datas)
        {
            counts.TryGetValue((data.Ycode, data.Skcode), out var count);
            counts[(data.Ycode, data.Skcode)] = Math.Max(0, count + (data.Like ? 1 : -1));
        }
    }
    return new { };
});

app.Run();

record PredictRequest(List<string> Ycodes);
record CountRequest(string Ycode);
record LikeData(string Ycode, string Skcode, bool Like);
record LikeRequest(List<LikeData> Datas);
