/*
 * Shows a localized notice about connecting for achievements and online scores in two text
 * objects, then removes itself. The object persists across scene loads and fills the texts on its
 * first Update. It destroys itself five seconds later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class DBGPlayMessage : MonoBehaviour
{
    GlobalDataBehaviour globaldata;
    bool textset;

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);

        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
    }

    void Update()
    {
        // textset stops the texts from being rewritten and the exit coroutine from being started
        // again on later frames.
        if (!textset)
        {
            string texto;

            switch (globaldata.gamedata.language)
            {
                case "esp":
                    texto = "Para desbloquear Logros y enviar tus\npuntuaciones a los Marcadores Online\ndebes conectarte a Google Play Services.\nSi quieres conectarte en el futuro\nutiliza el botón del menú principal.";
                    break;
                default:
                    texto = "To unlock Achievements and send your\nscores to Online Leaderboards you need\nto connect to Google Play Services.\nIn the future, if you want to connect use\nthe button in main menu.";
                    break;
            }
            GameObject.Find("txDBGPDMessage").GetComponent<TextMesh>().text = texto;
            GameObject.Find("txDBGPDMessageSdw").GetComponent<TextMesh>().text = texto;
            textset = true;
            
            StartCoroutine(Exit());
        }
    }

    IEnumerator Exit()
    {
        // The wait keeps running across scene loads because the object is kept alive.
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

}
