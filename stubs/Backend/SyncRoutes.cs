// Stands in for the product's back end: secrets sync. Items keep the revision that last changed
// them; one counter gives each change, single or bulk, its new revision.
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Velravex.WebServices.Secrets;

namespace Backend;

public static class SyncRoutes
{
    private const string Secrets = "/api/v1/secrets";

    public static void Map(WebApplication app, Store store)
    {
        app.MapGet(Secrets, (HttpRequest request, int since) =>
            Reply.Ok(new { items = store.For(request).Secrets.Values.Where(s => s.RevisionNumber > since) }));

        app.MapPost(Secrets, (HttpRequest request, SyncRequest body) => request.Headers["X-Mode"] == "bulk"
            ? Apply(store.For(request), body.CurRevisionId, body.Items, Command.Push, true)
            : Apply(store.For(request), body.CurRevisionId, new List<BulkDataItem> { new BulkDataItem { Data = body.Data } }, Command.Push, false));

        app.MapPatch(Secrets, (HttpRequest request, SyncRequest body) => Apply(store.For(request), body.CurRevisionId, body.Items, Command.Update, true));

        app.MapPatch(Secrets + "/{id}", (HttpRequest request, string id, SyncRequest body) =>
            Apply(store.For(request), body.CurRevisionId, new List<BulkDataItem> { new BulkDataItem { ServerId = id, Data = body.Data } }, Command.Update, false));

        app.MapDelete(Secrets, (HttpRequest request, [FromBody] SyncRequest body) => Apply(store.For(request), body.CurRevisionId, body.Items, Command.Delete, true));

        app.MapDelete(Secrets + "/{id}", (HttpRequest request, string id, [FromBody] SyncRequest body) =>
            Apply(store.For(request), body.CurRevisionId, new List<BulkDataItem> { new BulkDataItem { ServerId = id } }, Command.Delete, false));
    }

    private enum Command
    {
        Push,
        Update,
        Delete,
    }

    /// <summary>
    /// A request made against an older revision is a conflict, and one that names an unknown
    /// item is refused whole; otherwise all its items change under one new revision.
    /// </summary>
    private static IResult Apply(Store.User user, int currentRevision, List<BulkDataItem> items, Command command, bool bulk)
    {
        if (currentRevision < user.Revision)
        {
            return Reply.Error("conflict");
        }

        if (command != Command.Push && items.Any(i => !user.Secrets.ContainsKey(i.ServerId ?? "")))
        {
            return Reply.Error("Unknown item");
        }

        user.Revision++;

        foreach (var item in items)
        {
            item.ServerId = command == Command.Push ? Store.Token() : item.ServerId;
            user.Secrets[item.ServerId] = new ServerSecret { Id = item.ServerId, Data = command == Command.Delete ? null : item.Data, RevisionNumber = user.Revision };
        }

        if (bulk)
        {
            return Reply.Ok(new { data = new { cur_revision_id = user.Revision, items = items.Select(i => new { id = i.ServerId, cmd_id = i.CommandId }) } });
        }

        return Reply.Ok(new { item = new { id = items[0].ServerId, revision_id = user.Revision } });
    }

    /// <summary>
    /// The body of every sync change: data for a single one, items for a bulk one.
    /// </summary>
    public sealed class SyncRequest
    {
        [JsonPropertyName("cur_revision_id")]
        public int CurRevisionId { get; set; }

        [JsonPropertyName("data")]
        public string Data { get; set; }

        [JsonPropertyName("items")]
        public List<BulkDataItem> Items { get; set; } = new List<BulkDataItem>();
    }
}
