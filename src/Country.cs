using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the language panel: shows its flag, and its click switches the menu to its language.
/// </summary>
public class Country : MonoBehaviour
{
    private string code;

    public void setLanguage(string lang)
    {
        code = lang;
        gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("LogoCountry/" + lang);
    }

    public void ChooseLanguage()
    {
        MenuController menu = FindObjectOfType<MenuController>();
        menu.ChooseLanguage(code);
        menu.LanguagePanel.SetActive(false);
    }
}
