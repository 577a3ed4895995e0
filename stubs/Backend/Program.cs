// Stands in for the product's back end, which can't be had here: a minimal API that serves the
// routes of the Refit clients in Velravex.WebServices, with its state in memory. Mail it would
// send goes to the console log. Start it with
//   dotnet run --project stubs/Backend --urls http://127.0.0.1:5080
using Backend;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<Store>();

var app = builder.Build();
var gate = new SemaphoreSlim(1);

// One request at a time, so the state needs no locks of its own. Two client routes are written
// with a double slash, which a route template can't hold, so paths are collapsed before routing.
app.Use(async (context, next) =>
{
    context.Request.Path = new PathString(context.Request.Path.Value.Replace("//", "/"));
    await gate.WaitAsync();

    try
    {
        await next();
    }
    finally
    {
        gate.Release();
    }
});
app.UseRouting();

var store = app.Services.GetRequiredService<Store>();
ProfileRoutes.Map(app, store);
AccountRoutes.Map(app, store);
SyncRoutes.Map(app, store);
DataScannerRoutes.Map(app, store);
CardMaskRoutes.Map(app, store);

app.Run();
