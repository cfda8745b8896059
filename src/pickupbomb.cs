/*
 * Entering the trigger once as Player shows a pickup button and hides the mobile controls; the
 * public pickup then hides the first child, shows goatbumb, hides the button and reports the win
 * after two seconds.
 */
using UnityEngine;


public class pickupbomb : MonoBehaviour
{
    public GameObject pickupbtn;
    public GameObject mobileControls;
    public GameObject goatbumb;

    private bool once = true;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && once)
        {
            once = false;
            pickupbtn.SetActive(true);
            mobileControls.SetActive(false);
        }
    }

    public void pickup()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        goatbumb.SetActive(true);
        pickupbtn.SetActive(false);
        Invoke("gamewin", 2f);
    }

    void gamewin()
    {
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
