/*
 * On the Player's first trigger entry, puts the food on the goat, hides the ground food and
 * activates the drop point.
 */
using UnityEngine;


public class pickupfood : MonoBehaviour
{
    public GameObject foodongoat;
    public GameObject groundfood;
    public GameObject droppoint;
    private bool once = true;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && once)
        {
            once = false;
            foodongoat.SetActive(true);
            groundfood.SetActive(false);
            droppoint.SetActive(true);
        }
    }

}
