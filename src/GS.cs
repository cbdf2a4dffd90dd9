using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game state kept across scenes: the signed-in player, the blocked games and the open/close
/// tweens the screens share.
/// </summary>
public class GS : MonoBehaviour
{
    public static GS Inst;

    [Serializable]
    public class UserData
    {
        public string Id = "";
        public string Name = "";
        public double TotalChips;
        public double WonChips;
        public string CurrentTableId = "";
    }

    public UserData _userData = new UserData();
    public bool Rejoin;
    public bool Is_Exit;
    /// <summary>"0" enables the withdraw button.</summary>
    public string WTD_ACCESS = "1";
    /// <summary>The keys of the blocked games, as the server sends them in block_games.</summary>
    public JSONObject Block_Game_List;
    public string LastScene_name;

    public string GetCurrentScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    private void Awake()
    {
        Inst = this;
    }

    public bool IsBlock_Game(string game)
    {
        if (Block_Game_List == null)
        {
            return false;
        }
        for (int i = 0; i < Block_Game_List.Count; i++)
        {
            if (Block_Game_List[i].ToString().Trim(Casino_Config.Inst.trim_char_arry).Equals(game))
            {
                return true;
            }
        }
        return false;
    }

    public void iTwin_Open(GameObject target)
    {
        iTween.ScaleTo(target, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
    }

    public void iTwin_Close(GameObject target, float time)
    {
        iTween.ScaleTo(target, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", time, "easetype", iTween.EaseType.easeOutExpo));
    }
}
