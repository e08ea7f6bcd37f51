/*
 * Survives scene loads through DontDestroyOnLoad and holds the progress that level scripts share:
 * stars gathered in the current level, the last level loaded, tutorial flags and the level-select
 * camera position. Saved progress lives in PlayerPrefs, where "Stars" is a string with one digit
 * per level index and "Deaths" is a counter. Start creates both keys when they are missing, and
 * other scripts index into "Stars" afterwards.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class universal : MonoBehaviour {
    public string deathScreenName;
    public Text StarCounter;
    private int lastLoadedLevel;
    private int currentLevelStars;
    private string new_score; //Guarda as estrelas dos níveis: o caractere na posição do nível X guarda as estrelas daquele nível.
    private Vector2 levelSelectCameraPosition;
    public int tutorialreturn;
    public Sprite tutorialprompt;
    public bool[] tutorialshows;
    public bool forcedeaths;
    public int startdeaths;
    public int playstoad;
    public int adcounter;
    public bool isPaidVersion;

    public void ResetPoints()
    {
        currentLevelStars = 0;
    }

    public void AddPoint()
    {
        currentLevelStars++;
    }

    public int TellPoints()
    {
        return currentLevelStars;
    }

    public void SetLastLevel(int level)
    {
        lastLoadedLevel = level;
    }

    /// <summary>
    /// Clears the current count first, so a retried level starts from zero. The scene name is
    /// "real_level_" plus the number, e.g. level 7 loads "real_level_7".
    /// </summary>
    public void LoadLast()
    {
        ResetPoints();
        Application.LoadLevel("real_level_" + lastLoadedLevel.ToString());
    }

    public void GravaScore()
    {
        // Saves only when the new count beats the saved digit. For 3 stars, (char)(3 + 48) is '3',
        // which is written at the level's index.
        if (currentLevelStars > LevelStars(lastLoadedLevel))
        {
            new_score = ReplaceAtIndex(lastLoadedLevel, (char)(currentLevelStars + 48), new_score);
            PlayerPrefs.SetString("Stars", new_score);
            PlayerPrefs.Save();
        }
    }

    public int StarsTotal()
    {
        int i = 1;
        int total = 0;
        while (i < 40)
        {
            total += PlayerPrefs.GetString("Stars")[i] - 48;
            i++;
        }
        return total;
    }

    public int LevelStars(int level)
    {
        return PlayerPrefs.GetString("Stars")[level] - 48;
    }
    /// <summary>
    /// Strings cannot be changed in place, so the character is replaced in a copied array; i must
    /// lie within the string.
    /// </summary>
    static string ReplaceAtIndex(int i, char value, string word)
    {
        char[] chars = word.ToCharArray();
        chars[i] = value;
        return new string(chars);
    }

    public void DeathScreen()
    {
        ResetPoints();
        PlayerPrefs.SetInt("Deaths", PlayerPrefs.GetInt("Deaths") + 1);
        // The first three levels load the death screen at once; other levels wait 1.3 seconds
        // through the Wait coroutine.
        if (Application.loadedLevelName != "real_level_1" && Application.loadedLevelName != "real_level_2" && Application.loadedLevelName != "real_level_3")
        {
            StartCoroutine("Wait");
        }
        else
        {
            Application.LoadLevel(deathScreenName);
        }
    }

    public Vector2 TellCameraStartPosition()
    {
        return levelSelectCameraPosition;
    }

    public void SetCameraStartPosition(Vector2 position)
    {
        levelSelectCameraPosition = position;
    }

    public int getDeaths()
    {
        return PlayerPrefs.GetInt("Deaths");
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.3f);
        Application.LoadLevel(deathScreenName);
    }
    
    // Use this for initialization
    void Start () {
        adcounter = 0;
        DontDestroyOnLoad(this.gameObject);
        lastLoadedLevel = 1;
        ResetPoints();
        tutorialshows = new bool[40];
        levelSelectCameraPosition = new Vector2(6f, 4.5f);
        if (!PlayerPrefs.HasKey("Stars"))
        {
            // A new save gets a digit string long enough for the reads of indices 1 to 39 in
            // StarsTotal and LevelStars.
            new_score = "30000000000000000000000000000000000000000000";
            PlayerPrefs.SetString("Stars", new_score);
            PlayerPrefs.Save();
        }
        else
        {
            new_score = PlayerPrefs.GetString("Stars");
        }
        if (!PlayerPrefs.HasKey("Deaths"))
        {
            PlayerPrefs.SetInt("Deaths", 0);
            PlayerPrefs.Save();
        }
        // When forcedeaths is set, the saved count is replaced with startdeaths on every start.
        if (forcedeaths)
        {
            PlayerPrefs.SetInt("Deaths", startdeaths);
        }
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
