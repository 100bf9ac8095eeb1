using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts its own stand-in server; the engine's WWW maps the service's fixed address to it.
public class OnlineTests : GameTest
{
    readonly string Address;

    public OnlineTests()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Address = new StandInServer().Start(port);
        Environment.SetEnvironmentVariable("UNITY_WWW_MAP", "https://api.bazibaaz.com=" + Address);
    }

    /// <summary>
    /// Builds count score rows, each with a name text at index 0, a score text at index 1 and an
    /// image, all starting inactive so a test can tell which rows a loader switched on.
    /// </summary>
    static UIScore[] Rows(int count)
    {
        var rows = new UIScore[count];
        for (int i = 0; i < count; i++)
        {
            rows[i] = Make<UIScore>("Row" + i);
            rows[i].TextScore = new[] { Make<Text>(), Make<Text>() };
            rows[i].Setr = Make<Image>();
            rows[i].gameObject.SetActive(false);
        }
        return rows;
    }

    // The sign-in form's fields and buttons, then the coroutine that the sign-in button starts.
    static (bazibazz, Scenes.Menu) SignIn(string user, string password)
    {
        var menu = Scenes.BuildMenu();
        var online = Make<bazibazz>("Online");
        online.SetUP = new[] { Make<InputField>(), Make<InputField>() };
        online.NameSet = Make<Text>();
        online.NameSet.text = user;
        online.AudioS = menu.Music;
        online.CheackA = menu.Volume.gameObject;
        online.ch = menu.Register;
        // One step lets the new components start before the fields are filled.
        Run(1);
        online.SetUP[0].text = user;
        online.SetUP[1].text = password;
        // The fields get their text first, so UN and PS are called only after they hold the user
        // and password.
        online.UN();
        online.PS();
        // The coroutine is started by its name string, so that string must match the method name
        // exactly; ten steps are then given for the request to finish before the pair is returned.
        online.StartCoroutine("Authentication_request");
        Run(10);
        return (online, menu);
    }

    [Fact]
    public void SignInSavesTheTokenAndRegisters()
    {
        var (online, menu) = SignIn("sara", "secret");
        // The saved token must be exactly 32 lowercase hexadecimal characters.
        Assert.Matches("^[0-9a-f]{32}$", PlayerPrefs.GetString("BaziBaaz_token"));
        Assert.Equal("OkRegister", PlayerPrefs.GetString("Register"));
        Assert.Equal("sara", PlayerPrefs.GetString("Name"));
        Assert.Equal(5000, PlayerPrefs.GetFloat("Money"));
        Assert.Equal("OkStart", PlayerPrefs.GetString("Amozesh"));
        // Sign-in also starts the menu music and swaps the first panel for the second.
        Assert.True(menu.Music.isPlaying);
        Assert.False(menu.Panels[0].activeSelf);
        Assert.True(menu.Panels[1].activeSelf);
    }

    [Fact]
    public void SignInWithAnEmptyPasswordLogsTheErrorAndSavesNothing()
    {
        // An empty password makes the server answer 400; the error is only logged, and GetString
        // returns an empty string for keys that were never written.
        string log = Logged(() => SignIn("sara", ""));
        Assert.Contains("error", log);
        Assert.Contains("400", log);
        Assert.Equal("", PlayerPrefs.GetString("BaziBaaz_token"));
        Assert.Equal("", PlayerPrefs.GetString("Register"));
    }

    [Fact]
    public void SubmitLeaderBoardScorePostsTheScore()
    {
        var (online, _) = SignIn("sara", "secret");
        online.SetScore(70);
        online.SendMessage("SubmitLeaderBoardScore");
        Run(10);
        Assert.Contains("{\"gamertag\":\"sara\",\"score\":70,", new WWW(Address + "/leaderboard/get/top/10/YOUR_LEADERBOARD_ID/overall").text);
    }

    [Fact]
    public void GetLeaderBoardFillsTheRowsBestFirst()
    {
        // Two players sign in and submit in turn on the same server, lower score first, so the
        // order seen below comes from the board and not from the order of submission.
        foreach (var (user, score) in new[] { ("ali", 50), ("sara", 80) })
        {
            var (player, _) = SignIn(user, "pw");
            player.SetScore(score);
            player.SendMessage("SubmitLeaderBoardScore");
            Run(10);
        }
        var board = Make<bazibazz>("Board");
        board.SetUI = Rows(3);
        board.StartCoroutine("GetLeaderBoard");
        Run(10);

        Assert.Equal(new[] { "sara", "80", "ali", "50" }, new[] { board.SetUI[0].TextScore[0].text, board.SetUI[0].TextScore[1].text,
            board.SetUI[1].TextScore[0].text, board.SetUI[1].TextScore[1].text });
        // The first two rows get images 32 and 24 pixels wide, so each of these places has its own
        // sprite; the third row stays hidden because only two scores exist.
        Assert.Equal(32, board.SetUI[0].Setr.sprite.texture.width);
        Assert.Equal(24, board.SetUI[1].Setr.sprite.texture.width);
        Assert.False(board.SetUI[2].gameObject.activeSelf);

        // Loaded again on the same screen after a new best score.
        var (kamran, _) = SignIn("kamran", "pw");
        kamran.SetScore(200);
        kamran.SendMessage("SubmitLeaderBoardScore");
        Run(10);
        // A second load on the same board overwrites the rows from the top: kamran's 200 pushes
        // sara and ali down one row and switches on the third.
        board.StartCoroutine("GetLeaderBoard");
        Run(10);
        Assert.Equal(new[] { "kamran", "200", "sara", "80", "ali", "50" }, new[] { board.SetUI[0].TextScore[0].text, board.SetUI[0].TextScore[1].text,
            board.SetUI[1].TextScore[0].text, board.SetUI[1].TextScore[1].text, board.SetUI[2].TextScore[0].text, board.SetUI[2].TextScore[1].text });
    }

    [Fact]
    public void UpdateScoreSetsTheFirstScoreThenAddsToIt()
    {
        var (online, _) = SignIn("sara", "secret");
        var update = Make<UpdateScore>();
        update.URLI = Address + "/none";
        update.URL = Address + "/score/update";
        update.SetScore = online;

        // The score server refuses the first set: the player isn't marked and the score is kept for the next game.
        update.SendMessage("UpdateScoreManager", 4);
        Run(10);
        Assert.Equal("", PlayerPrefs.GetString("SetScoresara"));
        update.URLI = Address + "/score/set";
        update.SendMessage("UpdateScoreManager", 6);
        Run(10);
        // The 4 kept from the refused set is added to the 6: 4 + 6 = 10 is what the list and the
        // component show.
        Assert.Equal("OkSet", PlayerPrefs.GetString("SetScoresara"));
        Assert.Equal("sara&10&", new WWW(Address + "/score/list").text);
        Assert.Equal(10, online.Score);

        // Once the player is marked, later calls add: 10 + 5 = 15 is saved under Score, written to
        // the score list and posted to the leaderboard as well.
        update.SendMessage("UpdateScoreManager", 5);
        Run(10);
        Assert.Equal(15, PlayerPrefs.GetFloat("Score"));
        Assert.Equal("sara&15&", new WWW(Address + "/score/list").text);
        Assert.Equal(15, online.Score);
        Assert.Contains("\"score\":15,", new WWW(Address + "/leaderboard/get/top/10/YOUR_LEADERBOARD_ID/overall").text);
    }

    [Fact]
    public void LoadScoreShowsOneRowPerPlayer()
    {
        // Scores are posted straight to the server, Sara after Ali, so Sara's row coming first
        // shows the list is ordered by score.
        foreach (var (user, score) in new[] { ("Ali", "40"), ("Sara", "90") })
        {
            var form = new WWWForm();
            form.AddField("UserName", user);
            form.AddField("Score", score);
            Assert.Null(new WWW(Address + "/score/set", form).error);
        }
        var load = Make<LoadScore>();
        load.URL = Address + "/score/list";
        load.UISet = Rows(3);
        load.SendMessage("LoadScoreManager");
        Run(2);
        Assert.Equal(new[] { "Sara", "90", "Ali", "40" }, new[] { load.UISet[0].TextScore[0].text, load.UISet[0].TextScore[1].text,
            load.UISet[1].TextScore[0].text, load.UISet[1].TextScore[1].text });
        Assert.True(load.UISet[1].gameObject.activeSelf);
        // Only two rows receive data, so the third stays inactive.
        Assert.False(load.UISet[2].gameObject.activeSelf);
    }
}
