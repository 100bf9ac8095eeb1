/*
 * Drives account and leaderboard calls to a remote web API through coroutines.
 * Authentication_request posts the username and password taken by UN and PS, stores the returned
 * access token in PlayerPrefs, and chains into RegisterUserToGame. On success, that writes the
 * same first-run settings as CheackRegister and resets its menus. SetScore caches a score that
 * SubmitLeaderBoardScore posts with the token, and GetLeaderBoard fetches entries, fills the SetUI
 * rows and downloads each profile picture.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic; //for our List<>
using UnityEngine.UI;

public class bazibazz : MonoBehaviour

{   //Some strings
    public Text NameSet;
    public string pass=string.Empty;
    public string username=string.Empty;
    string grant="password";
    string url_LB="https://api.bazibaaz.com/leaderboard/get/top/10/YOUR_LEADERBOARD_ID";
    //URL for the authentication
    string url="https://api.bazibaaz.com/Token";
    string url2="https://api.bazibaaz.com/sso/auth/game/user/YOUR_API_TOKEN/register";
    string url3="https://api.bazibaaz.com/leaderboard/score/submit";
    public AudioSource AudioS;
    public GameObject CheackA;
    /// <summary>
    /// SetUP[0] is the username field and SetUP[1] the password field, read by UN and PS.
    /// </summary>
    public InputField[] SetUP;

    /// <summary>
    /// Parallel lists that GetLeaderBoard rebuilds, one entry per row in leaderboard order.
    /// </summary>
    public List<string> Gamertag = new List<string>();
    public List<string> ScoreNumber = new List<string>();
    public List<string> Profile = new List<string>();
    public CheackRegister ch;
    public string[] Info;
    public int Score;
    public UIScore[] SetUI;
    public int Number;
    public Texture2D g;
    public void UN(){
        username=SetUP[0].text;
    }
    public void PS(){
        pass=SetUP[1].text;
    }

    IEnumerator Authentication_request()
    {
        Debug.Log("Started");
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "application/x-www-form-urlencoded";
        WWWForm form = new WWWForm();
        form.AddField("grant_type", grant);
        form.AddField("UserName", username);
        form.AddField("Password", pass);
        WWW w = new WWW(url, form.data, headers);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log("error");
            print(w.error);
        }
        else
        {
            JSONNode n = JSON.Parse(w.text);
            // Quotes are stripped from the node's text so the stored token is bare when used in
            // the later Bearer headers.
            PlayerPrefs.SetString("BaziBaaz_token",n["access_token"].ToString().Replace("\"",string.Empty));
            print("Finished Uploading Screenshot");
            StartCoroutine(RegisterUserToGame());
        }
    }

    //This methhod registers user to game
    IEnumerator RegisterUserToGame()
    {
        yield return new WaitForSeconds(0.1f);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        string token=PlayerPrefs.GetString("BaziBaaz_token");
        // Uses the token that Authentication_request stored, so this only works after a successful
        // login.
        headers["Authorization"] ="Bearer "+token;
        headers["Content-Type"] = "application/x-www-form-urlencoded";
        WWW w = new WWW(url2, null, headers);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            print(w.error);
        }
        else
        {
            Debug.Log(w.text);
            // Success writes the same PlayerPrefs as CheackRegister.RegisterSet, taking the name
            // from NameSet rather than from the login field.
            PlayerPrefs.SetString("Amozesh","OkStart");
            CheackA.SendMessage("Start");
            PlayerPrefs.SetFloat("AudioVolume", 1);
            PlayerPrefs.SetString("Register","OkRegister");
            PlayerPrefs.SetString("Name",NameSet.text);
            PlayerPrefs.SetFloat("Money",5000);
            AudioS.Stop();
            AudioS.Play();
            AudioListener.volume=PlayerPrefs.GetFloat("AudioVolume");
            // Sending Start to the CheackRegister runs its menu setup again, hiding Menu[0] and
            // showing the rest.
            ch.SendMessage("Start");
            print("Finished Uploading Screenshot");

        }
    }

    public void SetScore(int ScoreSet){
        // Only caches the value; SubmitLeaderBoardScore reads Score when it builds its form.
        Score=ScoreSet;
    }

    //This method submits the leader board score
    IEnumerator SubmitLeaderBoardScore()
    {
        yield return new WaitForSeconds(0.1f);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        string token=PlayerPrefs.GetString("BaziBaaz_token");
        headers["Content-Type"] = "application/x-www-form-urlencoded";
        headers["Authorization"] = "Bearer " + token;
        //These variables can be found from the Game's dashboard
        string ApiToken = "YOUR_API_TOKEN";
        string LeaderBoardId = "YOUR_LEADERBOARD_ID";

        var form = new WWWForm();
        form.AddField("ApiToken", ApiToken);
        form.AddField("LeaderboardId", LeaderBoardId);
        // Score is whatever SetScore last stored, or 0 if it was never called.
        form.AddField("Score", Score.ToString());
        WWW w = new WWW("https://api.bazibaaz.com/leaderboard/score/submit", form.data, headers);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            print(w.error);
        }
        else
        {
            Debug.Log(w.text);
            print("Finished Uploading Screenshot");

        }

        yield return null;
    }

    IEnumerator GetLeaderBoard()
    {
        string url="https://api.bazibaaz.com/leaderboard/get/top/10/YOUR_LEADERBOARD_ID/overall";
        yield return new WaitForSeconds(0.1f);
        WWW LeaderBoard=new WWW(url);
        yield return LeaderBoard;
        if(!string.IsNullOrEmpty(LeaderBoard.error)){
            print(LeaderBoard.error);
        }
        else{
            // The JSON text is split on every ':' and ','. Each entry is treated as seven pieces,
            // with the name at offset 1, the score at 3, and the picture URL at 5 and 6.
            Info=LeaderBoard.text.Split(':',',');
            var NumberRows=Info.Length/7;
            Debug.Log(NumberRows);
            // Braces, brackets and quotes are removed from every piece so that only bare values
            // remain.
            for(int o=0;o<Info.Length;o++){
                Info[o]=Info[o].Replace("{",string.Empty);
                Info[o]=Info[o].Replace("}",string.Empty);
                Info[o]=Info[o].Replace("[",string.Empty);
                Info[o]=Info[o].Replace("]",string.Empty);
                Info[o]=Info[o].Replace(":",string.Empty);
                Info[o]=Info[o].Replace("\"",string.Empty);
            }
            Gamertag.Clear();ScoreNumber.Clear();Profile.Clear();
            for(int o=1;o<Info.Length;o+=7){
                Debug.Log(Info[o]);
                Gamertag.Add(Info[o]);
            }
            for(int o=3;o<Info.Length;o+=7){
                Debug.Log(Info[o]);
                ScoreNumber.Add(Info[o]);

            }
            // The split also cut the colon inside the picture URL, so pieces o and o+1 are joined
            // back with ':'.
            for(int o=5;o<Info.Length;o+=7){
                Debug.Log(Info[o]+":"+Info[o+1]);
                Profile.Add(Info[o]+":"+Info[o+1]);
            }
            // Info.Length/7 counts whole entries: 14 pieces give two rows, and SetUI must have at
            // least that many.
            for(int o=0;o<Info.Length/7;o++){
                SetUI[o].gameObject.SetActive(true);
                SetUI[o].TextScore[0].text=Gamertag[o];
                SetUI[o].TextScore[1].text=ScoreNumber[o];

            }
            for(int i =0;i<Info.Length/7;i++){
                // Pictures load one at a time; a failed download is logged and leaves that row's
                // sprite unchanged.
                WWW ProfilePicture=new WWW(Profile[i]);
                yield return ProfilePicture;
                if(ProfilePicture.error!=null){
                    Debug.Log(ProfilePicture.error);
                }
                else{
                    g=ProfilePicture.texture;
                    // The sprite covers the whole texture, with its pivot at the bottom-left
                    // corner (0, 0).
                    SetUI[i].Setr.sprite=Sprite.Create(ProfilePicture.texture, new Rect(0, 0, ProfilePicture.texture.width, ProfilePicture.texture.height), new Vector2(0, 0));
                }
            }
            print("Finished getting Leaderboard");
        }
    }
}
