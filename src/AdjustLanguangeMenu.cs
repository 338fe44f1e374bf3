/*
 * Localizes the main menu: Start caches the GlobalData and mnonline components, then
 * AdjustLanguage rewrites each label and its shadow copy and swaps the toggle sprites to match the
 * stored settings. Start also removes the ADMIRATIONHS object when lastscoreposition is -1.
 * AdjustLanguage is public and can be re-run. Every call rewrites all of it and sets the online
 * service's mustadjusttext flag again.
 */
using UnityEngine;

public class AdjustLanguangeMenu : MonoBehaviour
{
    GlobalDataBehaviour globaldata;
    MNOnlineService mnonlineservice;

    void Start()
    {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        mnonlineservice = GameObject.Find("mnonline").GetComponent<MNOnlineService>();

        AdjustLanguage();

        if (globaldata.lastscoreposition == -1)
            Destroy(GameObject.Find("ADMIRATIONHS"));
    }

    void Update()
    {
	
    }

    public void AdjustLanguage()
    {
        GameObject.Find("MNDIFFICULTY").GetComponent<btDifficulty>().changetext(globaldata.gamedata.language, globaldata.startwithmorelifes);

        // Only "esp" gives Spanish text; any other language value, including unknown ones, falls
        // back to English.
        GameObject.Find("MNHOWTOPLAY").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "CÓMO SE JUEGA" : "HOW TO PLAY";
        GameObject.Find("MNHOWTOPLAYSDW").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "CÓMO SE JUEGA" : "HOW TO PLAY";
        GameObject.Find("MNHIGHSCORES").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "PUNTUACIONES" : "HIGH SCORES"; 
        GameObject.Find("MNHIGHSCORESSDW").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "PUNTUACIONES" : "HIGH SCORES";
        GameObject.Find("MNCREDITS").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "CRÉDITOS" : "CREDITS";
        GameObject.Find("MNCREDITSSDW").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "CRÉDITOS" : "CREDITS";

        // Each sprite name is a prefix plus an -on or -off suffix, so language "eng" loads
        // mnlangeng-on and mnlangesp-off. A language matching neither shows both as off, and sound
        // and music count as on only at exactly 1.
        GameObject.Find("MNLANGENG").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/mnlangeng-" + ((globaldata.gamedata.language == "eng") ? "on" : "off"));
        GameObject.Find("MNLANGESP").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/mnlangesp-" + ((globaldata.gamedata.language == "esp") ? "on" : "off"));
        GameObject.Find("MNSOUND").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/mnsound-" + ((globaldata.gamedata.sound == 1) ? "on" : "off"));
        GameObject.Find("MNMUSIC").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/mnmusic-" + ((globaldata.gamedata.music == 1) ? "on" : "off"));

        GameObject.Find("txQuality").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "CALIDAD" : "QUALITY";
        GameObject.Find("txQualitySdw").GetComponent<TextMesh>().text = (globaldata.gamedata.language == "esp") ? "CALIDAD" : "QUALITY";

        mnonlineservice.mustadjusttext = true;
    }
}
