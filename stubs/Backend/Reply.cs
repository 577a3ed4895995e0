// Stands in for the product's back end: its answers carry "status" "ok", or "error" with a
// "message", always with HTTP 200, as the clients read success from the body.
using System.Text.Json;

namespace Backend;

public static class Reply
{
    public static IResult Ok(object body = null)
    {
        var json = body == null ? new System.Text.Json.Nodes.JsonObject() : JsonSerializer.SerializeToNode(body, JsonSerializerOptions.Web).AsObject();
        json["status"] = "ok";

        return Results.Json(json);
    }

    public static IResult Error(string message)
    {
        return Results.Json(new { status = "error", message });
    }
}
