/*
 * Runs the main menu. Awake stores a default language code, chosen from the system language, and a
 * starting money value when neither exists yet, and copies the bundled database into persistent
 * storage on the first run. Start then applies the saved code through ChooseLanguage.
 * ChooseLanguage reads that code's dictionary file as JSON, fills the menu texts and the country
 * logo, stores the code again, and copies the strings into static fields on Language. The other
 * public methods are button handlers that open the language panel, load the GamePlay scene or
 * quit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.IO;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    private string data;
    private JsonData itemData;

    private string langSrc;

    public Image logoCountry;
    public Text txtNewGame;
    public Text txtLanguage;
    public Text txtExit;
    public Text txtBank;

    public GameObject LanguagePanel;
    public GameObject LoadingPanel;


    private void Awake()
    {
        // A default is picked only when no code is stored, so a code saved earlier by
        // ChooseLanguage survives restarts: Vietnamese gives VI, French gives FR, and every other
        // system language gives EN.
        if (!PlayerPrefs.HasKey("Language"))
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                PlayerPrefs.SetString("Language", "VI");
            }
            else if (Application.systemLanguage == SystemLanguage.French)
            {
                PlayerPrefs.SetString("Language", "FR");
            }
            else
            {
                PlayerPrefs.SetString("Language", "EN");
            }

            PlayerPrefs.Save();
        }

        // Money is set to 0 only when missing, so the bank text built in ChooseLanguage shows 0 on
        // a first run.
        if (!PlayerPrefs.HasKey("Money")) {
            PlayerPrefs.SetInt("Money", 0);
            PlayerPrefs.Save();        
        }


        string filepath = string.Format("{0}/{1}", Application.persistentDataPath, "DatabaseVI.db");
        // If the file already exists, it won't copy again
        if (!File.Exists(filepath))
        {
            // Streaming assets are read through WWW rather than File because on Android they sit
            // inside the package and cannot be opened as plain files.
            WWW dataWWW = new WWW(Path.Combine(Application.streamingAssetsPath, "DatabaseVI.db"));
            // The loop spins on isDone, so Awake does not return until the bytes have arrived; the
            // panel is switched on in each pass and off once the loop ends.
            while (!dataWWW.isDone)
            {
                print("loading...");
                LoadingPanel.SetActive(true);
            }
            LoadingPanel.SetActive(false);
            File.WriteAllBytes(filepath, dataWWW.bytes);
        }
    }


    // Start is called before the first frame update
    private void Start()
    {
        // Awake has already run, so the Language key is always set by this point.
        ChooseLanguage(PlayerPrefs.GetString("Language"));
    }

    public void ChooseLanguage(string lang)
    {
        // The path comes from GetLanguageResource, and the text that HandleTextFile returns must
        // be a JSON object holding every key read below.
        data = new HandleTextFile().ReadDictionaryFile(GetLanguageResource(lang));
        itemData = JsonMapper.ToObject(data);

        txtNewGame.text = itemData["newGame"].ToString();
        txtLanguage.text = itemData["language"].ToString();
        txtExit.text = itemData["quit"].ToString();
        // Three parts are joined with no separator; with bank "Bank: ", money "$" and a stored
        // 250, the label reads "Bank: $250".
        txtBank.text = itemData["bank"].ToString()+itemData["money"].ToString()+ PlayerPrefs.GetInt("Money");

        GetLogoCountry(lang);

        // Storing the code here makes a choice from the language panel the one Start applies on
        // the next launch.
        PlayerPrefs.SetString("Language", lang);
        PlayerPrefs.Save();

        Language.newGame = itemData["newGame"].ToString();
        Language.language = itemData["language"].ToString();
        // Unlike the bank label above, the money symbol here is fixed and does not come from the
        // dictionary.
        Language.money = "$";
        Language.bank = itemData["bank"].ToString();
        Language.quit = itemData["quit"].ToString();
        Language.takeMoneyQuestion = itemData["takeMoneyQuestion"].ToString();
        Language.badWin = itemData["badWin"].ToString();
        Language.goodWin = itemData["goodWin"].ToString();
        Language.takeMoney = itemData["takeMoneyLabel"].ToString();
        Language.Continue = itemData["continueLabel"].ToString();
        Language.menu = itemData["menuLabel"].ToString();

        // The list is refilled, so the friend answers in the chosen language only.
        Language.answerThink.Clear();
        // Count is the length of the answerThink JSON array, so a list of any length is copied in
        // order.
        for (int i = 0; i < itemData["answerThink"].Count; i++)
        {
            Language.answerThink.Add(itemData["answerThink"][i].ToString());
        }
    }

    /// <summary>
    /// Codes not listed here return an empty string.
    /// </summary>
    string GetLanguageResource(string lang)
    {
        // Each known code maps to a dictionary file named after it, so "DE" gives
        // DictionaryDE.txt.
        switch (lang)
        {
            case "EN":
                langSrc = "Assets/Resources/Dictionary/DictionaryEN.txt";
                break;
            case "BR":
                langSrc = "Assets/Resources/Dictionary/DictionaryBR.txt";
                break;
            case "DE":
                langSrc = "Assets/Resources/Dictionary/DictionaryDE.txt";
                break;
            case "ES":
                langSrc = "Assets/Resources/Dictionary/DictionaryES.txt";
                break;
            case "FR":
                langSrc = "Assets/Resources/Dictionary/DictionaryFR.txt";
                break;
            case "GR":
                langSrc = "Assets/Resources/Dictionary/DictionaryGR.txt";
                break;
            case "IT":
                langSrc = "Assets/Resources/Dictionary/DictionaryIT.txt";
                break;
            case "NL":
                langSrc = "Assets/Resources/Dictionary/DictionaryNL.txt";
                break;
            case "PL":
                langSrc = "Assets/Resources/Dictionary/DictionaryPL.txt";
                break;
            case "PR":
                langSrc = "Assets/Resources/Dictionary/DictionaryPR.txt";
                break;
            case "RO":
                langSrc = "Assets/Resources/Dictionary/DictionaryRO.txt";
                break;
            case "RU":
                langSrc = "Assets/Resources/Dictionary/DictionaryRU.txt";
                break;
            case "VI":
                langSrc = "Assets/Resources/Dictionary/DictionaryVI.txt";
                break;
            default:
                return string.Empty;
        }

        return langSrc;
    }

    void GetLogoCountry(string lang)
    {
        // A code with no case leaves the current sprite unchanged; the others load
        // LogoCountry/<code> from a Resources folder.
        switch (lang)
        {
            case "EN":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/EN");
                break;
            case "BR":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/BR");
                break;
            case "DE":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/DE");
                break;
            case "ES":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/ES");
                break;
            case "FR":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/FR");
                break;
            case "GR":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/GR");
                break;
            case "IT":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/IT");
                break;
            case "NL":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/NL");
                break;
            case "PL":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/PL");
                break;
            case "PR":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/PR");
                break;
            case "RO":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/RO");
                break;
            case "RU":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/RU");
                break;
            case "VI":
                logoCountry.sprite = Resources.Load<Sprite>("LogoCountry/VI");
                break;
        }
    }

    public void OpenLanguagePanel()
    {
        LanguagePanel.SetActive(true);
    }

    public void NewGame()
    {
        // The name must match a scene included in the build.
        SceneManager.LoadScene("GamePlay");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

}
