/*
 * Tests the end of a won level's Facebook flow: the score board filled from a score server, the
 * login, share, send and invite buttons, and a run with no server. WonLevel builds level 4, plays
 * 3.1 seconds, then sets the score and the final-spawn flag that the level tests show leads to a
 * win. The first test stands a ScoreServer at the board's URL, seeds it with one rival entry, then
 * drives the buttons through SendMessage. The second checks that an unreachable board leaves the
 * names blank and logs no exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FacebookTests : GameTest
{
    /// <summary>
    /// Returns the built scene only after the score and GeneratFinal are set, so callers can still
    /// change the board URL before the end screen loads the scores.
    /// </summary>
    LevelScene WonLevel(int score)
    {
        var s = LevelScene.Build(4);
        Engine.RunSeconds(3.1f);
        GameControler.Score = score;
        GameControler.GeneratFinal = true;
        return s;
    }

    [Fact]
    public void ALevelsEndShowsTheBoardAndLoginShareAndSendCarryTheScore()
    {
        var server = new ScoreServer();
        var s = WonLevel(2600);
        s.Data.BoardData.url = "http://localhost/puffero/scores";
        // Requests to the board URL are answered by the in-process server, so the board's fetch
        // reaches server.Handle.
        Engine.Serve(s.Data.BoardData.url, server.Handle);
        var rival = new WWWForm();
        rival.AddField("gameData", "{\"mode\":\"campaign\",\"level\":4,\"score\":5000,\"name\":\"Rival\"}");
        // Posts the rival entry straight to the handler, with an empty path, so the board's fetch
        // finds one stored score.
        server.Handle("", rival.data);
        FB.PlayerName = "Ana";
        Engine.RunSeconds(2);
        Assert.True(s.Board.enabled);
        // Three name slots; only the rival's entry is stored, so the other two stay empty.
        Assert.Equal(new[] { "Rival", "", "" }, s.Board.playersNames.Select(t => t.text));
        Assert.Equal(new[] { "5000", "", "" }, s.Board.playersScore.Select(t => t.text));
        Assert.True(s.Board.LoginBTN.activeSelf);
        Assert.False(s.Board.ShareBTN.activeSelf || s.Board.SendBTN.activeSelf);

        // Once logged in, the player's own name is expected on the board, and Share and Send
        // replace Login.
        s.Board.LoginBTN.SendMessage("OnMouseUp");
        Engine.RunFrames(15);
        Assert.True(FB.IsLoggedIn);
        Assert.False(s.Board.LoginBTN.activeSelf);
        Assert.True(s.Board.ShareBTN.activeSelf && s.Board.SendBTN.activeSelf);
        Assert.Contains("Ana", s.Board.playersNames.Select(t => t.text));
        s.Board.ShareBTN.SendMessage("OnMouseUp");
        s.Board.SendBTN.SendMessage("OnMouseUp");
        // The invite button is added late, and 12 frames run before it is pressed.
        var invite = LevelScene.Gui<GUITexture>("InviteFreinds").gameObject.AddComponent<FB_Invite>();
        Engine.RunFrames(12);
        invite.SendMessage("OnMouseDown");
        Assert.Contains("2600", FB.Posts.Single());
        Assert.Contains("level 4", FB.Posts.Single());
        Assert.Contains("2600", FB.Requests[0]);
        // One request comes from Send and one from the invite, so exactly two are expected.
        Assert.Equal(2, FB.Requests.Count);
        // Gui creates elements with a z scale of 1, and sharing must leave that unchanged.
        Assert.Equal(1f, s.Board.ShareBTN.transform.localScale.z);
    }

    [Fact]
    public void WithNoScoreServerTheBoardStaysEmptyAndNothingThrows()
    {
        var s = WonLevel(1500);
        Engine.RunSeconds(2);
        Assert.True(s.GuiWin.activeSelf);
        Assert.All(s.Board.playersNames, t => Assert.Equal("", t.text));
        Assert.DoesNotContain(Engine.Errors, e => e.StartsWith("Exception"));
    }
}
