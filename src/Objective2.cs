/*
 * Hides the object tagged Obj at start, pauses the game and shows it on the first vehicle entry,
 * and btnOn2 resumes and hides it.
 */
using UnityEngine;


public class Objective2 : MonoBehaviour
{
    GameObject obj;
    bool triggered;

    // Start is called before the first frame update
    void Start()
    {
        obj = GameObject.FindGameObjectWithTag("Obj");
        obj.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Vehicle")
        {
            // Only the first entry acts; later entries do nothing, even after btnOn2.
            if (!triggered)
            {
                triggered = true;
                Time.timeScale = 0;
                obj.SetActive(true);
            }
        }
    }
    
    public void btnOn2()
    {
        Time.timeScale = 1;
        obj.SetActive(false);
    }
}
