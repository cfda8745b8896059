/*
 * On the Player's first trigger entry, swaps the food on the goat for the food on the ground and
 * reports the level win five seconds later.
 */
using UnityEngine;


public class dropfood : MonoBehaviour
{
    public GameObject foodongoat;
    public GameObject groundfood;

    private bool once = true;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && once)
        {
            once = false;
            foodongoat.SetActive(false);
            groundfood.SetActive(true);
            Invoke("gamewin", 5f);
        }
    }

    void gamewin()
    {
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
