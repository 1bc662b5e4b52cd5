/*
 * While an object named "actor" is inside this trigger, the UI's radCount takes this zone's value;
 * leaving resets it to zero.
 */
using UnityEngine;

public class RadZone : MonoBehaviour
{
    public float radCount;
    private void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.name=="actor")
        {
            GameObject.Find("main_ui(Clone)").GetComponent<UI>().radCount = radCount;
        }
    }
    private void OnTriggerExit2D(Collider2D obj)
    {
        if(obj.name=="actor")
        {
            GameObject.Find("main_ui(Clone)").GetComponent<UI>().radCount = 0;
        }
    }
}
