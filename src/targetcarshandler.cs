/*
 * Copies the target car count into StaticClass at start and shows the counter's parent; each frame
 * displays StaticClass.carsdestroyed and, on levels 4, 7, 8 and 10, schedules the win once that
 * count equals the target.
 */
using UnityEngine;


using UnityEngine.UI;
public class targetcarshandler : MonoBehaviour
{
    public GameObject targettoshow;
    public int carstodestroy;
    private bool once = true;
    // Start is called before the first frame update
    void Start()
    {
        StaticClass.targetcars = carstodestroy;
        targettoshow.transform.parent.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        targettoshow.GetComponent<Text>().text = StaticClass.carsdestroyed.ToString();
        if (StaticClass.levelIndex ==4  || StaticClass.levelIndex == 7 || StaticClass.levelIndex == 8 || StaticClass.levelIndex == 10 )
        {
            if (StaticClass.carsdestroyed == StaticClass.targetcars && once)
            {
                once = false;
                Invoke("gamewin", 5f);
            }
        }
    }

    void gamewin()
    {
        // The shared counter is reset before the win is reported, so a later level's count begins
        // at zero.
        StaticClass.carsdestroyed = 0;
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
