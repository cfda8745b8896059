/*
 * Shows the carried bomb on levels 2 and 3 and hides the throw controls on level 5; the Player's
 * first trigger entry then reports the win after two seconds on level 2, or else shows the throw
 * button; throwthebumb spawns a thrown bomb here and reports the win five seconds later.
 */
using UnityEngine;


public class throwbomb : MonoBehaviour
{
    public GameObject throwbtn;
    public GameObject mobileControls;
    public GameObject goatbumb;
    public GameObject throwingbumb;

    private bool once = true;

    void Start()
    {
        if (StaticClass.levelIndex == 2 || StaticClass.levelIndex == 3)
        {
            goatbumb.SetActive(true);
            
        }
        if (StaticClass.levelIndex == 5)
        {
            // Needs an active object named Throwbumb on level 5, because Find's result is used
            // unchecked.
            GameObject.Find("Throwbumb").SetActive(false);
            throwbtn.SetActive(false);
        }
    }
 
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && once)
        {
            once = false;
            if(StaticClass.levelIndex == 2 )
            {
                Invoke("gamewin", 2f);
            }
            else
            {
                throwbtn.SetActive(true);
            }
            
        }
    }

    public void throwthebumb()
    {
        Instantiate(throwingbumb, gameObject.transform.position, Quaternion.identity);
        goatbumb.SetActive(false);
        throwbtn.SetActive(false);
        Invoke("gamewin", 5f);
    }

    void gamewin()
    {
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
