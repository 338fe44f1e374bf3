/*
 * Shows a four-page tutorial with a localized title. The current page sits at the original height
 * of TutorialPage01, and the other pages are moved to y 100. Start opens page 1, and changestep
 * moves by the given step and hides the back or forward button at either end.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {

    private GlobalDataBehaviour globaldata;
    private int tutorialstep;
    private GameObject menupage;
    private float pagey;

    public bool FirstPlay;
    
    // Use this for initialization
    void Start()
    {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();

        switch (globaldata.gamedata.language)
        {
            case "esp":
                GameObject.Find("TutorialTitletxt").GetComponent<TextMesh>().text = "CÓMO SE JUEGA";
                GameObject.Find("TutorialTitletxtSdw").GetComponent<TextMesh>().text = "CÓMO SE JUEGA";
                break;

            default:
                GameObject.Find("TutorialTitletxt").GetComponent<TextMesh>().text = "HOW TO PLAY";
                GameObject.Find("TutorialTitletxtSdw").GetComponent<TextMesh>().text = "HOW TO PLAY";
                break;
        }

        // Read before any page is moved, since it becomes the y of whichever page is shown.
        pagey = GameObject.Find("TutorialPage01").transform.position.y;
        tutorialstep = 0;
        changestep(1);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void changestep(int inc)
    {
        // Clamped to 1..4: from page 4, a step of +1 gives 5, which is clamped back to 4, so page
        // 4 is loaded and logged again.
        tutorialstep += inc;
        if (tutorialstep < 1)
        {
            tutorialstep = 1;
        }

        if (tutorialstep > 4)
        {
            tutorialstep = 4;
        }

        LoadPage(tutorialstep);        
        GameObject.Find("btback").renderer.enabled = (tutorialstep > 1 ? true : false);
        GameObject.Find("btforward").renderer.enabled = (tutorialstep < 4 ? true : false);
    }

    private void LoadPage(int page)
    {
        globaldata.GALogScreen("Tutorial - Page 0" + page);

        GameObject pageobj;
        Vector3 pos;
        for (int i = 1; i < 5; i++)
        {
            pageobj = GameObject.Find("TutorialPage0" + i);
            pos = pageobj.transform.position;
            if (i == page)
                pos.y = pagey;
            else
                pos.y = 100;
            pageobj.transform.position = pos;
        }
    }

}
