// Stand-in for the game's score server, answering through the WWW stand-in's routing (Engine.Serve at GameData's url).
// It keeps the best score each player sent per mode and level, and answers the board of that mode and level.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

public class ScoreServer
{
    readonly Dictionary<string, Dictionary<string, int>> boards = new Dictionary<string, Dictionary<string, int>>();

    /// <summary>Takes a posted form whose field "gameData" holds the player's data; answers the board as JSON.</summary>
    public string Handle(string url, byte[] body)
    {
        var data = JsonNode.Parse(WWWForm.Parse(body)["gameData"]);
        string key = (string)data["mode"] + "/" + (int)data["level"];
        if (!boards.TryGetValue(key, out var board)) boards[key] = board = new Dictionary<string, int>();
        string name = (string)data["name"];
        int score = (int)data["score"];
        if (!string.IsNullOrEmpty(name) && (!board.TryGetValue(name, out int best) || score > best)) board[name] = score;
        var players = new JsonArray(board.OrderByDescending(p => p.Value).Take(10)
            .Select(p => (JsonNode)new JsonObject { ["name"] = p.Key, ["score"] = p.Value }).ToArray());
        return new JsonObject { ["mode"] = (string)data["mode"], ["level"] = (int)data["level"], ["players"] = players }.ToJsonString();
    }
}
